/*
 * Verifies after a set that the device actually holds the requested value, and throws
 * ApplicationServerException with a range hint when it does not. Doubles are compared with a
 * tolerance that defaults to 1e-7. The "changed" checks give a short message, while the "clipped"
 * checks also include the requested and current values.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.TemCommon.Tools;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities
{
	public static class ValueChangeChecker
	{
		private const double DefaultTolerance = 1e-7;

		/// <summary>
		/// Both coordinates report under the same valueName, so the message does not say which one
		/// failed.
		/// </summary>
		public static void CheckValueHasChanged(Point requiredValue, Point currentValue, string valueName, double tolerance = DefaultTolerance)
		{
			CheckValueHasChanged(requiredValue.X, currentValue.X, valueName, tolerance);
			CheckValueHasChanged(requiredValue.Y, currentValue.Y, valueName, tolerance);
		}

		public static void CheckValueHasChanged(double? requiredValue, double? currentValue, string valueName, double tolerance = DefaultTolerance)
		{
			// A null required value means nothing was requested, so any current value passes. A
			// null current value paired with a non-null required value fails.
			if (!requiredValue.HasValue)
			{
				return;
			}

			if (!currentValue.HasValue || !Comparer.EqualsWithTolerance((double)requiredValue, (double)currentValue, tolerance))
			{
				ThrowValueError(valueName);
			}
		}

		/// <summary>
		/// Compares exactly, with no tolerance. The optional action runs only on a mismatch, and it
		/// runs before the exception is thrown.
		/// </summary>
		public static void CheckValueHasChanged(uint requiredValue, uint currentValue, string valueName, System.Action valueChangedAction = null)
		{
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
			// Axis suffixes make the message name the failing coordinate, e.g. valueName "Offset"
			// becomes "Offset's X value".
			CheckValueIsClipped(requiredValue.X, currentValue.X, valueName + "'s X value", tolerance);
			CheckValueIsClipped(requiredValue.Y, currentValue.Y, valueName + "'s Y value", tolerance);
		}

		public static void CheckValueIsClipped(double? requiredValue, double? currentValue, string valueName, double tolerance = DefaultTolerance)
		{
			if (!requiredValue.HasValue)
			{
				return;
			}

			if (!currentValue.HasValue || !Comparer.EqualsWithTolerance((double)requiredValue, (double)currentValue, tolerance))
			{
				ThrowClippedValueError(requiredValue.ToString(), currentValue.ToString(), valueName);
			}
		}

		/// <summary>
		/// This non-nullable overload has no skip for missing values; it only does the tolerance
		/// comparison.
		/// </summary>
		public static void CheckValueIsClipped(double requiredValue, double currentValue, string valueName, double tolerance = DefaultTolerance)
		{
			if (!Comparer.EqualsWithTolerance(requiredValue, currentValue, tolerance))
			{
				ThrowClippedValueError(requiredValue.ToString(), currentValue.ToString(), valueName);
			}
		}

		private static void ThrowValueError(string valueName)
		{
			throw new ApplicationServerException(valueName + " didn't change. The value is probably out of range.");
		}

		private static void ThrowClippedValueError(string requiredValue, string currentValue, string valueName)
		{
			throw new ApplicationServerException(valueName + " didn't change to requested value '" + requiredValue +
			                                     "' and currently is '" + currentValue +
			                                     "'. The requested value is probably out of range.");
		}
	}
}
