/*
 * NUnit tests for DriftCalculator.ApplyShift, with the scan replaced by an NSubstitute substitute
 * whose GetScanRange result each test sets up. SetUp builds a new calculator over a new scan
 * before every test, so the reference frame one test records never reaches another. The tests
 * cover four cases: an all-zero ShiftResult, which returns the input matrix; a scan range with a
 * nonzero off-diagonal term, which throws InvalidOperationException; an all-zero scan range, which
 * throws ArgumentOutOfRangeException; and two calls in a row, where the second is measured against
 * the first.
 */
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;
using System;
using System.Drawing;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Scan.DriftCompensation
{
    [TestFixture]
    public class DriftCalculatorTests
    {
        private IScan scan;
        private DriftCalculator driftCalculator;

        [SetUp]
        public void SetUp()
        {
            var instrument = Substitute.For<IInstrument>();
            instrument.Configuration.StemAvailable.Returns(true);
            scan = Substitute.For<IScan>();
            // Tests stub scan.GetScanRange after this constructor runs and before calling
            // ApplyShift, and they expect the stubbed range to take effect.
            driftCalculator = new DriftCalculator(scan);
        }

        [Test]
        public void ApplyShift_WhenConfidenceIsBellowThreshold_ReturnsUnchanged()
        {
            var transformation = new TransformationMatrix2D(11, 12, 13, 21, 22, 23);

            var result = driftCalculator.ApplyShift(
                transformation,
                new ShiftResult(
                    0,
                    0,
                    0),
                new Size(100, 100));

            // The expected value is the very matrix passed in, so the all-zero shift must leave
            // every coefficient as it was.
            Assert.That(result, Is.EqualTo(transformation));
        }

        /// <summary>
        /// The three cases show that a nonzero A12 alone, a nonzero A21 alone, or both are each
        /// treated as a rotated range.
        /// </summary>
        [TestCase(5, 0)]
        [TestCase(0, 5)]
        [TestCase(5, 5)]
        public void ApplyShift_WhenScanRangeIsRotated_Throws(
            double a12,
            double a21)
        {
            var transformation = new TransformationMatrix2D(11, 12, 13, 21, 22, 23);
            var shiftResult = new ShiftResult(
                1,
                1,
                1);
            var imageSize = new Size(100, 100);
            // The other coefficients are not configured and return NSubstitute's default of zero,
            // so only A12 and A21 set this case apart.
            var rotatedScanRange = Substitute.For<Rendario.Common.gen.ITransformationMatrix2D>();
            rotatedScanRange.A12.Returns(a12);
            rotatedScanRange.A21.Returns(a21);
            scan.GetScanRange().Returns(rotatedScanRange);

            Assert.That(
                () => driftCalculator.ApplyShift(transformation, shiftResult, imageSize),
                Throws.TypeOf<InvalidOperationException>());
        }

        [Test]
        public void ApplyShift_WhenOutOfRange_Throws()
        {
            var transformation = new TransformationMatrix2D(11, 12, 13, 21, 22, 23);
            var shiftResult = new ShiftResult(
                1,
                1,
                1);
            var imageSize = new Size(100, 100);
            var rotatedScanRange = Substitute.For<Rendario.Common.gen.ITransformationMatrix2D>();
            // With both off-diagonal terms zero the range counts as unrotated, but A11, A22, A13
            // and A23 also stay at the default zero; this all-zero range is the input that must
            // raise ArgumentOutOfRangeException.
            rotatedScanRange.A12.Returns(0);
            rotatedScanRange.A21.Returns(0);
            scan.GetScanRange().Returns(rotatedScanRange);

            Assert.That(
                () => driftCalculator.ApplyShift(transformation, shiftResult, imageSize),
                Throws.TypeOf<ArgumentOutOfRangeException>());
        }

        /// <summary>
        /// The first accepted shift is the reference: it leaves the translation unchanged, and a
        /// later shift moves it only by the drift since that frame.
        /// </summary>
        [Test]
        public void ApplyShift_SubtractsDriftSinceFirstFrame()
        {
            // Scale 2 on both axes with offset -0.5 on both axes, together with a 100 by 100
            // image, gives the shift-to-matrix conversion non-trivial numbers.
            var scanRange = Substitute.For<Rendario.Common.gen.ITransformationMatrix2D>();
            scanRange.A11.Returns(2);
            scanRange.A22.Returns(2);
            scanRange.A13.Returns(-0.5);
            scanRange.A23.Returns(-0.5);
            scan.GetScanRange().Returns(scanRange);
            var imageSize = new Size(100, 100);

            // Both calls pass the same input matrix and share one calculator, so any difference in
            // the outputs comes only from the shifts and from the order of the calls.
            var first = driftCalculator.ApplyShift(
                new TransformationMatrix2D(1, 0, 0.25, 0, 1, 0.25), new ShiftResult(25, 0, 1), imageSize);
            var second = driftCalculator.ApplyShift(
                new TransformationMatrix2D(1, 0, 0.25, 0, 1, 0.25), new ShiftResult(50, 0, 1), imageSize);

            // The first call (first ShiftResult value 25) is the reference, so A13 keeps its input
            // value of 0.25.
            Assert.That(first.A13, Is.EqualTo(0.25));
            // The second call's first value is 50, which is 25 more than the reference, and A13
            // drops from 0.25 to 0; the second shift value is 0 in both calls, so only A13 is
            // asserted.
            Assert.That(second.A13, Is.EqualTo(0));
        }
    }
}
