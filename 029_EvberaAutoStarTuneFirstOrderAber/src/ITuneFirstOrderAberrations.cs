/*
 * Declares the client-facing contract for setting and reading tuning settings, defaults and
 * diagnostic-data settings, reading the result and calibration state, and getting the task object
 * and software version.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;


namespace Evbera.AutoStar.TuneFirstOrderAberrations{

	/// <summary>
	/// This is the interface for the feature manager ITuneFirstOrderAberrations.
	/// </summary>
    public interface ITuneFirstOrderAberrations{

		void                  SetSettings(Settings settings);
        Settings              GetSettings();
        Settings              GetDefaultSettings();
        /// <summary>
        /// The returned Result holds a quality value, a message and an integer error code.
        /// </summary>
        Result                GetResult();
		DiagnosticDataSettings GetDiagnosticDataSettings();
        void                   SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);
        bool                  IsCalibrated();
        ITask                 Task();
        Version               GetSoftwareVersion();
    }
} // end namespace
