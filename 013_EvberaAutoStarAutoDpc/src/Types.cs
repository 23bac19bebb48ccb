/*
 * Result and Settings are plain data holders: Result carries a quality value, two measured
 * distances and a message, while Settings groups the run options, and neither class validates or
 * limits its values.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.AutoDpc
{
    public class Result
    {
        public ResultQuality Quality { get; set; }
        public double FluscreenMisalignmentDistance { get; set; }
        public double StemDetectorCenteringError { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Every member is an auto-property without an initializer, so a new Settings starts with all
    /// flags false and all numbers zero.
    /// </summary>
    public class Settings
    {
        public bool CheckStemDetectorCenteringErrorIsBelowThreshold { get; set; }
        public double StemDetectorCenteringErrorThreshold { get; set; }
        public double CenterBeamThreshold { get; set; }
        public int CenterBeamIterations { get; set; }
        public bool UseCurrentCameraLength { get; set; }
        public double NominalCameraLength { get; set; }
        public bool RunFindBeam { get; set; }
        public bool RunFocusBeam { get; set; }
        public bool StageMovementAllowed { get; set; }
        public bool CheckOnly { get; set; }
    }
}
