using System.Collections.Generic;

using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.CenterC2Aperture
{
    /// <summary>
    /// Plain settings container; nothing here checks values, so limits, units and list contents
    /// rest on the caller.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Upper bound on adjustment passes before the task stops, whether or not every aperture is
        /// within MaximumAllowedDistance.
        /// </summary>
        public int MaximumNumberOfIterations { get; set; }

        /// <summary>
        /// [mm]
        /// </summary>
        public double MaximumAllowedDistance { get; set; }

        /// <summary>
        /// List of aperture names, the order defines the adjusting order
        /// </summary>
        public List<string> ApertureNames { get; set; }

        /// <summary>
        /// Allow task to change the beam diameter on the collimator
        /// </summary>
        public bool BeamDiameterChangeAllowed { get; set; }

        /// <summary>
        /// Allow task to move the phantom stage
        /// </summary>
        public bool StageMovementAllowed { get; set; }

        /// <summary>
        /// Just calculate all offCenter values and determine if the task succeeds
        /// False -> also move the collimator
        /// </summary>
        public bool CheckOnly { get; set; }
    }
}
