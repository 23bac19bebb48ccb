// Stand-in for the vendor's generated geometry types, Rendario.Common.gen (outside code, not here):
// a rectangle in relative coordinates and a 2x3 affine transformation, as interface plus class.
namespace Rendario.Common.gen
{
	public interface RectangleFloat
	{
		float left { get; set; }

		float right { get; set; }

		float top { get; set; }

		float bottom { get; set; }
	}

	public class RectangleFloatClass : RectangleFloat
	{
		public float left { get; set; }

		public float right { get; set; }

		public float top { get; set; }

		public float bottom { get; set; }
	}

	/// <summary>
	/// x' = A11 x + A12 y + A13, y' = A21 x + A22 y + A23.
	/// </summary>
	public interface ITransformationMatrix2D
	{
		double A11 { get; set; }

		double A12 { get; set; }

		double A13 { get; set; }

		double A21 { get; set; }

		double A22 { get; set; }

		double A23 { get; set; }
	}

	public interface TransformationMatrix2D : ITransformationMatrix2D
	{
	}

	public class TransformationMatrix2DClass : TransformationMatrix2D
	{
		public double A11 { get; set; } = 1;

		public double A12 { get; set; }

		public double A13 { get; set; }

		public double A21 { get; set; }

		public double A22 { get; set; } = 1;

		public double A23 { get; set; }
	}
}
