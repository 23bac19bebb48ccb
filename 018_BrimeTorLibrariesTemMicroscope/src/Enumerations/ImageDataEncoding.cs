using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the image data encoding.
    /// </summary>
    public static class ImageDataEncoding
    {
        /// <summary>
        /// Unsigned.
        /// </summary>
        public const int Unsigned = 0;

        /// <summary>
        /// Signed.
        /// </summary>
        public const int Signed = 1;

        /// <summary>
        /// RGB.
        /// </summary>
        public const int Rgb = 3;

        /// <summary>
        /// BGR.
        /// </summary>
        public const int Bgr = 5;


        /// <summary>
        /// Returns a list of all constant members of the <see cref="ImageDataEncoding"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<int> GetAllItems()
        {
            // The values are 0, 1, 3 and 5, not a continuous range. Membership must be tested
            // against this list, not with a range check.
            return new List<int>
            {
                Unsigned,
                Signed,
                Rgb,
                Bgr,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="ImageDataEncoding"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(int value)
        {
            // This is an integer switch, so 2, 4, negative numbers and any other value not listed
            // return "Unknown value".
            switch (value)
            {
                case Unsigned:
                    return "Unsigned";
                case Signed:
                    return "Signed";
                case Rgb:
                    return "Rgb";
                case Bgr:
                    return "Bgr";
                default:
                    return "Unknown value";
            }
        }
    }
}
