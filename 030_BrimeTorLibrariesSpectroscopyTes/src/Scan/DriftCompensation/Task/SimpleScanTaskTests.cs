/*
 * Tests how a simple scan task drives one raster scan task, with and without drift compensation.
 * In most tests the substituted factory returns a scan task whose IsRunning reports true for a set
 * number of frames and then false, ending the frame loop in Run. Without drift settings the task
 * should start and wait once. With drift settings it should synchronize, continue and compensate
 * once per frame and set the factory's synchronization flag. A drift area unlike the scan area is
 * refused, and a compensator failure propagates and aborts a non-idle task.
 */
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.Scan;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using BrimeTor.Tests.Common.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NSubstitute.ExceptionExtensions;
using NSubstitute.ReturnsExtensions;
using NUnit.Framework;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Scan.DriftCompensation.Task
{
    [TestFixture]
    public class SimpleScanTaskTests
    {
        /// <summary>
        /// One substituted stem detector context is shared by every SimpleScanTask the helper
        /// builds.
        /// </summary>
        private IStemDetectorContext[] detectorContexts;
        private IScanTaskFactory scanTaskFactory;

        [SetUp]
        public void SetUp()
        {
            detectorContexts = new[] { Substitute.For<IStemDetectorContext>() };
            scanTaskFactory = Substitute.For<IScanTaskFactory>();
        }

        private SimpleScanTask CreateSimpleScanTask(SpectrumImageTaskSettings settings)
        {
            return new SimpleScanTask(settings, detectorContexts, scanTaskFactory);
        }

        /// <summary>
        /// The fourth numeric argument is the frame count, so numberOfFrames flows into the
        /// settings. Null drift settings mean drift compensation is off.
        /// </summary>
        private SpectrumImageTaskSettings CreateSimpleSettings(int numberOfFrames = 1, DriftCompensationSettings driftCompensationSettings = null)
        {
            return new SpectrumImageTaskSettings(
                new List<StemDetectorSetting> { new StemDetectorSetting(Substitute.For<IStemDetector>(), null) },
                Substitute.For<ISuperXDetector>(),
                1.0,
                1.0,
                1.0,
                numberOfFrames,
                1,
                false,
                false,
                null,
                driftCompensationSettings);
        }

        [Test]
        public void Run_WhenDriftEnabledWithSeparateArea_Throws()
        {
            // A half-width, half-height drift area at the origin differs from the full-frame scan
            // area, and Run must refuse it with InvalidOperationException.
            var settings = CreateSimpleSettings(driftCompensationSettings: new DriftCompensationSettings(new RectangleF(0, 0, 0.5f, 0.5f)));
            var simpleScanTask = CreateSimpleScanTask(settings);

            Assert.That(() => simpleScanTask.Run(null, Substitute.For<IDisposableStack>()),
                Throws.Exception.TypeOf<System.InvalidOperationException>());
        }

        [Test]
        public void Run_WhenDriftAreaEqualsScanArea_RunsWithDriftOnTheImage()
        {
            // A full-frame drift area on the full-frame scan is the scan area itself.
            var settings = CreateSimpleSettings(driftCompensationSettings: new DriftCompensationSettings(new RectangleF(0, 0, 1, 1)));
            var simpleScanTask = CreateSimpleScanTask(settings);

            // A null compensator is passed because this test checks only the factory call.
            simpleScanTask.Run(null, Substitute.For<IDisposableStack>());

            // The fifth argument, true, is the synchronization flag, which is expected on because
            // drift compensation is enabled even though the area matches the scan.
            scanTaskFactory.Received(1).CreateRasterScanTask(Arg.Any<int>(), Arg.Any<RectangleF?>(), Arg.Any<double>(),
                Arg.Any<int>(), true, Arg.Any<IDisposableStack>());
        }

        [TestCase(true)]
        [TestCase(false)]
        public void Run_WhenDriftEnabled_UsesSwSynchronization(bool driftEnabled)
        {
            // DriftCompensationSettings with a null area counts as drift enabled; null settings
            // count as disabled.
            var settings = CreateSimpleSettings(driftCompensationSettings: driftEnabled ? new DriftCompensationSettings(null) : null);
            var simpleScanTask = CreateSimpleScanTask(settings);

            simpleScanTask.Run(null, Substitute.For<IDisposableStack>());

            // Arg.Is requires the synchronization flag to equal driftEnabled, so both cases check
            // it.
            scanTaskFactory.Received(requiredNumberOfCalls: 1).CreateRasterScanTask(
                Arg.Any<int>(), Arg.Any<RectangleF?>(), Arg.Any<double>(), Arg.Any<int>(),
                Arg.Is<bool>(driftEnabled), Arg.Any<IDisposableStack>());
        }

        private IScanTask MockScanTask(int numberOfFrames)
        {
            var scanTask = Substitute.For<IScanTask>();
            // Example: numberOfFrames 5 gives five true values and then false. NSubstitute returns
            // them one per IsRunning call and then repeats the last one, so every later call
            // returns false.
            var isRunning = Enumerable.Repeat(true, numberOfFrames).Append(false);
            scanTask.IsRunning().Returns(isRunning);

            return scanTask;
        }

        [TestCase(1)]
        [TestCase(5)]
        [TestCase(10)]
        public void Run_WhenDriftDisabled_StartsAndWaitsTheTask(int numberOfFrames)
        {
            var scanTask = MockScanTask(numberOfFrames);
            // ReturnsForAnyArgs ignores the default placeholders, so every CreateRasterScanTask
            // call yields this scan task.
            scanTaskFactory.CreateRasterScanTask(default, default, default, default, default, default).ReturnsForAnyArgs(scanTask);

            var settings = CreateSimpleSettings(numberOfFrames);
            var simpleScanTask = CreateSimpleScanTask(settings);
            simpleScanTask.Run(driftCompensator: null, Substitute.For<IDisposableStack>());

            // Without drift, the task is started and waited on once, whatever the frame count.
            scanTask.Received(1).Start();
            scanTask.Received(1).Wait();
        }

        [TestCase(1)]
        [TestCase(5)]
        [TestCase(10)]
        public void Run_WhenDriftEnabled_SynchronizesAndContinuesTheTask(int numberOfFrames)
        {
            var scanTask = MockScanTask(numberOfFrames);
            scanTaskFactory.CreateRasterScanTask(default, default, default, default, default, default).ReturnsForAnyArgs(scanTask);

            var settings = CreateSimpleSettings(numberOfFrames, new DriftCompensationSettings(null));
            var simpleScanTask = CreateSimpleScanTask(settings);
            simpleScanTask.Run(driftCompensator: null, Substitute.For<IDisposableStack>());

            // With drift, each frame takes one Synchronize and one Continue, so 5 frames expect 5
            // of each.
            scanTask.Received(numberOfFrames).Synchronize();
            scanTask.Received(numberOfFrames).Continue();
        }

        [TestCase(1)]
        [TestCase(5)]
        [TestCase(10)]
        public void Run_WhenDriftEnabled_CompensatesDrift(int numberOfFrames)
        {
            var scanTask = MockScanTask(numberOfFrames);
            scanTaskFactory.CreateRasterScanTask(default, default, default, default, default, default).ReturnsForAnyArgs(scanTask);

            var settings = CreateSimpleSettings(numberOfFrames, new DriftCompensationSettings(null));
            var simpleScanTask = CreateSimpleScanTask(settings);

            var driftCompensator = Substitute.For<IDriftCompensator>();
            simpleScanTask.Run(driftCompensator, Substitute.For<IDisposableStack>());

            // Compensate is expected once per frame; the integer argument is not checked.
            driftCompensator.Received(numberOfFrames).Compensate(Arg.Any<IScanTask>(), Arg.Any<int>());
        }

        [TestCase(true)]
        [TestCase(false)]
        public void Run_WhenDriftCompensationFails_AbortsScanTaskIfNotIdle(bool isIdle)
        {
            var scanTask = MockScanTask(numberOfFrames: 1);
            // IsIdle decides whether Abort is expected after the failure.
            scanTask.IsIdle().Returns(isIdle);
            scanTaskFactory.CreateRasterScanTask(default, default, default, default, default, default).ReturnsForAnyArgs(scanTask);

            var settings = CreateSimpleSettings(numberOfFrames: 1, new DriftCompensationSettings(null));
            var simpleScanTask = CreateSimpleScanTask(settings);

            var driftCompensator = Substitute.For<IDriftCompensator>();
            // When...Throw makes every Compensate call throw, so the first frame already fails.
            driftCompensator.When(d => d.Compensate(Arg.Any<IScanTask>(), Arg.Any<int>())).Throw<System.Exception>();

            Assert.That(() => simpleScanTask.Run(driftCompensator, Substitute.For<IDisposableStack>()),
                Throws.Exception.TypeOf<System.Exception>());

            // Abort is expected once when the task is not idle and never when it is idle.
            scanTask.Received(isIdle ? 0 : 1).Abort();
        }
    }
}
