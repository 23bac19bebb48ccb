// Stand-in for the vendor's OMP optics interfaces, Rendario.Applications.Common.Omp.Interface
// (outside code, not here).
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
	public partial interface IOptics
	{
		IProjection Projection { get; }

		IIllumination Illumination { get; }

		IBiprisms Biprisms { get; }

		bool IsBeamBlanked();

		void UnblankBeam();
	}

	public partial interface IProjection
	{
		/// <summary>
		/// Gets or sets the magnification of the imaging mode.
		/// </summary>
		double Magnification { get; set; }

		/// <summary>
		/// Imaging magnification table of the objective lens mode, by index.
		/// </summary>
		IReadOnlyDictionary<uint, IMagnification> GetTemMagnificationsFull(ObjectiveLensMode objectiveLensMode);

		/// <summary>
		/// Diffraction camera length table of the objective lens mode.
		/// </summary>
		IList<ICameraLength> GetCameraLengthsFull(ObjectiveLensMode objectiveLensMode);

		/// <summary>
		/// Index into the magnification table of the current objective lens mode.
		/// </summary>
		uint MagnificationIndex { get; set; }

		/// <summary>
		/// Index into the camera length table of the current objective lens mode.
		/// </summary>
		int CameraLengthIndex { get; set; }
	}

	public partial interface IIllumination
	{
		ProbeMode ProbeMode { get; set; }
	}
}
