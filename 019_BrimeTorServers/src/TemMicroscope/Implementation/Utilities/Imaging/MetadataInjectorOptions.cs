/*
 * Carries optional per-call settings for MetadataInjector; a null FixStageTiltValues means the
 * default of true is used, and a null or blank StemSegmentName adds no segment property.
 */
namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging
{
  public class MetadataInjectorOptions
  {
    public bool? FixStageTiltValues { get; }
    public string StemSegmentName { get; }

    public static bool FixStageTiltValuesDefault => true;

    public MetadataInjectorOptions(bool? fixStageTiltValues = null, string stemSegmentName = null)
    {
      FixStageTiltValues = fixStageTiltValues;
      StemSegmentName = stemSegmentName;
    }
  }
}
