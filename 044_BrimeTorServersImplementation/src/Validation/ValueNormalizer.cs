/*
 * Maps a value within a range to 0..1 and back, either linearly or on a logarithmic scale spanning
 * five decades below the maximum.
 */
using System;
using BrimeTor.TemCommon.Primitives;


namespace BrimeTor.Servers.Implementation.Validation
{
    public static class ValueNormalizer
    {
        private const double NumberOfDecades = 5;


        public static double Normalize(double value, Range<double> valueRange, NormalizationType normalizationType)
        {
            double rangeSize = GetRangeSize(valueRange);
            if (!valueRange.ContainsValue(value))
            {
                throw new ArgumentOutOfRangeException("value", value, string.Format("Value must be in the range {0}.", valueRange));
            }
            switch (normalizationType)
            {
                case NormalizationType.Linear:
                    // Linear example: range 0..100, value 25 gives 0.25.
                    return (value - valueRange.Minimum) / rangeSize;
                case NormalizationType.Logarithmic:
                    double minimalStep = GetMinimalStep(rangeSize);
                    // With range size R and step s = R·1e-5, the result is log10(R / (max - value
                    // + s)) / 5; for 0..100 the maximum gives log10(1e5)/5 = 1 and the minimum
                    // gives about -8.7e-7, just below 0.
                    return Math.Log10(rangeSize / (valueRange.Maximum - value + minimalStep)) / NumberOfDecades;
                default:
                    throw new NotSupportedException(string.Format("Normalization type {0} is not supported.", normalizationType));
            }
        }
        
        public static double Denormalize(double normalizedValue, Range<double> valueRange, NormalizationType normalizationType)
        {
            double rangeSize = GetRangeSize(valueRange);
            // Unlike Normalize, inputs outside 0..1 throw ArgumentException here.
            CheckNormalizedRange(normalizedValue);
            switch (normalizationType)
            {
                case NormalizationType.Linear:
                    return normalizedValue * rangeSize + valueRange.Minimum;
                case NormalizationType.Logarithmic:
                    double minimalStep = GetMinimalStep(rangeSize);
                    // Inverse of the logarithmic formula: for 0..100, 1 gives back 100 and 0 gives
                    // 0.001, one step above the minimum.
                    return valueRange.Maximum - rangeSize * Math.Pow(10, -normalizedValue * NumberOfDecades) + minimalStep;
                default:
                    throw new NotSupportedException(string.Format("Normalization type {0} is not supported.", normalizationType));
            }
        }

        private static double GetMinimalStep(double range)
        {
            // One step is the range shrunk by five decades, 0.001 for a range of 100; it keeps the
            // logarithm finite at the maximum.
            return range * Math.Pow(10, -NumberOfDecades);
        }

        private static double GetRangeSize(Range<double> range)
        {
            return range.Maximum - range.Minimum;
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
