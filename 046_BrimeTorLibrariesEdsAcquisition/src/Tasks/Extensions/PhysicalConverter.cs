/*
 * Converts a System.Drawing rectangle to a RectangleFloat by its edges; for example, X 1, Y 2,
 * width 3, height 4 gives left 1, right 4, top 2, bottom 6.
 */
using Rendario.Common.gen;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Extensions
{
    internal static class PhysicalConverter
    {
        public static RectangleFloat ToRectangleFloat(this System.Drawing.RectangleF rectangleF)
        {
            var rectangleFloat = new RectangleFloatClass()
            {
                left = rectangleF.Left,
                right = rectangleF.Right,
                top = rectangleF.Top,
                bottom = rectangleF.Bottom
            };
            return rectangleFloat;
        }
    }
}
