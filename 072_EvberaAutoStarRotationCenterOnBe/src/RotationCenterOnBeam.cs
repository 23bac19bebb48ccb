/*
 * Declares the contract of a rotation-center-on-beam procedure: settings go in, a result comes
 * out, and an interface exposes both along with diagnostic-data settings, a task object and the
 * software version.
 */
using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.Common.Task;


namespace Evbera.AutoStar.RotationCenterOnBeam
{
    public class Result
    {
        public ResultQuality Quality { get; set; }        
        public double BeamToObjectivePoleAxisAngle { get; set; }
        public string Message { get; set; }

    };

    public class Settings
    {
        public int MaximumNumberOfIterations { get; set; }
        public double MaximumAllowedBeamToObjectivePoleAxisAngle { get; set; }
        public bool BeamDiameterChangeAllowed { get; set; }
        public bool MagnificationChangeAllowed { get; set; }
        public bool StageMovementAllowed { get; set; }
        public bool CheckOnly { get; set; }
    };

    public interface IRotationCenterOnBeam
    {
        /// <summary>
        /// Settings is a mutable property bag, so a caller can take one from GetDefaultSettings,
        /// change its properties and pass it back here.
        /// </summary>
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
