/*
 * Confirms after a value was set that the device now reports it, throwing
 * ApplicationServerException when it does not. The change checks give a generic out-of-range
 * message, while the clipped checks also report the requested and actual values.
 */
using System;
using System.Globalization;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.TemCommon.Tools;

namespace BrimeTor.Servers.Implementation.Validation
{
    public static class ValueChangeChecker
    {
        /// <summary>
        /// Tolerance used by the double comparisons unless a caller passes another.
        /// </summary>
        private const double DefaultTolerance = 1E-07;

        public static void CheckValueHasChanged(Point requiredValue, Point currentValue, string valueName, double tolerance = DefaultTolerance)
        {
            // X is checked before Y, so a failing X throws first; both report the same name.
            CheckValueHasChanged(requiredValue.X, currentValue.X, valueName, tolerance);
            CheckValueHasChanged(requiredValue.Y, currentValue.Y, valueName, tolerance);
        }

        public static void CheckValueHasChanged(double? requiredValue, double? currentValue, string valueName, double tolerance = DefaultTolerance)
        {
            // A null required value means nothing was requested, so no check is made; a null
            // current value always fails.
            if (requiredValue == null)
            {
                return;
            }
            if (currentValue == null || !Comparer.EqualsWithTolerance(requiredValue.Value, currentValue.Value, tolerance))
            {
                ThrowValueError(valueName);
            }
        }

        public static void CheckValueHasChanged(uint requiredValue, uint currentValue, string valueName, Action valueChangedAction = null)
        {
            // Integer values must match exactly; the optional callback runs before the exception
            // is thrown.
            if (requiredValue != currentValue)
            {
                if (valueChangedAction != null)
                {
                    valueChangedAction();
                }
                ThrowValueError(valueName);
            }
        }

        public static void CheckValueIsClipped(Point requiredValue, Point currentValue, string valueName, double tolerance = DefaultTolerance)
        {
            // Each coordinate's error names the axis, so a name of "Shift" becomes "Shift's X
            // value".
            CheckValueIsClipped(requiredValue.X, currentValue.X, valueName + "'s X value", tolerance);
            CheckValueIsClipped(requiredValue.Y, currentValue.Y, valueName + "'s Y value", tolerance);
        }

        public static void CheckValueIsClipped(double? requiredValue, double? currentValue, string valueName, double tolerance = DefaultTolerance)
        {
            if (requiredValue == null)
            {
                return;
            }
            if (currentValue == null || !Comparer.EqualsWithTolerance(requiredValue.Value, currentValue.Value, tolerance))
            {
                // Values are printed with the current culture here, whereas the plain double
                // overload uses the invariant culture, so decimal separators can differ between
                // the two messages.
                ThrowClippedValueError(requiredValue.ToString(), currentValue.ToString(), valueName);
            }
        }

        /// <summary>
        /// Calls with non-nullable double arguments bind to this overload, since an exact match
        /// beats the conversion to double?.
        /// </summary>
        public static void CheckValueIsClipped(double requiredValue, double currentValue, string valueName, double tolerance = DefaultTolerance)
        {
            if (!Comparer.EqualsWithTolerance(requiredValue, currentValue, tolerance))
            {
                ThrowClippedValueError(requiredValue.ToString(CultureInfo.InvariantCulture), currentValue.ToString(CultureInfo.InvariantCulture), valueName);
            }
        }

        private static void ThrowValueError(string valueName)
        {
            throw new ApplicationServerException(valueName + " didn't change. The value is probably out of range.");
        }

        private static void ThrowClippedValueError(string requiredValue, string currentValue, string valueName)
        {
            throw new ApplicationServerException(valueName + " didn't change to requested value '" + requiredValue +
                                                 "' and currently is '" +
                                                 currentValue + "'. The requested value is probably out of range.");
        }
    }
}
