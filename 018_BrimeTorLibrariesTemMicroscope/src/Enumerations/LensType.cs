/*
 * Defines fifteen lens-type strings as constants, returns them all as a list, and maps a stored
 * string to display text. Eleven members display exactly as stored. The four corrector members are
 * stored with underscores and displayed without them, so code that compares against stored values
 * must use the underscored form.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class LensType
    {
        public const string C1 = "C1";
        public const string C2 = "C2";
        public const string C3 = "C3";
        public const string LORENTZ = "LORENTZ";
        public const string MINI = "MINI";
        public const string OBJECTIVE = "OBJECTIVE";
        public const string DIFFRACTION = "DIFFRACTION";
        public const string INTERMEDIATE = "INTERMEDIATE";
        public const string P1 = "P1";
        public const string P2 = "P2";
        public const string X = "X";
        /// <summary>
        /// This constant and the three after it hold underscored strings that differ from their
        /// constant names; Explain returns the names' form.
        /// </summary>
        public const string IMAGECORRECTORTL11 = "IMAGE_CORRECTOR_TL11";
        public const string IMAGECORRECTORTL12 = "IMAGE_CORRECTOR_TL12";
        public const string IMAGECORRECTORTL21 = "IMAGE_CORRECTOR_TL21";
        public const string IMAGECORRECTORTL22 = "IMAGE_CORRECTOR_TL22";

        /// <summary>
        /// Builds a new fifteen-item list on each call, in declaration order and in stored form, so
        /// the corrector entries keep their underscores and caller edits stay local.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                C1,
                C2,
                C3,
                LORENTZ,
                MINI,
                OBJECTIVE,
                DIFFRACTION,
                INTERMEDIATE,
                P1,
                P2,
                X,
                IMAGECORRECTORTL11,
                IMAGECORRECTORTL12,
                IMAGECORRECTORTL21,
                IMAGECORRECTORTL22
            };
        }

        /// <summary>
        /// Matching is exact and case-sensitive against the stored strings, so "c1" or null falls
        /// to default and returns "Unknown value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case C1:
                    return C1;
                case C2:
                    return C2;
                case C3:
                    return C3;
                case LORENTZ:
                    return LORENTZ;
                case MINI:
                    return MINI;
                case OBJECTIVE:
                    return OBJECTIVE;
                case DIFFRACTION:
                    return DIFFRACTION;
                case INTERMEDIATE:
                    return INTERMEDIATE;
                case P1:
                    return P1;
                case P2:
                    return P2;
                case X:
                    return X;
                // Example: "IMAGE_CORRECTOR_TL11" returns "IMAGECORRECTORTL11". Passing that
                // result back into Explain gives "Unknown value", because no case matches the form
                // without underscores. The same holds for the three cases below.
                case IMAGECORRECTORTL11:
                    return "IMAGECORRECTORTL11";
                case IMAGECORRECTORTL12:
                    return "IMAGECORRECTORTL12";
                case IMAGECORRECTORTL21:
                    return "IMAGECORRECTORTL21";
                case IMAGECORRECTORTL22:
                    return "IMAGECORRECTORTL22";
                default:
                    return "Unknown value";
            }
        }
    }
}
