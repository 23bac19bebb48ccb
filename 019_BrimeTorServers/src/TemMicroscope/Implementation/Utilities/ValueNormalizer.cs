/*
 * Maps a value within defined min/max limits to the 0..1 range and back. The mapping is either
 * linear or on a logarithmic scale that spans five decades measured down from the maximum.
 */
using System;

using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities
{

	public static class ValueNormalizer
	{
		private const double NumberOfDecades = 5;

		public static double Normalize(double value, Limits valueLimits, NormalizationType normalizationType)
		{
			// GetRange runs first, so undefined limits throw InvalidOperationException before the
			// value itself is checked.
			var range = GetRange(valueLimits);
			valueLimits.CheckValue(value);

			switch (normalizationType)
			{
				case NormalizationType.Linear:
					// Example: with limits 0..10, a value of 2.5 gives 0.25.
					return (value - valueLimits.Min.Value) / range;
				case NormalizationType.Logarithmic:
					var minimalStep = GetMinimalStep(range);
					// The minimal step, range/10^5, keeps the logarithm finite at the maximum.
					// With limits 0..10 the step is 1e-4, and a value of 10 gives log10(10/1e-4)/5
					// = 1.
					return Math.Log10(range / (valueLimits.Max.Value - value + minimalStep)) / NumberOfDecades;
				default:
					throw new NotSupportedException(string.Format("Normalization type {0} is not supported.", normalizationType));
			}
		}

		public static double Denormalize(double normalizedValue, Limits valueLimits, NormalizationType normalizationType)
		{
			var range = GetRange(valueLimits);
			CheckNormalizedRange(normalizedValue);

			switch (normalizationType)
			{
				case NormalizationType.Linear:
					return (normalizedValue * range) + valueLimits.Min.Value;
				case NormalizationType.Logarithmic:
					var minimalStep = GetMinimalStep(range);
					// This is the inverse of the logarithmic Normalize. With limits 0..10, a
					// normalized 1 gives 10 - 10*1e-5 + 1e-4 = 10, and a normalized 0 gives min
					// plus the minimal step.
					return valueLimits.Max.Value - range * Math.Pow(10, -normalizedValue * NumberOfDecades) + minimalStep;
				default:
					throw new NotSupportedException(string.Format("Normalization type {0} is not supported.", normalizationType));
			}
		}

		private static double GetMinimalStep(double range)
		{
			return range * Math.Pow(10, -NumberOfDecades);
		}

		private static double GetRange(Limits limits)
		{
			CheckLimitValuesDefined(limits);
			return limits.Max.Value - limits.Min.Value;
		}

		private static void CheckLimitValuesDefined(Limits limits)
		{
			if (!limits.Min.HasValue || !limits.Max.HasValue)
			{
				throw new InvalidOperationException("Both min and max must be defined.");
			}
		}

		private static void CheckNormalizedRange(double normalizedValue)
		{
			if (normalizedValue < 0 || normalizedValue > 1)
			{
				throw new ArgumentException("Relative value must be in <0,1> range.");
			}
		}
	}
}
