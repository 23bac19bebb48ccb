// Stand-in for the vendor's Rendario.Applications.Common.Omp.Interface.Interface.IMagnification and
// OpticalSubMode (outside code, not here): one entry of a magnification table. Spellings of the same
// sub mode are aliases.
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface.Interface
{
	public enum OpticalSubMode
	{
		NotAvailable = 0,
		Lowmag = 1,
		LowMagnificationMode = Lowmag,
		Indirect = 2,
		NormalMode = Indirect,
		MagnifiedDiffraction = 3,
		DiffractionMode = MagnifiedDiffraction,
		UserSqt = 4,
		MicroDiffractionMode = 5
	}

	public partial interface IMagnification
	{
		/// <summary>
		/// Index of the entry in its objective lens mode's table.
		/// </summary>
		uint Index { get; }

		ObjectiveLensMode ObjectiveLensMode { get; }

		OpticalSubMode OpticalSubMode { get; }

		/// <summary>
		/// Magnification shown to the user.
		/// </summary>
		double DisplayValue { get; }
	}
}
