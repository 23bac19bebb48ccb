// Stand-in for the vendor's OMP enums, Rendario.Applications.Common.Omp.Interface (outside code, not
// here). Spellings of the same value are aliases.
namespace Rendario.Applications.Common.Omp.Interface
{
	public enum CompuStagePiezoConfiguration
	{
		NotAvailable = 0,
		CSP = 1,
		XY = CSP,
		CSP3 = 2,
		FullRange = CSP3,
		ThreeAxis = CSP3
	}

	public enum ProjectionMode
	{
		Imaging = 0,
		Diffraction = 1
	}

	public enum EnergyFilterMode
	{
		Imaging = 0,
		EELS = 1
	}
}
