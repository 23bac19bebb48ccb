using System;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the detector segment type.
    /// </summary>
    public static class DetectorSegmentType
    {
        /// <summary>
        /// Inner1.
        /// </summary>
        public const string Inner1 = "Inner1";

        /// <summary>
        /// Inner2.
        /// </summary>
        public const string Inner2 = "Inner2";

        /// <summary>
        /// Inner3.
        /// </summary>
        public const string Inner3 = "Inner3";

        /// <summary>
        /// Inner4.
        /// </summary>
        public const string Inner4 = "Inner4";

        /// <summary>
        /// Outer1.
        /// </summary>
        public const string Outer1 = "Outer1";

        /// <summary>
        /// Outer2.
        /// </summary>
        public const string Outer2 = "Outer2";

        /// <summary>
        /// Outer3.
        /// </summary>
        public const string Outer3 = "Outer3";

        /// <summary>
        /// Outer4.
        /// </summary>
        public const string Outer4 = "Outer4";

        /// <summary>
        /// InnerRing.
        /// </summary>
        public const string InnerRing = "InnerRing";

        /// <summary>
        /// OuterRing.
        /// </summary>
        public const string OuterRing = "OuterRing";

        /// <summary>
        /// Segment1.
        /// </summary>
        public const string Segment1 = "Segment1";

        /// <summary>
        /// Segment2.
        /// </summary>
        public const string Segment2 = "Segment2";

        /// <summary>
        /// Segment3.
        /// </summary>
        public const string Segment3 = "Segment3";

        /// <summary>
        /// Segment4.
        /// </summary>
        public const string Segment4 = "Segment4";

        /// <summary>
        /// All segments.
        /// </summary>
        public const string All = "All";

        /// <summary>
        /// Single.
        /// </summary>
        public const string Single = "Single";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="DetectorSegmentType"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // Sixteen entries, including All and Single alongside the segments. Segment1 to
            // Segment4 and All share their text with EdsDetectorSegmentType, so a bare string does
            // not show which class it came from. A new list is built on every call.
            return new List<string>
            {
                Inner1,
                Inner2,
                Inner3,
                Inner4,
                Outer1,
                Outer2,
                Outer3,
                Outer4,
                InnerRing,
                OuterRing,
                Segment1,
                Segment2,
                Segment3,
                Segment4,
                All,
                Single,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="DetectorSegmentType"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive, so "inner1" or null returns "Unknown value".
            // Each case returns the same text as its value.
            switch (value)
            {
                case Inner1:
                    return "Inner1";
                case Inner2:
                    return "Inner2";
                case Inner3:
                    return "Inner3";
                case Inner4:
                    return "Inner4";
                case Outer1:
                    return "Outer1";
                case Outer2:
                    return "Outer2";
                case Outer3:
                    return "Outer3";
                case Outer4:
                    return "Outer4";
                case InnerRing:
                    return "InnerRing";
                case OuterRing:
                    return "OuterRing";
                case Segment1:
                    return "Segment1";
                case Segment2:
                    return "Segment2";
                case Segment3:
                    return "Segment3";
                case Segment4:
                    return "Segment4";
                // The text "All" is the same as EdsDetectorSegmentType.All.
                case All:
                    return "All";
                // Single is a separate member from All and from the numbered segments.
                case Single:
                    return "Single";
                default:
                    return "Unknown value";
            }
        }
    }
}
