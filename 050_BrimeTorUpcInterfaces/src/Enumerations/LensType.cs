/*
 * Lens identifiers by which ILenses selects a lens to read, set or bound.
 */
namespace BrimeTor.Upc.Interfaces.Enumerations
{
    public enum LensType
    {
        C1, C2, C3, Lorentz, Mini, Objective, Diffraction, Intermediate, P1, P2, X, ImageCorrectorTL11, ImageCorrectorTL12, ImageCorrectorTL21, ImageCorrectorTL22
    }
}
