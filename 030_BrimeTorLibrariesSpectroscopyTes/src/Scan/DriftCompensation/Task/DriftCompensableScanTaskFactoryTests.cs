/*
 * Tests that the drift-compensable scan task factory chooses the kind of drift area scan task from
 * whether the scan supports alternating scanning. Each test stubs IsAlternatingScanSupported on
 * the substituted scan. It then calls CreateDriftAreaScanTask with fixed settings, one scanning
 * detector context and one stem detector context. Only the concrete type returned is checked:
 * AlternatingScanTask when supported, ComposedScanTask otherwise.
 */
using BrimeTor.Libraries.Spectroscopy.Scan;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;
using System.Collections.Generic;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Scan.DriftCompensation.Task
{
    [TestFixture]
    public class DriftCompensableScanTaskFactoryTests
    {
        private IScan scan;
        private IScanTaskFactory scanTaskFactory;
        private DriftCompensableScanTaskFactory driftCompensableScanTaskFactory;

        [SetUp]
        public void SetUp()
        {
            scan = Substitute.For<IScan>();
            scanTaskFactory = Substitute.For<IScanTaskFactory>();
            driftCompensableScanTaskFactory = new DriftCompensableScanTaskFactory(scan, scanTaskFactory);
        }

        /// <summary>
        /// Builds one stem detector setting with a substituted detector and a null second argument,
        /// plus a substituted ISuperXDetector, ones for the numeric values and false for both
        /// flags. The values are fixed, so only the scan stub differs between the tests.
        /// </summary>
        private static SpectrumImageTaskSettings CreateSimpleSettings()
        {
            return new SpectrumImageTaskSettings(
                new List<StemDetectorSetting>() { new StemDetectorSetting(Substitute.For<IStemDetector>(), null) },
                Substitute.For<ISuperXDetector>(), 1, 1, 1, 1, 1, false, false);
        }

        [Test]
        public void CreateDriftAreaScanTask_WhenAlternatingScanIsSupported_ReturnsAlternatingScanTask()
        {
            // The named argument returnThis selects the Returns overload that takes a single
            // value.
            scan.IsAlternatingScanSupported.Returns(returnThis: true);

            var scanTask = driftCompensableScanTaskFactory.CreateDriftAreaScanTask(CreateSimpleSettings(), new[] { Substitute.For<IScanningDetectorContext>() }, Substitute.For<IStemDetectorContext>());

            // Is.InstanceOf also accepts subclasses of AlternatingScanTask.
            Assert.That(scanTask, Is.InstanceOf<AlternatingScanTask>());
        }

        [Test]
        public void CreateDriftAreaScanTask_WhenAlternatingScanIsNotSupported_ReturnsComposedScanTask()
        {
            scan.IsAlternatingScanSupported.Returns(returnThis: false);

            var scanTask = driftCompensableScanTaskFactory.CreateDriftAreaScanTask(CreateSimpleSettings(), new[] { Substitute.For<IScanningDetectorContext>() }, Substitute.For<IStemDetectorContext>());

            // Same inputs as the test above; only the stubbed support flag changes the expected
            // type.
            Assert.That(scanTask, Is.InstanceOf<ComposedScanTask>());
        }
    }
}
