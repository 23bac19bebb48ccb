// Stand-in for the vendor's Rendario.Drawing.PointD (outside code, not here): a point of doubles.
namespace Rendario.Drawing
{
	public struct PointD
	{
		public PointD(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }

		public double Y { get; set; }

		public override string ToString() => $"{{X={X}, Y={Y}}}";
	}
}
