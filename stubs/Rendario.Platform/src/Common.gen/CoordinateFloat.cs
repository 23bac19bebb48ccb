// Stand-in for the vendor's generated coordinate type Rendario.Common.gen.CoordinateFloat and its
// coclass (outside code, not here): the x/y value the microscope's deflectors and stigmators take
// and return (IOM interop stand-in, UPC parts 001 and 020). Written from its callers, which set
// and read double values.
namespace Rendario.Common.gen
{
	public interface CoordinateFloat
	{
		double x { get; set; }

		double y { get; set; }
	}

	public class CoordinateFloatClass : CoordinateFloat
	{
		public double x { get; set; }

		public double y { get; set; }
	}
}
