/*
 * Names the lenses whose values ILenses reads, writes and limits by LensType.
 */
namespace BrimeTor.Upc.Interface.Enumerations
{
    public enum LensType
    {
        C1, C2, C3, Lorentz, Mini, Objective, Diffraction, Intermediate, P1, P2, Ctf, AuxTl11, AuxTl12, AuxTl21, AuxTl22,
        IntermediateIpu, Cbed, Cond, CondUnc, Ladf1, Ladf2, Ladf3, Ladf4, STEMIS, STEMP1, STEMP2
    }
}
