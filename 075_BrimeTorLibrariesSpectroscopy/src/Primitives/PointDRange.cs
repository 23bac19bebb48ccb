/*
 * A range of points that is half-open on both axes: the start is included and the end is excluded.
 */
using Rendario.Drawing;

namespace BrimeTor.Libraries.Spectroscopy.Primitives
{
    internal class PointDRange
    {
        private readonly PointD start;
        private readonly PointD end;

        public PointDRange(PointD start, PointD end)
        {
            this.start = start;
            this.end = end;
        }

        public PointDRange(double startX, double startY, double endX, double endY)
        {
            start = new PointD(startX, startY);
            end = new PointD(endX, endY);
        }

        /// <summary>
        /// For example, with start (0,0) and end (10,5), the points (0,0) and (9.9,4.9) are
        /// contained but (10,2) is not. If end is not greater than start on an axis, no point is
        /// contained.
        /// </summary>
        public bool Contains(PointD point) => point.X >= start.X && point.X < end.X &&
                                              point.Y >= start.Y && point.Y < end.Y;

        public override string ToString()
        {
            return $"PointDRange(Start: {start}, End: {end})";
        }
    }
}
