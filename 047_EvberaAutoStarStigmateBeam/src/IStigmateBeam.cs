using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.StigmateBeam
{
    /// <summary>
    /// Task interface to stigmate the beam
    /// </summary>
    public interface IStigmateBeam
    {
        /// <summary>
        /// Set the settings to use
        /// </summary>
        /// <param name="settings">The settings</param>
        void SetSettings(Settings settings);

        /// <summary>
        /// Get the settings used to perform a beam alignment
        /// </summary>
        /// <returns>The setting</returns>
        Settings GetSettings();

        /// <summary>
        /// Gets the default settings of the beam alignment process
        /// </summary>
        /// <returns>The default settings</returns>
        Settings GetDefaultSettings();

        /// <summary>
        /// Gets the results of the beam alignment process
        /// </summary>
        /// <returns>The result of the process</returns>
        Result GetResult();

        /// <summary>
        /// Gets the diagnostic data settings of the current task
        /// </summary>
        /// <returns>The current diagnostic data settings</returns>
        DiagnosticDataSettings GetDiagnosticDataSettings();

        /// <summary>
        /// Set the diagnostic data settings for the next task
        /// </summary>
        /// <param name="diagnosticDataSettings">The diagnostic data settings</param>
        void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);

        /// <summary>
        /// Gets the task object associated with this interface
        /// </summary>
        /// <returns>An ITask object</returns>
        ITask Task();

        /// <summary>
        /// Get the API version
        /// </summary>
        /// <returns>The version</returns>
        Version GetSoftwareVersion();
    }
}
