// Stand-in for the vendor's OMP acquisition interface, Rendario.Applications.Common.Omp.Interface
// (outside code, not here). AcquireImage and AcquireStemImage are what the vendor's acquisition
// tasks (Rendario.Applications.Common.Tasks) run on the instrument.
using System.Drawing;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
	public interface IAcquisition
	{
		ICameraSetting GetCameraSetting(string cameraName);

		/// <summary>
		/// Returns the FluCam, or null when the instrument has none.
		/// </summary>
		IFluCamCameraDetector FindFluCam();

		/// <summary>
		/// Acquires one camera frame of the camera settings' readout area size.
		/// </summary>
		RawImage AcquireImage(Acquisition acquisition);

		/// <summary>
		/// Scans one STEM image of the given size with the named scanning detector.
		/// </summary>
		RawImage AcquireStemImage(ScanningDetector scanningDetector, Size size, double dwellTime);
	}
}
