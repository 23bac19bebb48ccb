/*
 * Two-way converter for single-spectrum EDS: request settings become the library's task settings,
 * and the task result comes back as an AdornedSpectrum.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis
{
    public interface ISingleEdsTaskConverter
    {
        BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum.SingleEdsTaskSettings ConvertSettings(EdsAcquisitionSettings settings);
        BrimeTor.Libraries.TemMicroscope.Structures.AdornedSpectrum ConvertResult(SingleEdsTaskResult result);
    }
}
