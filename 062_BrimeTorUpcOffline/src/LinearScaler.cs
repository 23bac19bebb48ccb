/*
 * Maps points linearly from one range onto another, applying the same pair of ranges to X and Y.
 */
using BrimeTor.TemCommon.Primitives;


//ReSharper disable CheckNamespace
namespace BrimeTor.Upc.Offline
{
	internal static class LinearScaler
	{
		public static Point ScalePoint(Point point, Range<double> oldRange, Range<double> newRange)
		{
			// Example: from 0..100 to -0.5..0.5 the scale is 0.01, so 25 maps to 25 * 0.01 - 0.5 =
			// -0.25; a zero-width old range makes the scale infinite or NaN.
			double scale = (newRange.Maximum - newRange.Minimum) / (oldRange.Maximum - oldRange.Minimum);

			return new Point(
				ScaleValue(point.X, scale, oldRange, newRange),
				ScaleValue(point.Y, scale, oldRange, newRange));
		}

		private static double ScaleValue(double value, double scale, Range<double> oldRange, Range<double> newRange) =>
			(value - oldRange.Minimum) * scale + newRange.Minimum;
	}
}
