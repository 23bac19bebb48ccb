using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Enumerations;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>The enumeration type contains all possible types of the Structures.TuneImageCorrectorSettings.PhaseContrastTransferFunctionTargetPhaseSign settings variable.</summary>
    public static class TuneImageCorrectorTargetPhaseSignType
    {
        public const string Positive = "Positive";

        public const string Zero = "Zero";

        public const string Negative = "Negative";

        /// <summary>It returns the list of the all possible items.</summary>
        public static System.Collections.Generic.List<string> GetAllItems()
        {
            // A new list is built on every call, so callers may modify the result without
            // affecting later calls.
            return new System.Collections.Generic.List<string>() { Positive, Zero, Negative };
        }
        /// <summary>That returns the description of the particular item.</summary>
        public static string Explain(string value)
        {
            // Each known value explains as itself; any other string, including null, gives
            // "Unknown value".
            switch (value)
            {
                case Positive:
                    return Positive;
                case Zero:
                    return Zero;
                case Negative:
                    return Negative;
                default:
                    return "Unknown value";
            }
        }
    }
}
