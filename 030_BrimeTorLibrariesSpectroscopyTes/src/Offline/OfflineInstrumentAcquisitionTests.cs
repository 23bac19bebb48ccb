using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Scan;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task;
using BrimeTor.Libraries.Spectroscopy.Serialization;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eels.Spectrum;
using BrimeTor.Upc.Interface;
using NSubstitute;
using NUnit.Framework;
using Rendario.Applications.Common.Omp.Base;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.Applications.Common.Omp.Offline;
using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Offline
{
    /// <summary>
    /// The spectroscopy tasks, joined as the server joins them, acquiring on the offline instrument.
    /// </summary>
    [TestFixture]
    public class OfflineInstrumentAcquisitionTests
    {
        private IInstrument instrument;
        private ISuperXDetector superXDetector;
        private ComReleaser comReleaser;
        private FilterFactory filterFactory;
        private DataAccessorFactory dataAccessorFactory;
        private MetadataConverter metadataConverter;

        [SetUp]
        public void SetUp()
        {
            instrument = OfflineInstrumentFactory.CreateOfflineInstrument("BrimeTorOfflineOmp.config");
            OmpFactory.SetInstrument(instrument);
            superXDetector = SuperXSupport.SuperXDetectors(instrument.Detectors).Single();
            comReleaser = new ComReleaser();
            filterFactory = new FilterFactory(comReleaser);
            dataAccessorFactory = new DataAccessorFactory(comReleaser, new ComMetadataCopier(), filterFactory, new EelsMetadataReader());
            metadataConverter = new MetadataConverter(Substitute.For<IMetadataConverterHelper>(), comReleaser);
        }

        [TearDown]
        public void TearDown()
        {
            OmpFactory.SetInstrument(null);
            instrument.Dispose();
        }

        [Test]
        public void SingleAcquisitionTask_AcquiresSpectrumOfTheDetector()
        {
            // 10 eV per bin: the oxygen K line (525 eV) is in bin 52, bin 300 (3 keV) has background only.
            var settings = new SingleAcquisitionTaskSettings(superXDetector, 10, 1e-6, 0.2, ExposureTimeType.LiveTime, new[] { 1, 2 });
            using (var task = new SingleAcquisitionTask(settings, dataAccessorFactory, metadataConverter, instrument.Column.Optics))
            {
                task.RunAcquisition();

                using (var bins = task.Result.Data.GetDataAccess<uint>())
                {
                    Assert.That(bins[52], Is.GreaterThan(10 * (bins[300] + 1)));
                }
                Assert.AreEqual(superXDetector.Name, task.Result.Metadata.BinaryResult.Detector);
                Assert.AreEqual(DetectorInsertionState.Inserted, superXDetector.InsertionState);
            }
        }

        [Test]
        public void OfflineSingleAcquisitionTask_CreatesSpectrumAndSegmentMetadata()
        {
            var settings = new SingleAcquisitionTaskSettings(superXDetector, 10, 1e-6, 0.2, ExposureTimeType.LiveTime, new[] { 1, 2 });
            using (var task = new BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum.Offline.SingleAcquisitionTask(settings))
            {
                task.RunAcquisition();

                Assert.AreEqual(superXDetector.BinCounts.Last(), task.Result.Data.BinCount);
                var segments = task.Result.Metadata.Detectors.OfType<AnalyticalDetectorQuantified>().ToList();
                Assert.AreEqual(4, segments.Count);
                Assert.AreEqual(2, segments.Count(segment => segment.Enabled));
            }
        }

        [Test]
        public void SpectrumImageTask_WithDriftCompensation_DeliversDataAndCorrectsTheScan()
        {
            var scanTaskFactory = new ScanTaskFactory(instrument.Scan);
            // Passes the factory's scan tasks through, keeping the one that scans, to read its
            // transformation afterwards.
            var recordingScanTaskFactory = Substitute.For<IScanTaskFactory>();
            IScanTask scanTask = null;
            recordingScanTaskFactory.CreateEmptyScanTask().Returns(_ => scanTask = scanTaskFactory.CreateEmptyScanTask());
            recordingScanTaskFactory.CreateRasterScanParameters(default, default, default, default, default, default).ReturnsForAnyArgs(call =>
                scanTaskFactory.CreateRasterScanParameters(call.ArgAt<int>(0), call.ArgAt<RectangleF?>(1), call.ArgAt<double>(2), call.ArgAt<int?>(3), call.ArgAt<bool>(4), call.ArgAt<IDisposableStack>(5)));
            var haadf = instrument.Detectors.StemDetectors.First(detector => detector.Name == "HAADF");
            var settings = new SpectrumImageTaskSettings(new[] { new StemDetectorSetting(haadf) }, superXDetector, 10, 1e-6, 1e-3, 3, 64,
                true, false, null, new DriftCompensationSettings(new RectangleF(0, 0, 0.5f, 0.5f)));
            var received = new List<IDataAccess>();

            using (var task = new SpectrumImageTask(settings, new DriftCompensableScanTaskFactory(instrument.Scan, recordingScanTaskFactory), instrument.Column.Optics,
                new DriftCompensatorFactory(filterFactory, new DriftCalculator(instrument.Scan)), dataAccessorFactory, comReleaser))
            {
                foreach (var dataAccessor in task.DataAccessors)
                {
                    dataAccessor.OnDataReceived += received.Add;
                }

                task.RunAcquisition();

                var spectrumImage = received.OfType<ICompressedSpectrumImageAccess>().Single().CompressedSpectrumImage;
                Assert.AreEqual(64, spectrumImage.Width);
                Assert.That(Enumerable.Range(0, 64).Sum(x => spectrumImage.GetCount(x, 32, 52)), Is.GreaterThan(0));
                Assert.AreEqual(1, received.OfType<IStemImageAccess>().Count());
                // Three frames of each of the four segments' event streams, then one empty chunk each.
                Assert.AreEqual(16, received.OfType<IEdsStreamAccess>().Count());
                Assert.That(scanTask.GetScanTransformation().A13, Is.GreaterThan(0));
            }
        }

        [Test]
        public void SpectrumAcquisitionTask_AcquiresEelsSpectraWithMetadata()
        {
            var eelsDetector = instrument.Detectors.EelsDetectors.Single();
            var systemState = Substitute.For<ISystemState>();
            systemState.GetSystemState().Returns(_ => new MetadataClass());
            var settings = new SpectrumAcquisitionTaskSettings(eelsDetector, new[] { new ExposureSettings(0.1, 2, 0), new ExposureSettings(0.5, 1, 100) });

            using (var task = new SpectrumAcquisitionTask(settings, dataAccessorFactory, new MetadataCollector(metadataConverter, systemState), instrument.Column.Optics))
            {
                task.RunAcquisition();

                Assert.AreEqual(2, task.Results.Count);
                Assert.AreEqual(EelsEncoding.UnsignedInteger, task.Results[1].Data.Encoding);
                Assert.AreEqual(2048 * 4, new SpectrumReader().GetBytes(task.Results[1].Data).Length);
                Assert.AreEqual("1", task.Results[1].Metadata.GetCustomProperty("Detectors[EELS].SpectrumIndex")?.Value);
                Assert.AreEqual("80", task.Results[1].Metadata.GetCustomProperty("Detectors[EELS].SpectrumOffsetEnergy")?.Value);
            }
        }
    }
}
