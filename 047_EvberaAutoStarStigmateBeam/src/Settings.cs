namespace Evbera.AutoStar.StigmateBeam
{
    /// <summary>
    /// Class to package the settings applied to the beam alignment
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Gets or sets a value indicating the maximum number of iterations
        /// </summary>
        public int MaximumNumberOfIterations { get; set; }

        /// <summary>
        /// Gets or sets a value of the maximum ammount of astigmatism that is allowed to remain after stigmation
        /// </summary>
        public double MaximumAllowedCondenserAstigmatism { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether changing the beam diameter is allowed.
        /// </summary>
        public bool BeamDiameterChangeAllowed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether moving the stage is allowed.
        /// </summary>
        public bool StageMovementAllowed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to run a Check only (do not stigmate).
        /// </summary>
        public bool CheckOnly { get; set; }
    }
}
