// Stand-in for the vendor's OMP optics interfaces, Rendario.Applications.Common.Omp.Interface
// (outside code, not here).
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
	public interface IOptics
	{
		IProjection Projection { get; }

		IIllumination Illumination { get; }

		IBiprisms Biprisms { get; }
	}

	public interface IProjection
	{
		/// <summary>
		/// Gets or sets the magnification of the imaging mode.
		/// </summary>
		double Magnification { get; set; }
	}

	public interface IIllumination
	{
		ProbeMode ProbeMode { get; set; }
	}
}
