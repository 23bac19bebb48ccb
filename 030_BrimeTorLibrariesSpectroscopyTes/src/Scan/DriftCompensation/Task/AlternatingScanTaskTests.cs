/*
 * Tests for AlternatingScanTask that drive Run against NSubstitute fakes of the scan task factory
 * and the scan task, and check its call counts. MockScanTask scripts one shared scan task:
 * IsRunning reports two loop passes per frame, and ActiveAlternatingScan alternates between drift
 * and main scan parameters. The tests then check that Run synchronizes and continues once per pass
 * and compensates drift once per frame. They also check that Run rejects settings without drift
 * compensation, falls back to the rectangle scan area, and aborts a non-idle scan when
 * compensation throws.
 */
using System;
using System.Drawing;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.Scan;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using BrimeTor.Tests.Common.Extensions;
using BrimeTor.TemCommon.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Scan.DriftCompensation.Task;

[TestFixture]
public class AlternatingScanTaskTests
{
    /// <summary>
    /// SetUp rebuilds all three fields before every test, so received-call counts never carry over
    /// between test cases.
    /// </summary>
    private IStemDetectorContext[] detectorContexts;
    private IStemDetectorContext driftContext;
    private IScanTaskFactory scanTaskFactory;

    [SetUp]
    public void SetUp()
    {
        detectorContexts = new IStemDetectorContext[]
        {
            Substitute.For<IStemDetectorContext>()
        };

        driftContext = Substitute.For<IStemDetectorContext>();
        scanTaskFactory = Substitute.For<IScanTaskFactory>();
    }

    private AlternatingScanTask CreateAlternatingScanTask(SpectrumImageTaskSettings settings)
    {
        return new AlternatingScanTask(settings, detectorContexts, driftContext, scanTaskFactory);
    }

    /// <summary>
    /// The positional numeric arguments are fixed and are not checked by any test here; only the
    /// frame count, scan area and drift settings vary.
    /// </summary>
    private SpectrumImageTaskSettings CreateSimpleSettings(
        int numberOfFrames = 1,
        RectangleF? rectangleScanArea = null,
        DriftCompensationSettings driftCompensationSettings = null)
    {
        return new SpectrumImageTaskSettings(
            new[] { new StemDetectorSetting(Substitute.For<IStemDetector>()) },
            Substitute.For<ISuperXDetector>(),
            1.0,
            1.0,
            1.0,
            numberOfFrames,
            1,
            pushScreenIn: false,
            detectSpectrumRange: false,
            rectangleScanArea,
            driftCompensationSettings,
            channelNumbersToExclude: null);
    }

    [Test]
    public void Run_WhenDriftDisabled_Throws()
    {
        // With null DriftCompensationSettings there is nothing to alternate with, so Run is
        // expected to refuse rather than scan.
        var settings = CreateSimpleSettings(
            numberOfFrames: 1,
            rectangleScanArea: null,
            driftCompensationSettings: null);
        var task = CreateAlternatingScanTask(settings);

        Assert.That(() => task.Run(null, Substitute.For<BrimeTor.ComUtilities.IDisposableStack>()), Throws.Exception.TypeOf<InvalidOperationException>());
    }

    [Test]
    public void Run_WhenDriftScanAreNotSet_UsesRectangleScanAreaInstead()
    {
        var scanArea = new RectangleF(0, 0, 0.5f, 0.5f);
        var numberOfFrames = 1;
        var settings = CreateSimpleSettings(
            numberOfFrames: numberOfFrames,
            rectangleScanArea: scanArea,
            driftCompensationSettings: new DriftCompensationSettings(null));
        var task = CreateAlternatingScanTask(settings);

        task.Run(null, Substitute.For<BrimeTor.ComUtilities.IDisposableStack>());

        // A DriftCompensationSettings with a null area must make the drift raster reuse scanArea,
        // so exactly one parameter request carries that area, with null and true in the fourth and
        // fifth positions.
        scanTaskFactory.Received(1).CreateRasterScanParameters(Arg.Any<int>(), scanArea, Arg.Any<double>(), null, true, Arg.Any<BrimeTor.ComUtilities.IDisposableStack>());
    }

