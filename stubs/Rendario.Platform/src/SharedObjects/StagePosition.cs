// Stand-in for the vendor's Rendario.SharedObjects.StagePosition (outside code, not here).
namespace Rendario.SharedObjects
{
	/// <summary>
	/// Stage position: X, Y, Z in meters, A (alpha) and B (beta) tilt in radians.
	/// </summary>
	public class StagePosition
	{
		public double X { get; set; }

		public double Y { get; set; }

		public double Z { get; set; }

		public double A { get; set; }

		public double B { get; set; }

		public StagePosition Clone()
		{
			return (StagePosition)MemberwiseClone();
		}
	}
}
