/*
 * Abstracts acquiring a single EDS spectrum from the given settings.
 */
namespace BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum
{
    public interface ISingleEdsTask
    {
        SingleEdsTaskResult RunAcquisition(SingleEdsTaskSettings settings);
    }
}
