/*
 * Runs beam centering through the UPC service. A null settings object is replaced with defaults, a
 * supplied target position is range-checked, the settings are copied into the UPC
 * BeamCenteringSettings, and the UPC result's quality, off-center distance and message are copied
 * back. The check runs before the UPC call, so an out-of-range target never reaches the UPC
 * service.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface.Structures;
using Point = BrimeTor.Libraries.TemMicroscope.Structures.Point;
using BrimeTor.Servers.Implementation.Converters;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public class BeamCentering : IBeamCentering
    {
        public BeamCentering(BrimeTor.Upc.Interface.IBeamCentering upcBeamCentering)
        {
            this.upcBeamCentering = upcBeamCentering;
        }

        public RunBeamCenteringResults Run(RunBeamCenteringSettings settings)
        {
            // A null argument becomes a default RunBeamCenteringSettings, so a caller can run
            // centering with whatever defaults that type holds.
            settings = settings ?? new RunBeamCenteringSettings();
            CheckTargetPosition(settings.TargetPosition);
            var result = upcBeamCentering.Run(CreateUpcSettings(settings));
            var results = FromUpcResults(result);
            return results;
        }

        /// <summary>
        /// A given target position must lie inside the logical range (-1, 1) on both axes; an unset
        /// coordinate counts as 0.
        /// </summary>
        private static void CheckTargetPosition(Point targetPosition)
        {
            // Example: (0.5, null) passes because Y counts as 0; (1.0, 0) fails because the bound
            // is exclusive; a null point skips the check entirely.
            if (targetPosition != null && (System.Math.Abs(targetPosition.X ?? 0.0) >= 1 || System.Math.Abs(targetPosition.Y ?? 0.0) >= 1))
            {
                throw new System.ArgumentOutOfRangeException(nameof(RunBeamCenteringSettings.TargetPosition),
                    "Target position must have values in the range (-1, 1) for both X and Y.");
            }
        }

        private static RunBeamCenteringResults FromUpcResults(BeamCenteringResult result)
        {
            var results = new RunBeamCenteringResults();
            results.Quality = EnumConverter.FromUpcResultQuality(result.Quality);
            results.OffCenterDistance = result.OffCenterDistance;
            results.Message = result.Message;
            return results;
        }

        private static BeamCenteringSettings CreateUpcSettings(RunBeamCenteringSettings settings)
        {
            return new BeamCenteringSettings(
                maximumAllowedDistance: settings.MaximumAllowedDistance,
                targetPosition: settings.TargetPosition?.ToTemCommonPoint(),
                maximumIterations: settings.MaximumIterations,
                beamDiameterChangeAllowed: settings.BeamDiameterChangeAllowed,
                stageMovementAllowed: settings.StageMovementAllowed,
                checkOnlyMode: settings.CheckOnlyMode);
        }

        private readonly BrimeTor.Upc.Interface.IBeamCentering upcBeamCentering;
    }
}
