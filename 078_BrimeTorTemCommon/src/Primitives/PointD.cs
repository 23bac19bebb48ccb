/*
 * Immutable value-type pair of double coordinates; a default PointD lies at (0, 0).
 */
namespace BrimeTor.TemCommon.Primitives
{
	public struct PointD
	{
		public PointD(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; }
		public double Y { get; }
	}
}
