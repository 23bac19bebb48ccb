using System;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the holder type.
    /// </summary>
    public static class HolderType
    {
        /// <summary>        
        /// No holder inserted.        
        /// </summary>
        public const string None = "None";

        /// <summary>
        /// Single tilt holder inserted.
        /// </summary>
        public const string SingleTilt = "SingleTilt";

        /// <summary>
        /// Double tilt holder inserted.
        /// </summary>
        public const string DoubleTilt = "DoubleTilt";

        /// <summary>
        /// Unknown holder inserted.
        /// </summary>
        public const string Unspecified = "Unspecified";

        /// <summary>
        /// Dual Axis holder inserted.
        /// </summary>
        public const string DualAxis = "DualAxis";

        /// <summary>
        /// Polara holder inserted.
        /// </summary>
        public const string Polara = "Polara";

        /// <summary>
        /// Holder with rotation axis inserted.
        /// </summary>
        public const string RotationAxis = "RotationAxis";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="HolderType"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // None means no holder, and Unspecified means a holder of unknown kind; they are
            // separate members. A new list is built on every call, and a new constant must be
            // added both here and in Explain.
            return new List<string>
            {
                None,
                SingleTilt,
                DoubleTilt,
                Unspecified,
                DualAxis,
                Polara,
                RotationAxis,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="HolderType"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. Text that is not listed returns "Unknown
            // value", which differs from both None and Unspecified.
            switch (value)
            {
                case None:
                    return "None";
                case SingleTilt:
                    return "SingleTilt";
                case DoubleTilt:
                    return "DoubleTilt";
                case Unspecified:
                    return "Unspecified";
                case DualAxis:
                    return "DualAxis";
                case Polara:
                    return "Polara";
                case RotationAxis:
                    return "RotationAxis";

                // Null also reaches this branch, since a switch on a null string matches no case.
                default:
                    return "Unknown value";
            }
        }
    }
}
