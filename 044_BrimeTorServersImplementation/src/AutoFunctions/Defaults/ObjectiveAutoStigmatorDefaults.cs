using BrimeTor.TemCommon;

namespace BrimeTor.Servers.Implementation.AutoFunctions.Defaults
{
    /// <summary>
    /// Defines all default values of the parameters in ObjectiveAutoStigmatorDefaults 
    /// </summary>
    public static class ObjectiveAutoStigmatorDefaults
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
        /// Gets the default maximum remaining astigmatism.
        /// </summary>
        public static double MaximumRemainingAstigmatism => 5e-9;

        /// <summary>
        /// Gets the default defocus step.
        /// </summary>
        public static double DefocusStep => -1e-6;

        /// <summary>
        /// Gets the default maximum anisotropy.
        /// </summary>
        public static double MaximumAnisotropy => 2;

        /// <summary>
        /// Gets the default maximum astigmatism fit error.
        /// </summary>
        public static double MaximumAstigmatismFitError => 0.9;

        /// <summary>
        /// Gets the default tile size.
        /// </summary>
        public static int TileSize => 512;

        /// <summary>
        /// Gets the default is thon ring mask image crossed out when fitting fails.
        /// </summary>
        public static bool IsThonRingMaskImageCrossedOutWhenFittingFails => true;

    }
}
