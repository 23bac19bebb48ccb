using BrimeTor.TemCommon;

namespace BrimeTor.Servers.Implementation.AutoFunctions.Defaults
{
    /// <summary>
    /// Defines all default values of the parameters in AutoComaCorrection 
    /// </summary>
    public static class AutoComaCorrectionDefaults
    {
        /// <summary>
        /// Gets the default camera size.
        /// </summary>
        public static int Size => 1024;

        /// <summary>
        /// Gets the default exposure time.
        /// </summary>
        public static double ExposureTime => 1;

        /// <summary>
        /// Gets the default maximum iterations.
        /// </summary>
        public static int MaximumIterations => 10;

        /// <summary>
        /// Gets the default maximum remaining coma error
        /// </summary>
        public static double MaximumRemainingComaError => 0.5e-6;

        /// <summary>
        /// Gets the default maximum remaining defocus error
        /// </summary>
        public static double MaximumRemainingDefocusError => 0.05e-6;

        /// <summary>
        /// Gets the default maximum remaining astigmatism
        /// </summary>
        public static double MaximumRemainingAstigmatism => 5e-9;

        /// <summary>
        /// Gets the default maximum anisotropy
        /// </summary>
        public static double MaximumAnisotropy => 2;

        /// <summary>
        /// Gets the default maximum astigmatism fit error
        /// </summary>
        public static double MaximumAstigmatismFitError => 0.9;

        /// <summary>
        /// Gets the default maximum defocus fit error
        /// </summary>
        public static double MaximumDefocusFitError => 0.2;

        /// <summary>
        /// Gets the default tile size
        /// </summary>
        public static int TileSize => 512;

        /// <summary>
        /// Gets the default is thon ring mask image crossed out when fitting fails
        /// </summary>
        public static bool IsThonRingMaskImageCrossedOutWhenFittingFails => true;

        /// <summary>
        /// Gets the default adjust focus
        /// </summary>
        public static bool AdjustFocus => false;

        /// <summary>
        /// Gets the default correct astigmatism
        /// </summary>
        public static bool CorrectAstigmatism => false;
    }
}
