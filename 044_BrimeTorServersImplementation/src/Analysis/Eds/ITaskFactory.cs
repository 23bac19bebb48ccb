using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;

namespace BrimeTor.Servers.Implementation.Analysis.Eds
{
    /// <summary>
    /// Takes task settings of the types the EDS settings converters produce and builds one task
    /// from them.
    /// </summary>
    public interface ITaskFactory
    {
        ISingleAcquisitionTask CreateSingleAcquisitionTask(SingleAcquisitionTaskSettings settings);

        ISpectrumImageTask CreateSpectrumImageTask(SpectrumImageTaskSettings settings);
    }
}
