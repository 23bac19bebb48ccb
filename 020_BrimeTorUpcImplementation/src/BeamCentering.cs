/*
 * Runs the beam centering alignment and returns its quality, misalignment distance and message. As
 * with aperture centering, each call creates a fresh factory and alignment, so nothing is shared
 * between calls. A run merges the caller's settings over the alignment's defaults, applies them,
 * executes the task, and then reads the result.
 */
using Evbera.AutoStar;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Structures;
using Evbera.AutoStar.CenterBeam;
using BrimeTor.Upc.Implementation.Extensions;

namespace BrimeTor.Upc.Implementation
{
    public class BeamCentering : IBeamCentering
    {
        #region properties

        /// <summary>
        /// Check if beam centering is available.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                // The task is only asked whether it is supported; it is not run.
                SmartAlignmentsFactory smartAlignmentsFactory = new SmartAlignmentsFactory(null);

                return smartAlignmentsFactory
                    .GetDirectAlignments()
                    .CreateCenterBeam()
                    .Task()
                    .IsSupported();
            }
        }

        #endregion

        #region methods

        /// <summary>
        ///  Performs the beam centering procedure.
        /// </summary>
        public BeamCenteringResult Run(BeamCenteringSettings settings)
        {
            SmartAlignmentsFactory smartAlignmentsFactory = new SmartAlignmentsFactory(null);

            ICenterBeam alignment = smartAlignmentsFactory
                .GetDirectAlignments()
                .CreateCenterBeam();

            // Passing the alignment lets the merge read its defaults before SetSettings replaces
            // them.
            Settings newSettings = MergeSettingsWithDefaults(settings, alignment);

            // Set settings of the alignment.
            alignment.SetSettings(newSettings);

            // Run task.
            alignment.Task().Execute();

            // Retrieve result.                
            Evbera.AutoStar.CenterBeam.Result result = alignment.GetResult();

            // MisalignmentDistance is passed through as it is; only the quality is converted.
            return new BeamCenteringResult(result.Quality.ToResultQuality(), result.MisalignmentDistance, result.Message);
        }

        /// <summary>
        /// TargetPosition differs from the other fields: it is converted with ToCoordinate first,
        /// and the default target is kept whenever that conversion yields null. For example, a null
        /// StageMovementAllowed with a default of false stays false, while true overrides it.
        /// </summary>
        private static Settings MergeSettingsWithDefaults(BeamCenteringSettings settings, ICenterBeam alignment)
        {
            Settings defaultSettings = alignment.GetDefaultSettings();
            // As with aperture centering, every null field takes the default.
            Settings newSettings = new Settings
            {
                MaximumAllowedDistance = settings.MaximumAllowedDistance ?? defaultSettings.MaximumAllowedDistance,
                BeamDiameterChangeAllowed = settings.BeamDiameterChangeAllowed ?? defaultSettings.BeamDiameterChangeAllowed,
                CheckOnly = settings.CheckOnlyMode ?? defaultSettings.CheckOnly,
                MaximumNumberOfIterations = settings.MaximumIterations ?? defaultSettings.MaximumNumberOfIterations,
                StageMovementAllowed = settings.StageMovementAllowed ?? defaultSettings.StageMovementAllowed,
                TargetPosition = settings.TargetPosition.ToCoordinate() ?? defaultSettings.TargetPosition
            };

            return newSettings;
        }

        #endregion
    }
}
