using BrimeTor.Libraries.TemMicroscope._StructuresShell;
using BrimeTor.TemCommon.Tools;
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    /// <summary>
    /// Class for the lower and upper limits of the value.
    /// </summary>
    public class Limits : _StructuresShell.Limits, System.IEquatable<Limits>
    {
        /// <summary>
        /// Creates a new instance of <see cref="Limits"/> class.
        /// </summary>
        public Limits() { }

        /// <summary>
        /// Creates a new instance of <see cref="Limits"/> class.
        /// </summary>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        public Limits(double? min, double? max) : base(min, max)
        {
        }

        /// <summary>
        /// Operator ==.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(Limits left, Limits right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Operator !=.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(Limits left, Limits right)
        {
            return Equals(left, right) == false;
        }

        /// <summary>
        /// Checks equality between current and other one. Returns true if they are equal, otherwise false.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            return DefaultEquals(other);
        }

        /// <summary>
        /// Checks equality between current and other one. Returns true if they are equal, otherwise false.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(Limits other)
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
            var description = new List<string>
            {
                HasMin() ? $"Min={Min?.ToString("G8")}" : null,
                HasMax() ? $"Max={Max?.ToString("G8")}" : null
            };
            return DefaultToString(description);
        }

        /// <summary>
        /// Checks whether the value is inside of the limits. Returns true if so, otherwise false.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsValueInsideLimits(double value)
        {
            // A side with no limit always passes. A value equal to the limit within
            // Comparer.EqualsWithTolerance also passes, so both bounds are inclusive; any other
            // value is compared strictly. With Min=0, a value of 0 passes and -0.5 fails.
            var testMin = (Min.HasValue && (!Comparer.EqualsWithTolerance(Min.Value, value)) ? Min.Value < value : true);
            var testMax = (Max.HasValue && (!Comparer.EqualsWithTolerance(Max.Value, value)) ? Max.Value > value : true);
            // When both Min and Max are null, every value is inside.
            return testMin && testMax;
        }

        /// <summary>
        /// Checks whether the point is inside of the limits. Returns true if so, otherwise false.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool IsPointInsideLimits(Point point)
        {
            // knowns values may be evaluated
            var testX = (point.X.HasValue && IsValueInsideLimits(point.X.Value));
            // X and Y are tested against the same limits. A missing coordinate counts as outside
            // here. CheckPoint skips missing coordinates instead, so the two can disagree on a
            // point like (1, null).
            var testY = (point.Y.HasValue && IsValueInsideLimits(point.Y.Value));
            return testX && testY;
        }

        /// <summary>
        /// Checks whether the value is inside the limits. Returns nothing if so, otherwise throws an exception.
        /// </summary>
        /// <param name="value"></param>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        public void CheckValue(double value)
        {
            // This uses the same inclusive, tolerance-based bounds as IsValueInsideLimits.
            if (!IsValueInsideLimits(value))
            {
                throw new System.ArgumentOutOfRangeException($"Value is outside limits.");
            }
        }

        /// <summary>
        /// Checks whether the point is inside the limits. Returns nothing if so, otherwise throws an exception.
        /// </summary>
        /// <param name="point"></param>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        public void CheckPoint(Point point)
        {
            // A coordinate with no value is not checked. X is tested before Y, so when both are
            // out of range the exception names X.
            if (point.X.HasValue)
            {
                if (!IsValueInsideLimits(point.X.Value))
                {
                    // A missing Min or Max prints as empty text in this message.
                    throw new System.ArgumentOutOfRangeException($"X value is outside limits. Must be between {this.Min } and {this.Max}.");
                }
            }

            if (point.Y.HasValue)
            {
                if (!IsValueInsideLimits(point.Y.Value))
                {
                    throw new System.ArgumentOutOfRangeException($"Y value is outside limits. Must be between {this.Min} and {this.Max}.");
                }
            }
        }
    }
}