    /// <summary>
    /// Scripts one scan task whose loop runs two passes per frame, one drift pass and one main
    /// pass, and registers the parameters the factory hands back for each area.
    /// </summary>
    private IScanTask MockScanTask(int numberOfFrames, RectangleF? scanArea, RectangleF? driftArea)
    {
        var scanTask = Substitute.For<IScanTask>();
        var loopIterations = numberOfFrames * 2;
        // For numberOfFrames 3, loopIterations is 6: IsRunning yields true six times, then false,
        // which ends Run's loop.
        scanTask.IsRunning().Returns(Enumerable.Repeat(true, loopIterations).Append(false));
        var scanParameters = Substitute.For<IScanParameters>();
        // Passing an empty array as the follow-up values makes NSubstitute return the same
        // scanParameters on every matching call instead of running out.
        scanTaskFactory.CreateRasterScanParameters(Arg.Any<int>(), Arg.Is<RectangleF?>(scanArea), Arg.Any<double>(), Arg.Any<int?>(), Arg.Any<bool>(), Arg.Any<BrimeTor.ComUtilities.IDisposableStack>()).Returns(scanParameters, new IScanParameters[0]);

        var driftScanParameters = Substitute.For<IScanParameters>();
        scanTaskFactory.CreateRasterScanParameters(Arg.Any<int>(), Arg.Is<RectangleF?>(driftArea), Arg.Any<double>(), Arg.Any<int?>(), Arg.Any<bool>(), Arg.Any<BrimeTor.ComUtilities.IDisposableStack>()).Returns(driftScanParameters, new IScanParameters[0]);
        // Yields the drift parameters first and then the scan parameters, repeated by the Repeat
        // extension, so Run sees the drift pass before the main pass.
        scanTask.ActiveAlternatingScan.Returns(Enumerable.Empty<IScanParameters>().Append(driftScanParameters).Append(scanParameters).Repeat(loopIterations));

        return scanTask;
    }

    /// <summary>
    /// Frame counts 1, 3 and 10 check that the counts scale linearly rather than only working for a
    /// single frame.
    /// </summary>
    [TestCase(1)]
    [TestCase(3)]
    [TestCase(10)]
    public void Run_SynchronizesAndContinuesTheTask(int numberOfFrames)
    {
        var scanArea = new RectangleF(0, 0, 1, 1);
        var driftArea = new RectangleF(0, 0, 0.5f, 0.5f);
        var scanTask = MockScanTask(numberOfFrames, scanArea, driftArea);
        scanTaskFactory.CreateEmptyScanTask().Returns(scanTask, new IScanTask[0]);
        var settings = CreateSimpleSettings(
            numberOfFrames: numberOfFrames,
            rectangleScanArea: scanArea,
            driftCompensationSettings: new DriftCompensationSettings(driftArea));
        var task = CreateAlternatingScanTask(settings);

        task.Run(null, Substitute.For<BrimeTor.ComUtilities.IDisposableStack>());

        // Each loop pass, drift or main, must be synchronized and continued once: 10 frames means
        // 20 calls of each.
        scanTask.Received(numberOfFrames * 2).Synchronize();
        scanTask.Received(numberOfFrames * 2).Continue();
    }

    [TestCase(1)]
    [TestCase(3)]
    [TestCase(10)]
    public void Run_DriftCompensatedCorrectNumberOfTimes(int numberOfFrames)
    {
        var scanArea = new RectangleF(0, 0, 1, 1);
        var driftArea = new RectangleF(0, 0, 0.5f, 0.5f);
        var scanTask = MockScanTask(numberOfFrames, scanArea, driftArea);
        scanTaskFactory.CreateEmptyScanTask().Returns(scanTask, new IScanTask[0]);
        var settings = CreateSimpleSettings(
            numberOfFrames: numberOfFrames,
            rectangleScanArea: scanArea,
            driftCompensationSettings: new DriftCompensationSettings(driftArea));
        var task = CreateAlternatingScanTask(settings);
        var driftCompensator = Substitute.For<IDriftCompensator>();

        task.Run(driftCompensator, Substitute.For<BrimeTor.ComUtilities.IDisposableStack>());

        // Only drift passes trigger compensation, so 10 frames yields 10 Compensate calls on the
        // shared scan task, not 20.
        driftCompensator.Received(numberOfFrames).Compensate(Arg.Is(scanTask), Arg.Any<int>());
    }

    /// <summary>
    /// Run has to propagate the compensator's exception, and it should abort only a scan that is
    /// still active.
    /// </summary>
    [TestCase(true)]
    [TestCase(false)]
    public void Run_WhenDriftCompensationFails_AbortsScanTaskIfNotIdle(bool isIdle)
    {
        var scanArea = new RectangleF(0, 0, 1, 1);
        var driftArea = new RectangleF(0, 0, 0.5f, 0.5f);
        var scanTask = MockScanTask(1, scanArea, driftArea);
        // The single-element IsIdle script fixes the answer for every call, so each case tests one
        // branch.
        scanTask.IsIdle().Returns(isIdle, new bool[0]);
        scanTaskFactory.CreateEmptyScanTask().Returns(scanTask, new IScanTask[0]);
        var settings = CreateSimpleSettings(
            numberOfFrames: 1,
            rectangleScanArea: scanArea,
            driftCompensationSettings: new DriftCompensationSettings(driftArea));
        var task = CreateAlternatingScanTask(settings);
        var driftCompensator = Substitute.For<IDriftCompensator>();
        driftCompensator.When(x => x.Compensate(Arg.Any<IScanTask>(), Arg.Any<int>())).Throw(new Exception());

        Assert.That(() => task.Run(driftCompensator, Substitute.For<BrimeTor.ComUtilities.IDisposableStack>()), Throws.Exception.TypeOf<Exception>());
        // Abort is expected exactly once when IsIdle returns false, and never when it returns
        // true.
        scanTask.Received(isIdle ? 0 : 1).Abort();
    }
}
