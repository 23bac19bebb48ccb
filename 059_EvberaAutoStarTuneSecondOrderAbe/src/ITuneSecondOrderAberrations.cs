// Defines the ITuneSecondOrderAberrations interface which contains methods to access TuneSecondOrderAberrations task

using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.TuneSecondOrderAberrations {

    /// <summary>
    /// Interface to Automated TuneSecondOrderAberrations.
    /// </summary>
    public interface ITuneSecondOrderAberrations {

        /// <summary>
        /// Sets the settings to use during execution.
        /// </summary>
        /// <param name="settings">The settings to set.</param>
        void SetSettings(Settings settings);

        /// <summary>
        /// Gets the settings sent to TuneSecondOrderAberrations.
        /// </summary>
        Settings GetSettings();

        /// <summary>
        /// Gets the default settings for TuneSecondOrderAberrations.
        /// </summary>
        Settings GetDefaultSettings();

        /// <summary>
        /// Gets the output Result of the task.
        /// </summary>
        Result GetResult();

        /// <summary>
        /// Gets whether or not to produce diagnostic data.
        /// </summary>
        DiagnosticDataSettings GetDiagnosticDataSettings();

        /// <summary>
        /// Sets whether or not to produce diagnostic data.
        /// </summary>
        /// <param name="diagnosticDataSettings">The diagnostic data settings to set.</param>
        void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);

        /// <summary>
        /// Are the conditions calibrated and trained?
        /// </summary>
        bool IsCalibratedAndTrained();

        /// <summary>
        /// Gets the Task interface pointer.
        /// </summary>
        ITask Task();

        /// <summary>
        /// Gets the software version for this task.
        /// </summary>
        Version GetSoftwareVersion();
    }
}
