/*
 * Pins down how ValueNormalizer maps a value inside Limits to a fraction from 0 to 1 and back, for
 * both linear and logarithmic scales. The Denormalize cases reuse the Normalize cases with input
 * and output swapped. Input outside the range and limits with a missing bound must throw specific
 * exception types.
 */
using System;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities
{
    [TestFixture]
    public class ValueNormalizerTests
    {
        /// <summary>
        /// Tolerance for the logarithmic cases, whose expected values are given to nine decimals.
        /// The linear cases compare exactly.
        /// </summary>
        private const double LogarithmicPrecision = 0.000001;

        #region Normalize

        /// <summary>
        /// These follow (value − min) / (max − min). For 20..120 and 25 that is (25 − 20) / 100 =
        /// 0.05, and for -50..50 and 0 it is 50 / 100 = 0.5.
        /// </summary>
        [TestCase(0, 100, 5, 0.05)]
        [TestCase(15, 300, 15, 0)]
        [TestCase(-50, 0, 0, 1)]
        [TestCase(20, 120, 25, 0.05)]
        [TestCase(-50, 50, 0, 0.5)]
        public void Normalize_LinearType_ReturnsCorrectValue(double min, double max, double value, double expected)
        {
            Assert.AreEqual(expected, ValueNormalizer.Normalize(value, new Limits(min, max), NormalizationType.Linear));
        }

        /// <summary>
        /// The logarithmic scale still maps min to 0 and max to 1: 15 in 15..300 gives 0, and 0 in
        /// -50..0 gives 1. Points in between do not follow the linear formula, since 68.378223398
        /// in 0..100 gives 0.1.
        /// </summary>
        [TestCase(15, 300, 15, 0)]
        [TestCase(-50, 0, 0, 1)]
        [TestCase(0, 100, 99.997837722, 0.9)]
        [TestCase(0, 100, 68.378223398, 0.1)]
        public void Normalize_LogarithmicType_ReturnsCorrectValue(double min, double max, double value, double expected)
        {
            Assert.AreEqual(expected, ValueNormalizer.Normalize(value, new Limits(min, max), NormalizationType.Logarithmic), LogarithmicPrecision);
        }

        /// <summary>
        /// With limits 0..1, each of these values lies outside the range. NUnit's Assert.Throws
        /// requires exactly ArgumentOutOfRangeException.
        /// </summary>
        [TestCase(-1)]
        [TestCase(2)]
        [TestCase(-0.1)]
        [TestCase(1.003)]
        public void Normalize_ValueOutOfRange_Throws(double badValue)
        {
            Assert.Throws<ArgumentOutOfRangeException>(delegate
            {
                ValueNormalizer.Normalize(badValue, new Limits(0, 1), NormalizationType.Linear);
            });
        }

        /// <summary>
        /// A null bound on either side makes the limits undefined, which must fail with
        /// InvalidOperationException.
        /// </summary>
        [TestCase(null, 10)]
        [TestCase(0, null)]
        [TestCase(null, null)]
        public void Normalize_LimitsUndefined_Throws(double? min, double? max)
        {
            Assert.Throws<InvalidOperationException>(delegate
            {
                ValueNormalizer.Normalize(5, new Limits(min, max), NormalizationType.Linear);
            });
        }

        #endregion
        #region Denormalize

        /// <summary>
        /// These are the linear cases in reverse: for -50..0, a fraction of 1 gives -50 + 1 × 50 =
        /// 0.
        /// </summary>
        [TestCase(0, 100, 0.05, 5)]
        [TestCase(15, 300, 0, 15)]
        [TestCase(-50, 0, 1, 0)]
        [TestCase(20, 120, 0.05, 25)]
        [TestCase(-50, 50, 0.5, 0)]
        public void Denormalize_LinearType_ReturnsCorrectValue(double min, double max, double normalizedValue, double expected)
        {
            Assert.AreEqual(expected, ValueNormalizer.Denormalize(normalizedValue, new Limits(min, max), NormalizationType.Linear));
        }

        [TestCase(15, 300, 0, 15.00285)]
        [TestCase(-50, 0, 1, 0)]
        [TestCase(0, 100, 0.9, 99.997837722)]
        [TestCase(0, 100, 0.1, 68.378223398)]
        public void Denormalize_LogarithmicType_ReturnsCorrectValue(double min, double max, double normalizedValue, double expected)
        {
            Assert.AreEqual(expected, ValueNormalizer.Denormalize(normalizedValue, new Limits(min, max), NormalizationType.Logarithmic), LogarithmicPrecision);
        }

        [TestCase(-1)]
        [TestCase(2)]
        [TestCase(-0.1)]
        [TestCase(1.003)]
        public void Denormalize_NormalizedValueOutOfRange_Throws(double badNormalizedValue)
        {
            // Here the exact type must be ArgumentException, unlike Normalize's
            // ArgumentOutOfRangeException, because Assert.Throws does not accept a derived type.
            Assert.Throws<ArgumentException>(delegate
            {
                ValueNormalizer.Denormalize(badNormalizedValue, new Limits(0, 1), NormalizationType.Linear);
            });
        }

        [TestCase(null, 10)]
        [TestCase(0, null)]
        [TestCase(null, null)]
        public void Denormalize_LimitsUndefined_Throws(double? min, double? max)
        {
            Assert.Throws<InvalidOperationException>(delegate
            {
                // 5 is also outside 0..1 as a normalized value, yet InvalidOperationException is
                // expected. The undefined-limits check must therefore run before the range check.
                ValueNormalizer.Denormalize(5, new Limits(min, max), NormalizationType.Linear);
            });
        }
        #endregion
    }
}
