/*
 * Range helpers for points: one tests whether both coordinates lie inside a range, and the other
 * clamps each coordinate into it.
 */
namespace BrimeTor.Upc.Extensions
{
    internal static class PointExtensions
    {
        public static bool InRange(this Interfaces.Structures.Point point, Range<double> range) =>
            range.ContainsValue(point.X) && range.ContainsValue(point.Y);

        public static Interfaces.Structures.Point Clip(this Interfaces.Structures.Point point, Range<double> range) =>
            new Interfaces.Structures.Point(ClipValue(point.X, range), ClipValue(point.Y, range));

        /// <summary>
        /// This uses plain comparisons, so a NaN coordinate passes through unchanged, and a value
        /// exactly on a bound is returned as it is.
        /// </summary>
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
