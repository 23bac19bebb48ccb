/*
 * Translates lens identifiers between IOM's enLens and UPC's LensType in both directions, using
 * two switch tables that list the same fifteen pairs. The two directions treat unknown values
 * differently. From IOM, an unlisted lens gives null, so a caller gets no exception. From UPC, an
 * unlisted lens throws NotImplementedException.
 */
using System;
using IomOpticsRCW;
using BrimeTor.Upc.Interface.Enumerations;
using LensName = BrimeTor.Upc.Interface.Enumerations.LensType;

namespace BrimeTor.Upc.Implementation.Extensions
{
    /// <summary>
    /// Provides mappings between IOM's <see cref="enLens"/> and UPC's <see cref="LensType"/>.
    /// </summary>
    public static class LensExtensions
    {
        /// <summary>
        /// Returns a nullable value. Name differences are resolved here, e.g. enLens_LADF1 becomes
        /// Ladf1 and enLens_X becomes Ctf.
        /// </summary>
        public static LensName? ToUpcLensType(this enLens lens)
        {
            switch (lens)
            {
                case enLens.enLens_C1: return LensName.C1;
                case enLens.enLens_C2: return LensName.C2;
                case enLens.enLens_C3: return LensName.C3;
                case enLens.enLens_Cbed: return LensName.Cbed;
                case enLens.enLens_Cond: return LensName.Cond;
                case enLens.enLens_CondUnc: return LensName.CondUnc;
                case enLens.enLens_LADF1: return LensName.Ladf1;
                case enLens.enLens_LADF2: return LensName.Ladf2;
                case enLens.enLens_LADF3: return LensName.Ladf3;
                case enLens.enLens_LADF4: return LensName.Ladf4;
                case enLens.enLens_Objective: return LensName.Objective;
                case enLens.enLens_X: return LensName.Ctf;
                case enLens.enLens_STEMIS: return LensName.STEMIS;
                case enLens.enLens_STEMP1: return LensName.STEMP1;
                case enLens.enLens_STEMP2: return LensName.STEMP2;
                // Any enLens member not listed above yields null rather than an exception.
                default: return null;
            }
        }

        /// <summary>
        /// Inverse of ToUpcLensType for the same fifteen lenses, so a round trip such as Ladf2 to
        /// enLens_LADF2 and back returns Ladf2.
        /// </summary>
        public static enLens ToIomLensType(this LensName lensName)
        {
            switch (lensName)
            {
                case LensName.C1: return enLens.enLens_C1;
                case LensName.C2: return enLens.enLens_C2;
                case LensName.C3: return enLens.enLens_C3;
                case LensName.Cbed: return enLens.enLens_Cbed;
                case LensName.Cond: return enLens.enLens_Cond;
                case LensName.CondUnc: return enLens.enLens_CondUnc;
                case LensName.Ladf1: return enLens.enLens_LADF1;
                case LensName.Ladf2: return enLens.enLens_LADF2;
                case LensName.Ladf3: return enLens.enLens_LADF3;
                case LensName.Ladf4: return enLens.enLens_LADF4;
                case LensName.Objective: return enLens.enLens_Objective;
                // Ctf (the X lens) maps to enLens_X; XLensAlignments uses this mapping to find its lens in
                // the collection.
                case LensName.Ctf: return enLens.enLens_X;
                case LensName.STEMIS: return enLens.enLens_STEMIS;
                case LensName.STEMP1: return enLens.enLens_STEMP1;
                case LensName.STEMP2: return enLens.enLens_STEMP2;
                // A LensType with no IOM counterpart throws, so this direction has no null path.
                default: throw new NotImplementedException($"Lens {lensName} is not implemented.");
            }
        }
    }
}
