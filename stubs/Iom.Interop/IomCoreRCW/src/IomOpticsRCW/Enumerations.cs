// Stand-in for the enumerations of the IOM4 interop assembly IomOpticsRCW. Where the two UPC
// generations spell one element differently, both spellings are members of equal value.
namespace IomOpticsRCW
{
	public enum enLens
	{
		enLens_C1,
		enLens_C2,
		enLens_C3,
		enLens_Cbed,
		enLens_Cond,
		enLens_CondUnc,
		enLens_LADF1,
		enLens_LADF2,
		enLens_LADF3,
		enLens_LADF4,
		enLens_Objective,
		enLens_X,
		enLens_STEMIS,
		enLens_STEMP1,
		enLens_STEMP2,
		enLens_Lorentz,
		enLens_Mini,
		enLens_Diffraction,
		enLens_Intermediate,
		enLens_P1,
		enLens_P2,
		enLens_ImageCorrectorTL11,
		enLens_ImageCorrectorTL12,
		enLens_ImageCorrectorTL21,
		enLens_ImageCorrectorTL22
	}

	public enum enDeflector
	{
		eDeflectorGunDc,
		eDeflectorBeamDc,
		eDeflectorImageDc,
		eDeflectorX,
		enDEFLECTOR_GUN_DC = eDeflectorGunDc,
		enDEFLECTOR_BEAM_DC = eDeflectorBeamDc,
		enDEFLECTOR_IMAGE_DC = eDeflectorImageDc,
		enDEFLECTOR_X_DC = eDeflectorX
	}

	public enum enStigmator
	{
		enStigmator_Objective,
		enStigmator_Gun,
		enStigmator_Condenser,
		enStigmator_Diffraction,
		enStigmator_X,
		enStigmator_IL,
		enStigmator_OL = enStigmator_Objective,
		enStigmator_CS = enStigmator_Condenser,
		enStigmator_Unspecified7 = enStigmator_X
	}
}
