// Stand-in for the vendor's Rendario.Applications.Common.Omp.Interface.Interface.ICameraLength
// (outside code, not here).
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface.Interface
{
	public interface ICameraLength
	{
		object IOMSource { get; set; }

		uint Index { get; set; }

		ObjectiveLensMode ObjectiveLensMode { get; set; }

		double NominalCameraLength { get; set; }

		double DisplayValue { get; set; }

		bool IsCalibrated { get; set; }

		double CalibratedCameraLength { get; set; }

		double DiffractionPatternRotation { get; set; }
	}
}
