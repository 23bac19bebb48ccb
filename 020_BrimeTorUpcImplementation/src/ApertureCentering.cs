/*
 * Runs the condenser (C2) aperture centering alignment through a smart alignments factory and
 * converts its outcome into the interface result type. The availability check and the run each
 * build a new factory and alignment on every call, so nothing is kept between calls. A run reads
 * the alignment's defaults, overlays the caller's non-null parameters, applies them, executes the
 * task, and then reads and maps the result.
 */
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Structures;
using Evbera.AutoStar;
using Evbera.AutoStar.CenterC2Aperture;
using BrimeTor.Upc.Implementation.Extensions;

namespace BrimeTor.Upc.Implementation
{
    public class ApertureCentering : IApertureCentering
    {
        #region properties

        /// <summary>
        /// Check if c2 aperture centering is available
        /// </summary>
        public bool IsC2CenteringAvailable
        {
            get
            {
                // Builds an alignment only to ask its task whether it is supported; nothing is
                // executed here.
                SmartAlignmentsFactory smartAlignmentsFactory = new SmartAlignmentsFactory(null);

                return smartAlignmentsFactory
                    .GetDirectAlignments()
                    .CreateCenterC2Aperture()
                    .Task()
                    .IsSupported();
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Performs the Condenser aperture alignment procedure.
        /// </summary>
        public ApertureCenteringResult C2Centering(ApertureCenteringParameters parameters)
        {
            SmartAlignmentsFactory smartAlignmentsFactory = new SmartAlignmentsFactory(null);

            ICenterC2Aperture alignment = smartAlignmentsFactory
                    .GetDirectAlignments()
                    .CreateCenterC2Aperture();

            // The defaults come from this same alignment instance, so the merge below starts from
            // the values it would use if left unchanged.
            Settings defaultSettings = alignment.GetDefaultSettings();
            // Null parameters fall back to the alignment defaults.
            Settings settings = ApplyIncomingSettings(defaultSettings, parameters);

            // Set settings of the alignment.
            alignment.SetSettings(settings);

            // Run task.
            alignment.Task().Execute();

            // Retrieve result.                
            Result result = alignment.GetResult();

            // Quality and off-center distances go through extension conversions, while the message
            // is passed on unchanged.
            return new ApertureCenteringResult(
                result.Quality.ToResultQuality(),
                result.ApertureOffCenterDistances.ToCenteringResult(),
                result.Message);
        }

        /// <summary>
        /// Each non-null parameter replaces its default, field by field: MaximumIterations of 5
        /// with a default of 10 gives 5, while null gives 10. Some names differ between the two
        /// types, such as MaximumIterations to MaximumNumberOfIterations and CheckOnlyMode to
        /// CheckOnly.
        /// </summary>
        private static Settings ApplyIncomingSettings(Settings defaultSettings, ApertureCenteringParameters parameters)
        {
            Settings settings = new Settings
            {
                MaximumAllowedDistance = parameters.MaximumAllowedDistance ?? defaultSettings.MaximumAllowedDistance,
                ApertureNames = parameters.ApertureNames ?? defaultSettings.ApertureNames,
                MaximumNumberOfIterations = parameters.MaximumIterations ?? defaultSettings.MaximumNumberOfIterations,
                BeamDiameterChangeAllowed = parameters.BeamDiameterChangeAllowed ?? defaultSettings.BeamDiameterChangeAllowed,
                StageMovementAllowed = parameters.StageMovementAllowed ?? defaultSettings.StageMovementAllowed,
                CheckOnly = parameters.CheckOnlyMode ?? defaultSettings.CheckOnly,
            };

            return settings;
        }

        #endregion
    }
}
