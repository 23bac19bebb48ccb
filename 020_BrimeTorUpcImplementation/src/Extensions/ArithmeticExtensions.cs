/*
 * Component-wise arithmetic on Vector2D: scaling by an integer and adding or subtracting another
 * vector. Each method returns a new vector and leaves its inputs as they were.
 */
using Evbera.Calibrations.Common;

namespace BrimeTor.Upc.Implementation.Extensions
{
    public static class ArithmeticExtensions
    {
        public static Vector2D Multiply(this Vector2D vector, int multiplier)
        {
            return new Vector2D { X = vector.X * multiplier, Y = vector.Y * multiplier };
        }

        public static Vector2D Divide(this Vector2D vector, int divisor)
        {
            // Both components are divided by the same divisor, e.g. (6, 4) divided by 2 gives (3,
            // 2).
            return new Vector2D { X = vector.X / divisor, Y = vector.Y / divisor };
        }

        public static Vector2D Add(this Vector2D vector, Vector2D otherVector)
        {
            return new Vector2D { X = vector.X + otherVector.X, Y = vector.Y + otherVector.Y };
        }

        public static Vector2D Subtract(this Vector2D vector, Vector2D otherVector)
        {
            return new Vector2D { X = vector.X - otherVector.X, Y = vector.Y - otherVector.Y };
        }
    }
}
