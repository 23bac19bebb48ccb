using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the EDS detector segment type.
    /// </summary>
    public static class EdsDetectorSegmentType
    {
        /// <summary>
        /// Segment 1.
        /// </summary>
        public const string Segment1 = "Segment1";

        /// <summary>
        /// Segment 2.
        /// </summary>
        public const string Segment2 = "Segment2";

        /// <summary>
        /// Segment 3.
        /// </summary>
        public const string Segment3 = "Segment3";
        
        /// <summary>
        /// Segment 4.
        /// </summary>
        public const string Segment4 = "Segment4";

        /// <summary>
        /// Segment 5.
        /// </summary>
        public const string Segment5 = "Segment5";

        /// <summary>
        /// Segment 6.
        /// </summary>
        public const string Segment6 = "Segment6";
        
        /// <summary>
        /// All segments.
        /// </summary>
        public const string All = "All";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="EdsDetectorSegmentType"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // Six numbered segments plus All. Segment1 to Segment4 and All share their text with
            // DetectorSegmentType, while Segment5 and Segment6 exist only here. A new list is
            // built on every call.
            return new List<string>
            {
                Segment1,
                Segment2,
                Segment3,
                Segment4,
                Segment5,
                Segment6,
                All,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="EdsDetectorSegmentType"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. Null or unlisted text such as "Segment7"
            // returns "Unknown value".
            switch (value)
            {
                case Segment1:
                    return "Segment1";
                case Segment2:
                    return "Segment2";
                case Segment3:
                    return "Segment3";
                case Segment4:
                    return "Segment4";
                case Segment5:
                    return "Segment5";
                case Segment6:
                    return "Segment6";
                // This text matches DetectorSegmentType.All as well.
                case All:
                    return "All";
                default:
                    return "Unknown value";
            }
        }
    }
}
