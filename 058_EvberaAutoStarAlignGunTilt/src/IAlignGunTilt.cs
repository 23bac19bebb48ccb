using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.Common.Task;
using System;

namespace Evbera.AutoStar.AlignGunTilt
{
    /// <summary>
    /// Contract for the gun tilt alignment task. Settings, diagnostics and the task handle are
    /// reached through this interface, and GetResult reads back what the run produced.
    /// </summary>
    public interface IAlignGunTilt
    {
        /// <summary>
        /// Assign the settings to the automation task
        /// </summary>
        /// <param name="settings">The settings to assign</param>
        void SetSettings(Settings settings);

        /// <summary>
        /// Get the settings currently assigned to automation task
        /// </summary>
        /// <returns>Currently assigned settings</returns>
        Settings GetSettings();

        /// <summary>
        /// Get the default settings of automation task
        /// </summary>
        /// <returns>The default settings</returns>
        Settings GetDefaultSettings();

        /// <summary>
        /// Fetches the result of the automation task
        /// </summary>
        /// <returns>The result</returns>
        Result GetResult();

        /// <summary>
        /// Get the diagnostic data settings currently assigned to the automation task.
        /// </summary>
        DiagnosticDataSettings GetDiagnosticDataSettings();
        /// <summary>
        /// Assign the diagnostic data settings, kept apart from Settings, to the automation task.
        /// </summary>
        void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);

        /// <summary>
        /// Get a handle to the automation task.
        /// </summary>
        /// <returns>The automation task</returns>
        ITask Task();

        /// <summary>
        /// Get the software versions on Autostar.
        /// </summary>
        /// <returns>The software version</returns>
        Evbera.AutoStar.Common.Types.Version GetSoftwareVersion();
    }
}
