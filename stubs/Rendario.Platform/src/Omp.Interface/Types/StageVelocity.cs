// Stand-in for the vendor's Rendario.Applications.Common.Omp.Interface.Types.StageVelocity (outside
// code, not here).
namespace Rendario.Applications.Common.Omp.Interface.Types
{
	public class StageVelocity
	{
		public double X { get; set; }

		public double Y { get; set; }

		public double Z { get; set; }

		public double A { get; set; }

		public double B { get; set; }
	}
}
