using BrimeTor.Libraries.TemMicroscope._StructuresShell;
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    /// <summary>
    /// Class for the point.
    /// </summary>
    public class Point : _StructuresShell.Point, System.IEquatable<Point>
    {
        /// <summary>
        /// Creates a new instance of <see cref="Point"/> class.
        /// </summary>
        public Point() { }

        /// <summary>
        /// Creates a new instance of <see cref="Point"/> class.
        /// </summary>
        /// <param name="x">X coordinate of the point.</param>
        /// <param name="y">Y coordinate of the point.</param>
        public Point(double x, double y) : base(x, y)
        {            
        }

        /// <summary>
        /// Creates a new instance of <see cref="Point"/> class.
        /// </summary>
        /// <param name="x">Double X coordinate of the axis.</param>
        /// <param name="y">Double Y coordinate of the axis.</param>
        public Point(double? x, double? y) : base(x, y)
        {
        }        

        /// <summary>
        /// Creates a new instance of <see cref="Point"/> class from a <see cref="System.Drawing.Point"/>.
        /// </summary>
        /// <param name="point"></param>
        public Point(System.Drawing.Point point) 
        {
            // Integer coordinates widen to double, so both X and Y always receive a value here.
            X = point.X;
            Y = point.Y;
        }        

        /// <summary>
        /// Operator ==.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(Point left, Point right)
        {
            // object.Equals handles null on either side before it reaches the override, so == with
            // null never throws.
            return Equals(left, right);
        }

        /// <summary>
        /// Operator !=.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(Point left, Point right)
        {
            // This is the negation of ==, so the two operators stay consistent.
            return Equals(left, right) == false;
        }

        /// <summary>
        /// Checks equality between current and other one. Returns true if they are equal, otherwise false.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // Both Equals overloads share DefaultEquals. Any change to equality must be matched in
            // GetHashCode so that equal points hash alike.
            return DefaultEquals(other);
        }

        /// <summary>
        /// Checks equality between current and other one. Returns true if they are equal, otherwise false.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(Point other)
        {
            return DefaultEquals(other);            
        }

        /// <summary>
        /// Returns hash code of the current object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return DefaultGetHashCode();
        }

        /// <summary>
        /// Returns text representation of the current object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A missing coordinate adds a null entry. "G8" limits output to eight significant
            // digits.
            var description = new List<string>
            {
                HasX() ? $"X={X?.ToString("G8")}" : null,
                HasY() ? $"Y={Y?.ToString("G8")}" : null
            };
            return DefaultToString(description);
        }

        /// <summary>
        /// Returns sum of the points.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static Point operator +(Point left, Point right)
        {
            // Nullable addition is lifted, so a coordinate that is null on either side is null in
            // the sum: (1, 2) + (3, null) gives (4, null). Both operands must be non-null, because
            // their X and Y are read directly.
            return new Point(left.X + right.X, left.Y + right.Y);
        }
    }
}
