// Stand-in for the vendor's OMP camera setting interfaces, Rendario.Applications.Common.Omp.Interface
// (outside code, not here).
using System.Collections.Generic;
using System.Drawing;

namespace Rendario.Applications.Common.Omp.Interface
{
	public interface IReadoutParams
	{
		/// <summary>
		/// Full sensor area in unbinned pixels.
		/// </summary>
		Rectangle MaxArea { get; }

		IList<IResolution> SupportedBinnings { get; }

		IResolution Binning { get; set; }

		Rectangle Area { get; set; }
	}

	public interface IExposureParams
	{
		double ExposureTime { get; set; }
	}

	public interface IAcqParams
	{
		IReadoutParams Readout { get; }
	}

	public interface ICameraSetting
	{
		IAcqParams AcqParams { get; }
	}

	public interface IFlucamAcqParams : IAcqParams
	{
		IExposureParams Exposure { get; }
	}

	public partial interface IFluCamCameraDetector : ICameraDetector
	{
		IFlucamAcqParams GetDefaultFluCamAcqParams();
	}

	/// <summary>
	/// A Ceta camera (frames can be summed).
	/// </summary>
	public interface ICetaCameraDetector : ICameraDetector
	{
	}
}
