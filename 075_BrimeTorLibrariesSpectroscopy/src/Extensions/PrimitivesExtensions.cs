/*
 * Converts System.Drawing rectangles into acquisition primitives and pixel frames, and tests
 * whether a value lies in a range.
 */
using System;
using System.Drawing;
using Rendario.Common.gen;
using Iom4AcquisitionRCW;

namespace BrimeTor.Libraries.Spectroscopy.Extensions
{
    internal static class PrimitivesExtensions
    {
        public static RectangleFloat ToRectangleFloat(this RectangleF rectangleF)
        {
            return new RectangleFloatClass
            {
                left = rectangleF.Left,
                right = rectangleF.Right,
                top = rectangleF.Top,
                bottom = rectangleF.Bottom
            };
        }

        public static Rectangle ToAbsolute(this RectangleF? rectangle, int size)
        {
            // Scales a relative rectangle to pixels by multiplying each edge by size and flooring
            // it; null gives the full size-by-size frame. Example: Left 0.25 and Right 0.75 with
            // size 512 give 128 and 384, a width of 256.
            return rectangle.HasValue ? Rectangle.FromLTRB((int)Math.Floor(rectangle.Value.Left * size), (int)Math.Floor(rectangle.Value.Top * size), (int)Math.Floor(rectangle.Value.Right * size), (int)Math.Floor(rectangle.Value.Bottom * size))
                                      : new Rectangle(0, 0, size, size);
        }

        public static bool ContainsValue(this RangeDouble rangeDouble, double value)
        {
            // Both bounds are inclusive, so a value equal to minimum or maximum counts as
            // contained.
            return rangeDouble.minimum <= value && value <= rangeDouble.maximum;
        }
    }
}
