/*
 * Maps a point linearly from one range to another, the same way on both axes: the old minimum goes
 * to the new minimum and the old maximum to the new maximum.
 */
namespace BrimeTor.Upc
{
    internal static class LinearScaler
    {
        public static Interfaces.Structures.Point ScalePoint(Interfaces.Structures.Point point, Range<double> oldRange,
            Range<double> newRange)
        {
            // The width of the old range is the divisor, so that range must have nonzero width.
            double scale = (newRange.Maximum - newRange.Minimum) / (oldRange.Maximum - oldRange.Minimum);
            return new Interfaces.Structures.Point(
                ScaleValue(point.X, scale, oldRange, newRange),
                ScaleValue(point.Y, scale, oldRange, newRange)
            );
        }

        private static double ScaleValue(double value, double scale, Range<double> oldRange, Range<double> newRange) =>
            ((value - oldRange.Minimum) * scale) + newRange.Minimum;
    }
}
