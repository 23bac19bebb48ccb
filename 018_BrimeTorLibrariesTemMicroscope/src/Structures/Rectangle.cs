using BrimeTor.Libraries.TemMicroscope._StructuresShell;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    /// <summary>
    /// Class for the rectangle shape.
    /// </summary>
    public class Rectangle : _StructuresShell.Rectangle, System.IEquatable<Rectangle>
    {
        /// <summary>
        /// Creates a new instance of <see cref="Rectangle"/> class.
        /// </summary>
        /// <param name="left">Position of the left edge of the rectangle.</param>
        /// <param name="top">Position of the top edge of the rectangle.</param>
        /// <param name="width">Width of the rectangle.</param>
        /// <param name="height">Height of the rectangle.</param>
        public Rectangle(double? left = null, double? top = null, double? width = null, double? height = null) : base(left, top, width, height)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="Rectangle"/> class from a <see cref="System.Drawing.Rectangle"/>.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        public Rectangle(System.Drawing.Rectangle rectangle)
        {
            // Integer pixel values widen to double, so a rectangle built this way has none of its
            // four fields left null, even when the width or height is zero.
            Left = rectangle.Left;
            Top = rectangle.Top;
            Width = rectangle.Width;
            Height = rectangle.Height;
        }

        /// <summary>
        /// Operator ==.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(Rectangle left, Rectangle right)
        {
            // object.Equals(left, right) returns true for two nulls and false for one null before
            // it calls the override, so comparing with null never throws.
            return Equals(left, right);
        }

        /// <summary>
        /// Operator !=.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(Rectangle left, Rectangle right)
        {
            // This is the negation of the same call, so == and != can never disagree.
            return Equals(left, right) == false;
        }

        /// <summary>
        /// Checks equality between current and other one. Returns true if they are equal, otherwise false.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // Both Equals overloads go through DefaultEquals, so typed and untyped comparisons
            // agree. Any change to equality must be matched in GetHashCode, or equal rectangles
            // will hash differently.
            return DefaultEquals(other);
        }

        /// <summary>
        /// Checks equality between current and other one. Returns true if they are equal, otherwise false.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(Rectangle other)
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
            // A missing field adds a null entry instead of text. "G8" keeps at most eight
            // significant digits, so 0.123456789 prints as 0.12345679.
            var description = new System.Collections.Generic.List<string>
            {
                HasLeft() ? $"Left={Left?.ToString("G8")}" : null,
                HasTop() ? $"Top={Top?.ToString("G8")}" : null,
                HasWidth() ? $"Width={Width?.ToString("G8")}" : null,
                HasHeight() ? $"Height={Height?.ToString("G8")}" : null
            };
            return DefaultToString(description);
        }

        /// <summary>
        /// Returns a relative rectangle corresponding to the absolute rectangle with the given size.
        /// </summary>
        /// <param name="maxAbsoluteSize">Value of one of the absolute rectangle's dimension.</param>
        /// <returns></returns>
        public Rectangle ToRelative(int maxAbsoluteSize)
        {
            // All four fields are divided by the same size. With a size of 1024, Left=256 becomes
            // 0.25. Null fields stay null. This is double division, so a size of zero gives
            // infinity or NaN rather than an exception.
            return new Rectangle(
                this.Left / maxAbsoluteSize,
                this.Top / maxAbsoluteSize,
                this.Width / maxAbsoluteSize,
                this.Height / maxAbsoluteSize);
        }

        /// <summary>
        /// Returns rectangle multiplied by the factor.
        /// </summary>
        /// <param name="factor"></param>
        /// <returns></returns>
        public Rectangle Scale(int factor)
        {
            // Null fields stay null. With a factor of 4, a Width of 0.25 becomes 1. A negative
            // factor flips the sign of every field.
            return new Rectangle(this.Left * factor, this.Top * factor, this.Width * factor, this.Height * factor);
        }
    }
}
