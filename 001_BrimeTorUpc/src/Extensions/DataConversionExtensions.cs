/*
 * Copies coordinates between the project's Point and two external coordinate types,
 * CoordinateFloat and Vector2D, field by field with no scaling.
 */
using BrimeTor.Upc.Interfaces.Structures;

using Rendario.Common.gen;


using Evbera.Calibrations.Common;

namespace BrimeTor.Upc.Extensions
{
    internal static class DataConversionExtensions
    {
        public static Point ToPoint(this CoordinateFloat coordinateFloat)
        {
            return new Point(coordinateFloat.x, coordinateFloat.y);
        }

        public static CoordinateFloat ToCoordinateFloat(this Point point)
        {
            // Returns a fresh CoordinateFloatClass typed as CoordinateFloat, with lowercase x and
            // y taken from Point.X and Point.Y.
            return new CoordinateFloatClass
            {
                x = point.X,
                y = point.Y
            };
        }

        public static Point ToPoint(this Vector2D vector)
        {
            return new Point(vector.X, vector.Y);
        }

        public static Vector2D ToVector(this Point point)
        {
            return new Vector2D
            {
                X = point.X,
                Y = point.Y,
            };
        }
    }
}
