namespace BrimeTor.TemCommon.Primitives
{
	public static class PointRangeExtensions
	{
		/// <summary>
		/// True only if both coordinates are within the inclusive range.
		/// </summary>
		public static bool ContainsPoint(this Range<double> range, Point point) =>
			range.ContainsValue(point.X) && range.ContainsValue(point.Y);

		/// <summary>
		/// Each coordinate is moved to the nearest bound of the range when it lies outside it.
		/// </summary>
		public static Point Clip(this Point point, Range<double> range) =>
			new Point(ClipValue(point.X, range), ClipValue(point.Y, range));

		private static double ClipValue(double value, Range<double> range)
		{
			if (value > range.Maximum)
			{
				return range.Maximum;
			}

			if (value < range.Minimum)
			{
				return range.Minimum;
			}

			return value;
		}
	}
}
