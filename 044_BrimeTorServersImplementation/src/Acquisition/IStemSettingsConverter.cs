using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    /// <summary>
    /// Both overloads produce the same StemSettings shape from script or EDS spectrum image requests.
    /// </summary>
    public interface IStemSettingsConverter
    {
        StemSettings ConvertStemSettings(StemAcquisitionSettings settings);
        StemSettings ConvertStemSettings(EdsSpectrumImageSettings settings);
    }
}
