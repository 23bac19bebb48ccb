namespace BrimeTor.Servers.Implementation.AutoFunctions.Defaults
{    
    /// <summary>
    /// Defines all default values of the parameters in BeamTiltAutoFocus 
    /// </summary>
    public static class BeamTiltAutoFocusDefaults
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
        /// Gets the default focus method.
        /// </summary>
        public static string FocusMethod => "ObjectiveLens";

        /// <summary>
        /// Gets the default auto stigmate.
        /// </summary>
        public static bool AutoStigmate => false;

        /// <summary>
        /// Gets the default three image method.
        /// </summary>
        public static bool UseThreeImageMethod => false;

        /// <summary>
        /// Gets the default maximum focus change.
        /// </summary>
        public static double MaximumFocusChange => 0.00000025;

        /// <summary>
        /// Gets the default maximum iterations.
        /// </summary>
        public static int MaximumIterations => 4;

        /// <summary>
        /// Gets the default maximum astigmatism change.
        /// </summary>
        public static double MaximumAstigmatismChange => 1e-7;

        /// <summary>
        /// Gets the default iterate to defocus.
        /// </summary>
        public static double IterateToDefocus => 0;
    }
}
