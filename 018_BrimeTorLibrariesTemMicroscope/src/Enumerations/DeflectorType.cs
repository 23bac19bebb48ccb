/*
 * Lists the eight deflector strings as constants, returns them all as a list, and maps a stored
 * string to display text. For two members the stored string and the display text differ, so stored
 * values and Explain results cannot be used interchangeably.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class DeflectorType
    {
        public const string GunTilt = "GunTilt";
        public const string GunShift = "GunShift";
        public const string BeamTilt = "BeamTilt";
        public const string BeamShift = "BeamShift";
        public const string ImageTilt = "ImageTilt";
        public const string ImageShift = "ImageShift";
        /// <summary>
        /// The stored value carries an underscore that the constant's name lacks; XShift below does
        /// the same.
        /// </summary>
        public const string XTilt = "X_Tilt";
        public const string XShift = "X_Shift";

        /// <summary>
        /// Returns a new list of the eight stored strings in declaration order, underscores
        /// included, so a caller that edits it changes only its own copy.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                GunTilt,
                GunShift,
                BeamTilt,
                BeamShift,
                ImageTilt,
                ImageShift,
                XTilt,
                XShift
            };
        }

        /// <summary>
        /// For the first six members the stored string is returned unchanged; the last two return a
        /// display form without the underscore.
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case GunTilt:
                    return GunTilt;
                case GunShift:
                    return GunShift;
                case BeamTilt:
                    return BeamTilt;
                case BeamShift:
                    return BeamShift;
                case ImageTilt:
                    return ImageTilt;
                case ImageShift:
                    return ImageShift;
                // Example: Explain("X_Tilt") returns "XTilt", but Explain("XTilt") returns
                // "Unknown value", so feeding Explain's output back into Explain fails for these
                // two.
                case XTilt:
                    return "XTilt";
                case XShift:
                    return "XShift";
                default:
                    return "Unknown value";
            }
        }
    }
}
