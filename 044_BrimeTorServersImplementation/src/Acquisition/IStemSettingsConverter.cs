using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition
{
    /// <summary>
    /// Both overloads produce the same StemSettings shape from script or EDS stream requests.
    /// </summary>
    public interface IStemSettingsConverter
    {
        StemSettings ConvertStemSettings(StemAcquisitionSettings settings);
        StemSettings ConvertStemSettings(EdsStreamSettings settings);
    }
}
