using BrimeTor.Libraries.Spectroscopy.Tasks.Eels.Spectrum;

namespace BrimeTor.Servers.Implementation.Analysis.Eels
{
    /// <summary>
    /// This shares its name with the EDS ITaskFactory, and only the namespace tells the two apart.
    /// </summary>
    public interface ITaskFactory
    {
        ISpectrumAcquisitionTask CreateSpectrumAcquisitionTask(SpectrumAcquisitionTaskSettings settings);
    }
}
