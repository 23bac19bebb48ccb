/*
 * Declares the data for an objective-aperture centering operation and an interface that exposes
 * it. Callers store and read Settings, read a Result holding a quality, a message and per-aperture
 * off-center distances, and obtain an ITask. Nothing here enforces a call order or sets default
 * values.
 */
using System.Collections.Generic;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.CenterObjectiveAperture
{
    public class ApertureResult
    {
        public string Name { get; set; }
        public double OffCenterDistance { get; set; }
    }

    public class Result
    {
        public ResultQuality Quality { get; set; }
        /// <summary>
        /// Stays null unless assigned, since no constructor initializes it; the same holds for
        /// ApertureNames.
        /// </summary>
        public List<ApertureResult> ApertureOffCenterDistances { get; set; }
        public string Message { get; set; }
    }

    public class Settings
    {
        public int MaximumNumberOfIterations { get; set; }
        public double MaximumAllowedDistance { get; set; }
        public List<string> ApertureNames { get; set; }
        public bool BeamDiameterChangeAllowed { get; set; }
        public bool StageMovementAllowed { get; set; }
        public bool CheckOnly { get; set; }
    }

    public interface ICenterObjectiveAperture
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
