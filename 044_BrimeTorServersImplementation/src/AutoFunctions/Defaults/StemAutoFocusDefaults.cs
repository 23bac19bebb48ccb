using BrimeTor.TemCommon;

namespace BrimeTor.Servers.Implementation.AutoFunctions.Defaults
{ 
    /// <summary>
    /// Defines all default values of the parameters in StemAutoFocus 
    /// </summary>
    public static class StemAutoFocusDefaults
    {
        /// <summary>
        /// Gets the default camera size.
        /// </summary>
        public static int Size => 1024;

        /// <summary>
        /// Gets the default dwell time.
        /// </summary>
        public static double DwellTime => 1e-6;

        /// <summary>
        /// Gets the default auto stigmate.
        /// </summary>
        public static bool AutoStigmate => false;

        /// <summary>
        /// Gets the default accuracy level.
        /// </summary>
        public static string AccuracyLevel => "Coarse";

        /// <summary>
        /// Gets the default reset beam blanker afterwards.
        /// </summary>
        public static bool ResetBeamBlankerAfterwards => false;
    }
}
