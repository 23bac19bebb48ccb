/*
 * Declares the contract for a gain-reference step: callers pass Settings in through SetSettings,
 * read a Result back through GetResult, and get the step itself as an ITask from Task.
 */
using Evbera.AutoStar.Common;
using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.Common.Task;

namespace Evbera.AutoStar.GainReference
{
    /// <summary>
    /// Both properties have public setters, and Message defaults to null until something assigns
    /// it.
    /// </summary>
    public class Result
    {
        public ResultQuality Quality {get; set;}
        public string Message { get; set; }
    }

    public class Settings
    {
        public double TargetDoseRate { get; set; }
        public double CameraStabilizationTimeout { get; set; }
        public int MaximumNumberOfIterations { get; set; }
        public bool CheckOnly {get; set; }
    }

    public interface IGainReference
    {
        void SetSettings(Settings settings);
        Settings GetSettings();
        Settings GetDefaultSettings();
        Result GetResult();

        DiagnosticDataSettings GetDiagnosticDataSettings();
        void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);

        ITask Task();
        Version GetSoftwareVersion();
    }
}
