/*
 * Tests for ComposedScanTask, which builds separate raster scan tasks for the main area and the
 * drift area through IScanTaskFactory instead of one alternating task. Each test rebuilds the
 * substitutes in SetUp, constructs the task from SpectrumImageTaskSettings, calls Run, and checks
 * factory, task or compensator calls. The checks cover rejecting settings without drift
 * compensation and falling back to the rectangle scan area. They also cover starting and waiting
 * on both tasks once per frame, and compensating once per frame.
 */
using System;
using System.Drawing;
using BrimeTor.Libraries.Spectroscopy.Scan;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Scan.DriftCompensation.Task;

[TestFixture]
public class ComposedScanTaskTests
{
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

    /// <summary>
    /// Passes the same fixture fields on every call, so assertions can inspect scanTaskFactory
    /// after Run.
    /// </summary>
    private ComposedScanTask CreateComposedScanTask(SpectrumImageTaskSettings settings)
    {
        return new ComposedScanTask(settings, detectorContexts, driftContext, scanTaskFactory);
    }

    /// <summary>
    /// Only numberOfFrames, rectangleScanArea and driftCompensationSettings vary between tests; the
    /// remaining arguments stay constant.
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
        var settings = CreateSimpleSettings(
            numberOfFrames: 1,
            rectangleScanArea: null,
            driftCompensationSettings: null);
        var task = CreateComposedScanTask(settings);

        // Without DriftCompensationSettings there is no drift scan to compose, so Run is expected
        // to throw InvalidOperationException.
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
        var task = CreateComposedScanTask(settings);

        task.Run(null, Substitute.For<BrimeTor.ComUtilities.IDisposableStack>());

        // The drift raster falls back to scanArea and must be built once, with the drift dwell
        // time constant and the fixed arguments 1 and false.
        scanTaskFactory.Received(1).CreateRasterScanTask(Arg.Any<int>(), scanArea, DriftCompensationConstants.DwellTime, 1, false, Arg.Any<BrimeTor.ComUtilities.IDisposableStack>());
    }

    /// <summary>
    /// Both the main and drift raster tasks run in every frame, so each one's Start and Wait counts
    /// should equal the frame count.
    /// </summary>
    [TestCase(1)]
    [TestCase(5)]
    public void Run_ScanTasksAreStartedCorrectNumberOfTimes(int numberOfFrames)
    {
        var scanArea = new RectangleF(0, 0, 1, 1);
        var driftArea = new RectangleF(0, 0, 0.5f, 0.5f);
        var scanTask = Substitute.For<IScanTask>();
        var driftScanTask = Substitute.For<IScanTask>();
        // Matching on the area argument lets the factory return a distinct task for the main scan
        // and for the drift scan; the empty follow-up array keeps that same task for every call.
        scanTaskFactory.CreateRasterScanTask(Arg.Any<int>(), Arg.Is<RectangleF?>(scanArea), Arg.Any<double>(), Arg.Any<int>(), Arg.Any<bool>(), Arg.Any<BrimeTor.ComUtilities.IDisposableStack>()).Returns(scanTask, new IScanTask[0]);
        scanTaskFactory.CreateRasterScanTask(Arg.Any<int>(), Arg.Is<RectangleF?>(driftArea), Arg.Any<double>(), Arg.Any<int>(), Arg.Any<bool>(), Arg.Any<BrimeTor.ComUtilities.IDisposableStack>()).Returns(driftScanTask, new IScanTask[0]);
        var settings = CreateSimpleSettings(
            numberOfFrames: numberOfFrames,
            rectangleScanArea: scanArea,
            driftCompensationSettings: new DriftCompensationSettings(driftArea));
        var task = CreateComposedScanTask(settings);

        task.Run(null, Substitute.For<BrimeTor.ComUtilities.IDisposableStack>());

        // With 5 frames, each task is started and waited on 5 times; a missing Wait would leave
        // the drift and main scans able to overlap.
        scanTask.Received(numberOfFrames).Start();
        scanTask.Received(numberOfFrames).Wait();
        driftScanTask.Received(numberOfFrames).Start();
        driftScanTask.Received(numberOfFrames).Wait();
    }

    [TestCase(1)]
    [TestCase(3)]
    public void Run_DriftCompensatedCorrectNumberOfTimes(int numberOfFrames)
    {
        // No rectangle scan area is given; unconfigured factory calls return NSubstitute's
        // automatic IScanTask fakes, so Run can still complete.
        var settings = CreateSimpleSettings(
            numberOfFrames: numberOfFrames,
            rectangleScanArea: null,
            driftCompensationSettings: new DriftCompensationSettings(new RectangleF(0, 0, 1, 1)));
        var task = CreateComposedScanTask(settings);
        var driftCompensator = Substitute.For<IDriftCompensator>();

        task.Run(driftCompensator, Substitute.For<BrimeTor.ComUtilities.IDisposableStack>());

        // Compensation happens once per frame regardless of which task instance it receives, so 3
        // frames means 3 calls.
        driftCompensator.Received(numberOfFrames).Compensate(Arg.Any<IScanTask>(), Arg.Any<int>());
    }
}
