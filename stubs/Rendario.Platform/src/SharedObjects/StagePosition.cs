// Stand-in for the vendor's Rendario.SharedObjects.StagePosition (outside code, not here).
namespace Rendario.SharedObjects
{
	/// <summary>
	/// Stage position: X, Y, Z in meters, A (alpha) and B (beta) tilt in radians. The members are
	/// virtual, so a substituted stage (NSubstitute) reports a position rather than null.
	/// </summary>
	public class StagePosition
	{
		public virtual double X { get; set; }

		public virtual double Y { get; set; }

		public virtual double Z { get; set; }

		public virtual double A { get; set; }

		public virtual double B { get; set; }

		public virtual StagePosition Clone()
		{
			return (StagePosition)MemberwiseClone();
		}
	}
}
