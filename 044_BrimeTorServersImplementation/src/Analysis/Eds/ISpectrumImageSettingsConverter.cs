using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.Implementation.Analysis.Eds
{
    public interface ISpectrumImageSettingsConverter
    {
        /// <summary>
        /// Maps EDS spectrum image settings to the settings a spectrum image task takes.
        /// </summary>
        SpectrumImageTaskSettings ConvertSettings(EdsSpectrumImageSettings settings);
    }
}
