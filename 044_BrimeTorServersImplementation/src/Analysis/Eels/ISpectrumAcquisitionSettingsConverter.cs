using BrimeTor.Libraries.Spectroscopy.Tasks.Eels.Spectrum;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.Implementation.Analysis.Eels
{
    /// <summary>
    /// Maps EELS acquisition settings to the settings a spectrum acquisition task is built from.
    /// </summary>
    public interface ISpectrumAcquisitionSettingsConverter
    {
        SpectrumAcquisitionTaskSettings ConvertSettings(EelsAcquisitionSettings settings);
    }
}
