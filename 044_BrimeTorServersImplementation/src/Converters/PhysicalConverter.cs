/*
 * Extension methods that convert geometric values between the TemMicroscope structures, whose
 * coordinates are nullable, and the TemCommon, System.Drawing, PointD and Rendario quantity types,
 * whose coordinates are not. Each nullable-to-plain conversion fills a missing value in one of
 * three ways: it throws (rectangles), it uses 0, or it takes the value from a caller-supplied
 * function that returns the current value. The class also converts ranges to Limits, a scalar to a
 * square SizeF and back, and a camera readout area to an integer fraction.
 */
using System;
using System.Drawing;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.TemCommon.Tools;
using BrimeTor.Upc.Interface.Structures;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.Applications.Common.Types;
using Rendario.Common.Quantities;
using Rendario.Types;
using Point = BrimeTor.Libraries.TemMicroscope.Structures.Point;
using Rectangle = BrimeTor.Libraries.TemMicroscope.Structures.Rectangle;

namespace BrimeTor.Servers.Implementation.Converters
{
    public static class PhysicalConverter
    {
        #region RectangleF

        public static RectangleF ToRectangleF(this Rectangle rectangle)
        {
            // Every side must be set; the first null one, checked in the order left, top, width,
            // height, raises ArgumentNullException naming it. The doubles are then narrowed to
            // float.
            var left = rectangle.Left ?? throw CreateRectangleException(nameof(rectangle.Left));
            var top = rectangle.Top ?? throw CreateRectangleException(nameof(rectangle.Top));
            var width = rectangle.Width ?? throw CreateRectangleException(nameof(rectangle.Width));
            var height = rectangle.Height ?? throw CreateRectangleException(nameof(rectangle.Height));
            return new RectangleF(
                (float)left,
                (float)top,
                (float)width,
                (float)height);
        }

        private static ArgumentNullException CreateRectangleException(string parameterName)
        {
            return new ArgumentNullException($"Rectangle cannot be converted, the {parameterName} parameter is null.");
        }
        #endregion

        #region Point

        public static Point ToPoint(this IVector vector)
        {
            return new Point(
                vector.X,
                vector.Y);
        }

        public static Point ToPoint(this BrimeTor.TemCommon.Primitives.Point upcPoint)
        {
            return new Point(upcPoint.X, upcPoint.Y);
        }

        /// <summary>
        /// oldValueFunc is called only for a null axis, once per such axis, so it runs twice when
        /// both are null and never when both are set. Example: (null, 2) with an old value of (5,
        /// 7) gives (5, 2).
        /// </summary>
        public static BrimeTor.TemCommon.Primitives.Point ToTemCommonPoint(this Point point, Func<BrimeTor.TemCommon.Primitives.Point> oldValueFunc)
        {
            return new BrimeTor.TemCommon.Primitives.Point(
                point.X ?? oldValueFunc().X,
                point.Y ?? oldValueFunc().Y
            );
        }

        /// <summary>
        /// Unset axes become 0, so an entirely empty Point maps to the origin.
        /// </summary>
        public static BrimeTor.TemCommon.Primitives.Point ToTemCommonPoint(this Point point)
        {
            return new BrimeTor.TemCommon.Primitives.Point(
                point.X ?? 0.0,
                point.Y ?? 0.0);
        }

        #endregion Point

        #region SizeF

        /// <summary>
        /// Width maps to X and Height to Y, the same pairing that ToSizeF uses in the other
        /// direction.
        /// </summary>
        public static Point ToPoint(this SizeF sizeF)
        {
            return new Point(
                sizeF.Width,
                sizeF.Height
            );
        }

        public static SizeF ToSizeF(this Point point, Func<SizeF> oldValueFunc)
        {
            // A missing axis takes the current width or height, and the resulting double is
            // narrowed to float.
            return new SizeF(
                (float)(point.X ?? oldValueFunc().Width),
                (float)(point.Y ?? oldValueFunc().Height)
            );
        }
        #endregion SizeF

        #region PointD

        public static Point ToPoint(this PointD pointD)
        {
            return new Point(pointD.X, pointD.Y);
        }

        public static PointD ToPointD(this Point point, Func<PointD> oldValueFunc)
        {
            return new PointD(
                point.X ?? oldValueFunc().X,
                point.Y ?? oldValueFunc().Y
            );
        }

        #endregion PointD

        #region OMP Types

        public static Rendario.Common.Quantities.Point<Length> ToPointOfLengths(this BrimeTor.TemCommon.Primitives.Point point)
        {
            return new Rendario.Common.Quantities.Point<Length>(
                new Length(point.X),
                new Length(point.Y)
            );
        }

        #endregion

        #region Limits

        public static Limits ToLimits(this RangeData<double> rangeData)
        {
            return new Limits(rangeData.Minimum, rangeData.Maximum);
        }

        public static Limits ToLimits(this BrimeTor.TemCommon.Primitives.Range<double> upcLimits)
        {
            return new Limits(upcLimits.Minimum, upcLimits.Maximum);
        }

        public static BrimeTor.TemCommon.Primitives.Range<T> ToRange<T>(this RangeData<T> rangeData) where T : IComparable<T>
        {
            return new BrimeTor.TemCommon.Primitives.Range<T>(rangeData.Minimum, rangeData.Maximum);
        }

        #endregion

        #region Double to SizeF

        public static SizeF ToSizeF(this float value)
        {
            return new SizeF(value, value);
        }

        public static SizeF ToSizeF(this double value)
        {
            return ToSizeF((float)value);
        }
        #endregion Double to SizeF

        #region SizeF to Double

        public static double ToDouble(this SizeF sizeF)
        {
            // Height and width must agree within Comparer's tolerance, and Height is returned:
            // (2.0, 2.0) gives 2.0, while a height of 2.0 with a width of 3.0 throws
            // ArgumentException.
            if (!Comparer.EqualsWithTolerance(sizeF.Height, sizeF.Width))
            {
                throw new ArgumentException(String.Format("Height ({0}) and width ({1})" +
                    " of the SizeF structure are not the same.", sizeF.Height, sizeF.Width));
            }
            return sizeF.Height;
        }

        #endregion SizeF to Double

        #region HardwareMagnification

        public static int ToFraction(this CameraReadoutArea fixedReadoutArea)
        {
            // Full, Half and Quarter give 1, 2 and 4; any other value throws
            // NotSupportedException.
            switch (fixedReadoutArea)
            {
                case CameraReadoutArea.Full:
                    return 1;
                case CameraReadoutArea.Half:
                    return 2;
                case CameraReadoutArea.Quarter:
                    return 4;
                default:
                    throw new NotSupportedException(string.Format("Fixed readout area {0} is not supported.", fixedReadoutArea));
            }
        }

        #endregion HardwareMagnification
    }
}
