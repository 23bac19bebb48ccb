// Stand-in for the vendor's Rendario.Applications.Common.Types.Vector (outside code, not here).
namespace Rendario.Applications.Common.Types
{
	/// <summary>
	/// Two-dimensional vector of doubles.
	/// </summary>
	public struct Vector
	{
		public Vector(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }

		public double Y { get; set; }
	}
}
