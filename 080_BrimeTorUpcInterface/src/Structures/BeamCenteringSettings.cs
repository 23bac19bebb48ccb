/*
 * Immutable settings for a beam centering run: the constructor fixes all six values and get-only
 * properties expose them.
 */
using BrimeTor.TemCommon.Primitives;

namespace BrimeTor.Upc.Interface.Structures
{
    /// <summary>
    /// Settings of a beam centering run; a null value leaves the choice to the run.
    /// </summary>
    public class BeamCenteringSettings
    {
        /// <summary>
        /// Stores each argument exactly as given, with no range checks, so a negative distance or
        /// zero iterations reaches the run unchanged.
        /// </summary>
        public BeamCenteringSettings(double? maximumAllowedDistance, Point targetPosition, int? maximumIterations,
            bool? beamDiameterChangeAllowed, bool? stageMovementAllowed, bool? checkOnlyMode)
        {
            MaximumAllowedDistance = maximumAllowedDistance;
            TargetPosition = targetPosition;
            MaximumIterations = maximumIterations;
            BeamDiameterChangeAllowed = beamDiameterChangeAllowed;
            StageMovementAllowed = stageMovementAllowed;
            CheckOnlyMode = checkOnlyMode;
        }

        public double? MaximumAllowedDistance { get; }
        /// <summary>
        /// The only setting whose type carries no nullable marker.
        /// </summary>
        public Point TargetPosition { get; }
        public int? MaximumIterations { get; }
        public bool? BeamDiameterChangeAllowed { get; }
        public bool? StageMovementAllowed { get; }
        public bool? CheckOnlyMode { get; }
    }
}
