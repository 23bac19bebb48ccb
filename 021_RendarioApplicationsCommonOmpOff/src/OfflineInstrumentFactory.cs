using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Creates the simulated instrument that stands in for the microscope when no microscope is
    /// connected.
    /// </summary>
    public static class OfflineInstrumentFactory
    {
        /// <summary>
        /// Reads the offline settings from the configuration file (a relative path is taken from the
        /// application's folder) and builds a new offline instrument.
        /// </summary>
        public static IInstrument CreateOfflineInstrument(string configPath)
        {
            OfflineConfiguration.Load(configPath);
            return new OfflineInstrument();
        }
    }
}
