using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.ParallelIllumination
{
    /// <summary>
    /// Interface for the Parallel Illumination module.
    /// </summary>
    public interface IParallelIllumination
    {
        /// <summary>
        /// Set new execution settings.
        /// </summary>
        /// <param name="settings">Execution settings for the Parallel Illumination.</param>
        void SetSettings(Settings settings);

        /// <summary>
        /// Get the current execution settings.
        /// </summary>
        /// <returns>Module's current settings.</returns>
        Settings GetSettings();

        /// <summary>
        /// Gets the default execution settings.
        /// </summary>
        /// <returns>Module's default settings.</returns>
        Settings GetDefaultSettings();

        /// <summary>
        /// Get the result of the parallel illumination
        /// </summary>
        /// <returns>Result of the parallel illumination.</returns>
        Result GetResult();
        
        /// <summary>
        /// Gets the execution settings for diagnostic data collection if supported by the module.
        /// </summary>
        /// <returns>The diagnostic data execution settings.</returns>
        DiagnosticDataSettings GetDiagnosticDataSettings();

        /// <summary>
        /// Executes the setup of execution settings for diagnostic data collection if supported by the module.
        /// </summary>
        void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);
        
        /// <summary>
        /// Retrieves the task object of the Parallel Illumination routine.
        /// </summary>
        /// <returns>A <see cref="Common.Task.ITask"/> object.</returns>
        ITask Task();

        /// <summary>
        /// Retrieves the software version for the Parallel Illumination module.
        /// </summary>
        Version GetSoftwareVersion();
    }
}
