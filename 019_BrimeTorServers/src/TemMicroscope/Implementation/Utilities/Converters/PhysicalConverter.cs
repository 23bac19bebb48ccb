using System;
using System.Drawing;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.Applications.Common.Types;
using Rendario.Common.Quantities;
using Rendario.Types;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.TemCommon.Tools;
using BrimeTor.Upc.Interfaces.Structures;
using PointF = System.Drawing.PointF;
using Rectangle = BrimeTor.Libraries.TemMicroscope.Structures.Rectangle;
using Point = BrimeTor.Libraries.TemMicroscope.Structures.Point;
using Limits = BrimeTor.Libraries.TemMicroscope.Structures.Limits;
using SizeF = System.Drawing.SizeF;

// ReSharper disable CheckNamespace

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters
{
    /// <summary>
    /// Static class with extension methods for converting physical values and points.
    /// </summary>
    public static class PhysicalConverter
    {
        #region Rectangle

        /// <summary>
        /// Converts the given rectangle to the RectangleF structure.
        /// </summary>
        /// <param name="rectangle">The Rectangle instance to be converted.</param>
        /// <returns>The converted RectangleF structure.</returns>
        public static RectangleF ToRectangleF(this Rectangle rectangle)
        {
            // The throwing lambda is typed to return double so it can sit on the right of ?? and
            // turn a missing coordinate into an exception inside the constructor call.
            Func<string, double> throwCreateRectangleEx = parameterName
                => throw CreateRectangleException(parameterName);

            // All four values must be present. The first null met, checked in Left, Top, Width,
            // Height order, names the parameter in the exception; nothing is partly converted.
            return new RectangleF(
                (float) (rectangle.Left ?? throwCreateRectangleEx(nameof(Rectangle.Left))),
                (float) (rectangle.Top ?? throwCreateRectangleEx(nameof(Rectangle.Top))),
                (float) (rectangle.Width ?? throwCreateRectangleEx(nameof(Rectangle.Width))),
                (float) (rectangle.Height ?? throwCreateRectangleEx(nameof(Rectangle.Height))));
        }

        /// <summary>
        /// Returns rather than throws the exception, so the caller's throw expression controls
        /// where it is raised.
        /// </summary>
        private static ArgumentNullException CreateRectangleException(string parameterName)
            => new ArgumentNullException($"Rectangle cannot be converted, the {parameterName} parameter is null.");

        #endregion

        #region Point

        /// <summary>
        /// Converts the given vector to the Point structure.
        /// </summary>
        /// <param name="vector">The Vector instance to be converted.</param>
        /// <returns>The converted Point structure.</returns>
        public static Point ToPoint(this IVector vector)
        {
            return new Point(vector.X, vector.Y);
        }

        /// <summary>
        /// Converts the given UPC point to the Point structure.
        /// </summary>
        /// <param name="upcPoint">The UPC point structure to be converted.</param>
        /// <returns>The converted Point structure.</returns>
        public static Point ToPoint(this Upc.Interfaces.Structures.Point upcPoint)
        {
            return new Point(upcPoint.X, upcPoint.Y);
        }

        /// <summary>
        /// Converts the given point to the UPC structure. Empty parameters of the point are replaced by values
        /// returned by the specified function.
        /// </summary>
        /// <param name="point">The point instance to be converted.</param>
        /// <param name="oldValueFunc">A function that should return physical values used for empty parameters.</param>
        /// <returns>The converted UPC point structure.</returns>
        public static Upc.Interfaces.Structures.Point ToUpcPoint(this Point point, Func<Upc.Interfaces.Structures.Point> oldValueFunc)
        {
            // The fallback function may be called twice, once for each null coordinate, so it
            // should return the same point each time. It is not called at all when both X and Y
            // are set.
            return new Upc.Interfaces.Structures.Point(point.X ?? oldValueFunc().X, point.Y ?? oldValueFunc().Y);
        }

        /// <summary>
        /// Converts the given point to the UPC structure.
        /// </summary>
        /// <param name="point">The point instance to be converted.</param>
        /// <returns>The converted UPC point structure.</returns>
        public static Upc.Interfaces.Structures.Point ToUpcPoint(this Point point)
        {
            // Missing coordinates become 0.0 instead of keeping a previous value. Use the overload
            // with a fallback function when "unchanged" is meant.
            return new Upc.Interfaces.Structures.Point(point.X ?? 0.0, point.Y ?? 0.0);
        }

        /// <summary>
        /// Converts the given SizeF structure to the BrimeTor Point structure.
        /// </summary>
        /// <param name="sizeF">The SizeF structure to be converted.</param>
        /// <returns>The converted BrimeTor Point structure.</returns>
        public static Point ToPoint(this SizeF sizeF)
        {
            return new Point(sizeF.Width, sizeF.Height);
        }

        /// <summary>
        /// Converts the given point to the SizeF structure. Empty parameters of the point are replaced by values
        /// returned by the specified function.
        /// </summary>
        /// <param name="point">The point instance to be converted.</param>
        /// <param name="oldValueFunc">A function that should return physical values used for empty parameters.</param>
        /// <returns>The converted SizeF structure.</returns>
        public static SizeF ToSizeF(this Point point, Func<SizeF> oldValueFunc)
        {
            // The conversion to float loses precision. For example, 1e-9 survives but 0.1 becomes
            // 0.100000001. X maps to Width and Y to Height.
            return new SizeF((float) (point.X ?? oldValueFunc().Width), (float) (point.Y ?? oldValueFunc().Height));
        }

        /// <summary>
        /// Converts the specified PointD structure to an instance of the Point structure.
        /// </summary>
        /// <param name="pointD">The structure to be converted.</param>
        /// <returns>The converted point structure.</returns>
        public static Point ToPoint(this PointD pointD)
        {
            return new Point(pointD.X, pointD.Y);
        }

        /// <summary>
        /// Converts the given point to the PointD structure. Empty parameters of the point are replaced by values
        /// returned by the specified function.
        /// </summary>
        /// <param name="point">The point instance to be converted.</param>
        /// <param name="oldValueFunc">A function that should return physical values used for empty parameters.</param>
        /// <returns>The converted PointD structure.</returns>
        public static PointD ToPointD(this Point point, Func<PointD> oldValueFunc)
        {
            // As with the UPC overload, the fallback may be evaluated once per missing coordinate.
            return new PointD(point.X ?? oldValueFunc().X, point.Y ?? oldValueFunc().Y);
        }

        /// <summary>
        /// Converts the given UPC point to the pair of physical values.
        /// </summary>
        /// <param name="point">The UPC point to be converted.</param>
        /// <returns>The converted pair of physical values.</returns>
        public static Point<Length> ToPointOfLengths(this Upc.Interfaces.Structures.Point point)
        {
            // Each coordinate is wrapped as a Length, so both UPC values are taken as lengths.
            return new Point<Length>(new Length(point.X), new Length(point.Y));
        }

        #endregion

        /// <summary>
        /// Converts the given range data to the Limits structure. 
        /// </summary>
        /// <param name="rangeData">The range data structure to be converted.</param>
        /// <returns>The converted Limits structure.</returns>
        public static Limits ToLimits(this RangeData<double> rangeData)
        {
            return new Limits(rangeData.Minimum, rangeData.Maximum);
        }

        /// <summary>
        /// Converts the given Upc.Interfaces.Structures.Limits structure to Limits structure.
        /// </summary>
        /// <param name="upcLimits">The Upc.Interfaces.Structures.Limits structure to be converted.</param>
        /// <returns>The converted Limits structure.</returns>
        public static Limits ToLimits(this Upc.Interfaces.Structures.Limits upcLimits)
        {
            return new Limits(upcLimits.Minimum, upcLimits.Maximum);
        }

        /// <summary>
        /// Creates an instance of the SizeF structure from the given single value.
        /// </summary>
        /// <param name="value">The value to set to the width and height of the resulting structure.</param>
        /// <returns>The created SizeF instance.</returns>
        public static SizeF ToSizeF(this float value)
        {
            return new SizeF(value, value);
        }

        /// <summary>
        /// Creates an instance of the SizeF structure from the given single value.
        /// </summary>
        /// <param name="value">The value to set to the width and height of the resulting structure.</param>
        /// <returns>The created SizeF instance.</returns>
        public static SizeF ToSizeF(this double value)
        {
            // Narrowing to float happens before the square size is built, so a double beyond float
            // range becomes infinity.
            return ((float)value).ToSizeF();
        }

        /// <summary>
        /// Converts the given square size to a double.
        /// </summary>
        /// <param name="sizeF">The SizeF instance to be converted.</param>
        /// <returns>The double value of the given size.</returns>
        public static double ToDouble(this SizeF sizeF)
        {
            // Only square sizes convert. The 1e-9 tolerance is far below float resolution for
            // typical values, so in practice width and height must be equal as floats.
            if (!Comparer.EqualsWithTolerance(sizeF.Height, sizeF.Width, 1e-9))
            {
                throw new ArgumentException($"Height ({sizeF.Height}) and width ({sizeF.Width}) of the SizeF structure are not the same.");
            }

            // Height is returned; since the sizes are equal, Width would give the same result.
            return sizeF.Height;
        }

        /// <summary>
        /// Converts the given CameraReadoutArea value to the integer value.
        /// </summary>
        /// <param name="fixedReadoutArea">The value to be converted.</param>
        /// <returns>The fraction represented by the integer value.</returns>
        public static int ToFraction(this CameraReadoutArea fixedReadoutArea)
        {
            // The returned number is the count of quarters of the sensor that are read out:
            // Quarter gives 1, Half gives 2 and Full gives 4.
            switch (fixedReadoutArea)
            {
                case CameraReadoutArea.Quarter:
                    return 1;
                case CameraReadoutArea.Half:
                    return 2;
                case CameraReadoutArea.Full:
                    return 4;
                default:
                    throw new NotSupportedException($"Fixed readout area {fixedReadoutArea} is not supported.");
            }
        }
    }
}
