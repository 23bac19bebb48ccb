/*
 * Unit tests for ValueNormalizer check that Normalize maps a value in a range to 0..1 and that
 * Denormalize maps it back, for both linear and logarithmic scaling. They also check that inputs
 * outside their range are rejected. Linear results are compared exactly, while logarithmic ones
 * are allowed a tolerance of LogarithmicPrecision.
 */
using System;
using BrimeTor.Servers.Implementation.Validation;
using BrimeTor.TemCommon.Primitives;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Validation
{
    [TestFixture]
    public class ValueNormalizerTests
    {
        /// <summary>
        /// This is the absolute tolerance for the logarithmic comparisons, whose expected values
        /// are written to nine decimal places.
        /// </summary>
        private const double LogarithmicPrecision = 0.000001;

        /// <summary>
        /// Every case fits (value - min) / (max - min): for 20..120 and 25 this gives 5 / 100 =
        /// 0.05, and for -50..0 and 0 it gives 50 / 50 = 1.
        /// </summary>
        [TestCase(0, 100, 5, 0.05)]
        [TestCase(15, 300, 15, 0)]
        [TestCase(-50, 0, 0, 1)]
        [TestCase(20, 120, 25, 0.05)]
        [TestCase(-50, 50, 0, 0.5)]
        public void Normalize_LinearType_ReturnsCorrectValue(double min, double max, double value, double expected)
        {
            Assert.AreEqual(expected, ValueNormalizer.Normalize(value, new Range<double>(min, max), NormalizationType.Linear));
        }

        /// <summary>
        /// At the bounds the logarithmic scale matches the linear one (min gives 0, max gives 1),
        /// and the two mid-range cases pin down the shape of the curve between them.
        /// </summary>
        [TestCase(15, 300, 15, 0)]
        [TestCase(-50, 0, 0, 1)]
        [TestCase(0, 100, 99.997837722, 0.9)]
        [TestCase(0, 100, 68.378223398, 0.1)]
        public void Normalize_LogarithmicType_ReturnsCorrectValue(double min, double max, double value, double expected)
        {
            Assert.AreEqual(expected, ValueNormalizer.Normalize(value, new Range<double>(min, max), NormalizationType.Logarithmic), LogarithmicPrecision);
        }

        [TestCase(-1)]
        [TestCase(2)]
        [TestCase(-0.1)]
        [TestCase(1.003)]
        public void Normalize_ValueOutOfRange_Throws(double badValue)
        {
            // On the range 0..1 with Linear scaling, values just outside either bound, such as
            // -0.1 or 1.003, must throw ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => ValueNormalizer.Normalize(badValue, new Range<double>(0, 1), NormalizationType.Linear));
        }

        /// <summary>
        /// These cases are the inverse of the linear ones above, min + n * (max - min); for
        /// example, 20 + 0.05 * 100 = 25 and -50 + 0.5 * 100 = 0.
        /// </summary>
        [TestCase(0, 100, 0.05, 5)]
        [TestCase(15, 300, 0, 15)]
        [TestCase(-50, 0, 1, 0)]
        [TestCase(20, 120, 0.05, 25)]
        [TestCase(-50, 50, 0.5, 0)]
        public void Denormalize_LinearType_ReturnsCorrectValue(double min, double max, double normalizedValue, double expected)
        {
            Assert.AreEqual(expected, ValueNormalizer.Denormalize(normalizedValue, new Range<double>(min, max), NormalizationType.Linear));
        }

        /// <summary>
        /// Normalize(15) on 15..300 gives 0, yet Denormalize(0) is expected to give 15.00285, which
        /// is farther from 15 than the tolerance allows. The two logarithmic directions are
        /// therefore not exact inverses at the lower bound.
        /// </summary>
        [TestCase(15, 300, 0, 15.00285)]
        [TestCase(-50, 0, 1, 0)]
        [TestCase(0, 100, 0.9, 99.997837722)]
        [TestCase(0, 100, 0.1, 68.378223398)]
        public void Denormalize_LogarithmicType_ReturnsCorrectValue(double min, double max, double normalizedValue, double expected)
        {
            Assert.AreEqual(expected, ValueNormalizer.Denormalize(normalizedValue, new Range<double>(min, max), NormalizationType.Logarithmic), LogarithmicPrecision);
        }

        [TestCase(-1)]
        [TestCase(2)]
        [TestCase(-0.1)]
        [TestCase(1.003)]
        public void Denormalize_NormalizedValueOutOfRange_Throws(double badNormalizedValue)
        {
            // ArgumentException is expected here, and Assert.Throws requires the exact type, so a
            // derived ArgumentOutOfRangeException would not satisfy it.
            Assert.Throws<ArgumentException>(() => ValueNormalizer.Denormalize(badNormalizedValue, new Range<double>(0, 1), NormalizationType.Linear));
        }
    }
}
