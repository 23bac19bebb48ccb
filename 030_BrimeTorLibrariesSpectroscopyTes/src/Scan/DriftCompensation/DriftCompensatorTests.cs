/*
 * Checks that DriftCompensator.Compensate lets no ArgumentOutOfRangeException escape from its
 * drift calculator, and that in that case it never applies a new scan transformation to the scan
 * task. SetUp uses a substitute filter factory and a substitute IDriftCalculator so that the test
 * controls what ApplyShift does.
 */
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging.gen.Pipeline;
using NSubstitute;
using NSubstitute.ExceptionExtensions;
using NUnit.Framework;
using System;
using System.Drawing;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Scan.DriftCompensation
{
    [TestFixture]
    public class DriftCompensatorTests
    {
        private IDriftCalculator driftCalculator;
        private DriftCompensator driftCompensator;

        [SetUp]
        public void SetUp()
        {
            var filterFactory = Substitute.For<IFilterFactory>();
            // The filter instance substitute implements both IShiftMeasureFilter and
            // IShiftMeasurer, so the compensator gets a substitute whichever of the two interfaces
            // it asks for.
            filterFactory.CreateShiftMeasureFilter(Arg.Any<IPipelineSource>()).Instance
                .Returns(Substitute.For<IShiftMeasureFilter, IShiftMeasurer>());
            driftCalculator = Substitute.For<IDriftCalculator>();
            driftCompensator = new DriftCompensator(
                Substitute.For<IStemDetectorContext>(),
                new Size(100, 100),
                filterFactory,
                driftCalculator);
        }

        [Test]
        public void Compensate_WhenDriftCalculatorOutOfRange_IgnoresException()
        {
            // Arg.Any on every parameter makes each ApplyShift call throw, whatever matrix, shift
            // or size is passed.
            driftCalculator
                .ApplyShift(
                    Arg.Any<TransformationMatrix2D>(),
                    Arg.Any<ShiftResult>(),
                    Arg.Any<Size>())
                .Throws(new ArgumentOutOfRangeException());
            var scanTask = Substitute.For<IScanTask>();

            // The test passes only if this call returns normally.
            driftCompensator.Compensate(scanTask, 0);

            // No SetScanTransformation call with any matrix proves that a failed shift calculation
            // leaves the scan task's transformation unchanged.
            scanTask.DidNotReceive().SetScanTransformation(Arg.Any<Rendario.Common.gen.TransformationMatrix2D>());
        }
    }
}
