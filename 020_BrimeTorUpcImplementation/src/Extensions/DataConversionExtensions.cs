/*
 * Converts between the point, coordinate and vector types of the different libraries, copying X
 * and Y one-to-one.
 */
using Evbera.AutoStar.Common.Types;
using Evbera.Calibrations.Common;
using BrimeTor.TemCommon.Primitives;
using Rendario.Common.gen;

namespace BrimeTor.Upc.Implementation.Extensions
{
    internal static class DataConversionExtensions
    {
        public static Point ToPoint(this CoordinateFloat coordinateFloat)
        {
            return new Point(coordinateFloat.x, coordinateFloat.y);
        }

        public static CoordinateFloat ToCoordinateFloat(this Point point)
        {
            // The COM float coordinate is built through its creatable class and returned as the
            // CoordinateFloat interface.
            var coordinateFloat = new CoordinateFloatClass
            {
                x = point.X,
                y = point.Y
            };
            return coordinateFloat;
        }

        public static Coordinate ToCoordinate(this Point point)
        {
            // Only this conversion accepts null and passes it through; the others read X and Y
            // from their argument directly.
            return point != null ? new Coordinate { X = point.X, Y = point.Y } : null;
        }

        public static Point ToPoint(this Vector2D vector)
        {
            return new Point(vector.X, vector.Y);
        }

        public static Vector2D ToVector(this Point point)
        {
            return new Vector2D { X = point.X, Y = point.Y };
        }
    }
}
