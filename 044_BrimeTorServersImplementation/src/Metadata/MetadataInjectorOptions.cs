/*
 * Carries per-call choices for MetadataInjector. A null flag means use the default, which is true
 * for both tilt cleanup and detector renaming, so only an explicit false turns a step off. A null
 * or blank StemSegmentName adds no property.
 */
namespace BrimeTor.Servers.Implementation.Metadata
{
    public class MetadataInjectorOptions
    {
        public static bool FixStageTiltValuesDefault => true;
        public static bool UpdateDetectorIdentifiersDefault => true;

        public bool? FixStageTiltValues { get; }
        public bool? UpdateDetectorIdentifiers { get; }
        public string StemSegmentName { get; }

        public MetadataInjectorOptions(bool? fixStageTiltValues = null, bool? updateDetectorIdentifiers = null, string stemSegmentName = null)
        {
            FixStageTiltValues = fixStageTiltValues;
            UpdateDetectorIdentifiers = updateDetectorIdentifiers;
            StemSegmentName = stemSegmentName;
        }
    }
}
