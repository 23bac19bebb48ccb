using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.Implementation.Analysis.Eds
{
    public interface ISingleAcquisitionSettingsConverter
    {
        /// <summary>
        /// Maps EdsAcquisitionSettings to the settings a single-spectrum task is built from.
        /// </summary>
        SingleAcquisitionTaskSettings ConvertSettings(EdsAcquisitionSettings settings);
    }
}
