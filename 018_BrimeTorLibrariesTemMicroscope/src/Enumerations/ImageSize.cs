/*
 * Holds six integer image sizes as constants, returns them as a list, and maps an integer to a
 * preset label. The sizes start at 128 and each one doubles the one before, ending at 4096.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class ImageSize
    {

        public const int Preset128 = 128;
        public const int Preset256 = 256;
        public const int Preset512 = 512;
        public const int Preset1024 = 1024;
        public const int Preset2048 = 2048;
        public const int Preset4096 = 4096;

        /// <summary>
        /// Returns a new list in ascending order on every call, so a caller can sort or trim its
        /// copy freely.
        /// </summary>
        public static List<int> GetAllItems()
        {
            return new List<int>
            {
                Preset128,
                Preset256,
                Preset512,
                Preset1024,
                Preset2048,
                Preset4096
            };
        }

        /// <summary>
        /// Switches on the integer itself: 512 returns "Preset512". Any other number, such as 300,
        /// 0 or a negative value, reaches default and returns "Unknown value".
        /// </summary>
        public static string Explain(int value){
            switch (value) {
                case Preset128:
                    return "Preset128";
                case Preset256:
                    return "Preset256";
                case Preset512:
                    return "Preset512";
                case Preset1024:
                    return "Preset1024";
                case Preset2048:
                    return "Preset2048";
                case Preset4096:
                    return "Preset4096";
                default:
                    return "Unknown value";
            }
        }
    }
}
