using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Serialization;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Acquisition;
using BrimeTor.Servers.Implementation.Analysis.Storage;
using BrimeTor.Servers.Implementation.AutoFunctions;
using BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData;
using BrimeTor.Servers.Implementation.AutoFunctions.Tasks;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.Implementation.Files;
using BrimeTor.Servers.Implementation.Files.Emd;
using BrimeTor.Servers.Implementation.Imaging;
using BrimeTor.Servers.Implementation.Imaging.Offline;
using BrimeTor.Servers.Implementation.Logging;
using BrimeTor.Servers.Implementation.Metadata;
using BrimeTor.Servers.Implementation.Offline;
using BrimeTor.Servers.Implementation.Optics;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Offline;
using NSubstitute;
using NUnit.Framework;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.CalibrationsAccess.Offline;
using Rendario.Applications.Common.Omp.Base;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Offline;
using Rendario.Applications.Common.Tasks;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging.gen;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.Implementation.Tests.Jobs
{
    /// <summary>
    /// The server's jobs on the offline instrument and the offline UPC microscope, with the objects
    /// built the way the server's DependencyTreeBuilder builds them.
    /// </summary>
    [TestFixture]
    public class OfflineServerJobsTests
    {
        private IInstrument instrument;
        private IUpcMicroscope upc;
        private IOfflineProvider offlineProvider;
        private IConfigurationService configurationService;
        private IScanningDetectorProvider scanningDetectorProvider;
        private ICameraProvider cameraProvider;
        private IMetadataInjector metadataInjector;
        private IColumnModeController columnModeController;

        [SetUp]
        public void SetUp()
        {
            // As the server's offline initialization does.
            instrument = OfflineInstrumentFactory.CreateOfflineInstrument("BrimeTorOfflineOmp.config");
            OmpFactory.SetInstrument(instrument);
            CalibrationService.SetCalibrationService(new OfflineCalibrations());
            upc = OfflineUpcFactory.CreateOfflineUpc();

            offlineProvider = Substitute.For<IOfflineProvider>();
            offlineProvider.InOfflineMode.Returns(true);
            configurationService = Substitute.For<IConfigurationService>();
            configurationService.DiagnosticDataImageFormat.Returns("tiff");

            var detectorNameConverter = new DetectorNameConverter();
            cameraProvider = new CameraProvider(instrument.Detectors, detectorNameConverter);
            scanningDetectorProvider = new ScanningDetectorProvider(instrument.Detectors);
            metadataInjector = new MetadataInjector(upc.GetInterface<IDeflectors>(), instrument.Column.Source, instrument.Column.Stage, detectorNameConverter);
            columnModeController = new ColumnModeController(instrument.Column, instrument.Configuration);
        }

        [TearDown]
        public void TearDown()
        {
            OmpFactory.SetInstrument(null);
            instrument.Dispose();
        }

        [Test]
        public void StoreSpectrumImage_WritesEmdFile_ThatSplitsForDownload()
        {
            var directory = Path.Combine(Path.GetTempPath(), "EmdFiles-" + Guid.NewGuid());
            configurationService.EmdFilesDirectoryPath.Returns(directory);
            var fileSystem = new FileSystem();
            var emdFileCache = new EmdFileCache(configurationService, fileSystem);
            var metadataConverter = new MetadataConverter(Substitute.For<IMetadataConverterHelper>(), new ComReleaser());
            var storageFactory = new SpectrumImageStorageFactory(emdFileCache,
                new EmdFileFactory(new SpectrumReader(), new ScanningSegmentIndexConverter()),
                new DataBufferFactory(metadataInjector, metadataConverter, new ScanningSegmentNameConverter()));
            var stemImageAccessor = Substitute.For<IDataAccessor>();
            var edsStreamAccessor = Substitute.For<IEdsStreamAccessor>();
            edsStreamAccessor.EdsStreamType.Returns(EdsStreamType.Summed);
            edsStreamAccessor.BinCount.Returns(64);
            var descriptor = new RawImageDescriptorClass { Width = 8, Height = 8, Channels = 1 };
            descriptor.set_Bits(0, 16);
            descriptor.set_Encoding(0, RawImageEncoding.REI_UNSIGNED);
            var metadata = new MetadataClass { BinaryResult = new BinaryResult { Detector = new MetadataValue<string>("HAADF") } };
            // Two events, then the gate pulse that ends the frame.
            var events = new byte[] { 10, 0, 20, 0, 0xFF, 0xFF };

            string path;
            try
            {
                using (var rawImage = new RawImageClass(descriptor))
                using (var storage = (SpectrumImageStorage)storageFactory.CreateSpectrumImageStorage(
                    new IDataAccessor[] { stemImageAccessor, edsStreamAccessor }, new SpectrumImageStorageSettings(new System.Drawing.Rectangle(0, 0, 8, 8), 1)))
                {
                    stemImageAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(new StemImageAccess(rawImage, metadata, null));
                    edsStreamAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(new EdsStreamAccess(events, EdsStreamType.Summed, new MetadataClass()));
                    path = emdFileCache.GetFilePath(storage.FinalizeStorage());
                }

                var fileSplitter = new FileSplitter(fileSystem);
                var parts = Enumerable.Range(0, fileSplitter.GetNumberOfParts(path, 1000)).Select(i => fileSplitter.GetFilePart(path, 1000, i));
                var bytes = File.ReadAllBytes(path);
                CollectionAssert.AreEqual(bytes, parts.SelectMany(part => part));
                // An EMD file is an HDF5 file.
                CollectionAssert.AreEqual(new byte[] { 0x89, (byte)'H', (byte)'D', (byte)'F' }, bytes.Take(4));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        [Test]
        public void AcquireStemImage_InjectsMetadata()
        {
            var stemAcquisitionFactory = new StemAcquisitionFactory(scanningDetectorProvider, new AcquireImageTaskFactory(null, null),
                new PixelatingScanFactory(offlineProvider, cameraProvider), instrument.Scan);
            var stemSettingsConverter = new StemSettingsConverter(scanningDetectorProvider, new ScanningSegmentNameConverter(), instrument.Scan);
            var adornedImageFactory = new AdornedImageFactory(offlineProvider, new MetadataFactory(metadataInjector), new AdornedImageOverrider(),
                new PerformanceLogger(configurationService));

            var stemSettings = stemSettingsConverter.ConvertStemSettings(new StemAcquisitionSettings(1e-6, new List<string> { "HAADF" }, null, null, 512, false));
            var task = stemAcquisitionFactory.CreateStemImagesTask(stemSettings);
            task.Execute();
            var microscopeImage = (Rendario.Imaging.AdornedImage)task.ImageDictionary["HAADF"];
            var image = adornedImageFactory.CreateAdornedImage(microscopeImage);

            Assert.AreEqual(512, image.Width);
            Assert.AreEqual(512 * 512 * 2, image.Data.Length);
            Assert.IsNotNull(image.Metadata);
            // The factory completes the acquired image's own metadata before serializing it.
            Assert.AreEqual("BrimeTor TEM", microscopeImage.Metadata.Core.ApplicationSoftware);
            Assert.AreEqual(instrument.Column.Stage.SpecimenHolderLoading.SelectedSpecimenHolder.Type.ToString(), microscopeImage.Metadata.StageSettings.HolderType);
            microscopeImage.Dispose();
        }

        [Test]
        public void SetOpticalMode_SwitchesColumnToStemDiffraction()
        {
            columnModeController.SetOpticalMode(ColumnOperatingMode.Stem);

            Assert.AreEqual(ColumnOperatingMode.Stem, instrument.Column.Mode.ColumnOperatingMode);
            Assert.AreEqual(ProjectorMode.Diffraction, instrument.Column.Mode.ProjectorMode);
        }

        [Test]
        public void OfflineStemAutoFocus_RefusesTemMode_AndRunsInStemMode()
        {
            var stemAcquisitionFactory = new StemAcquisitionFactory(scanningDetectorProvider, new AcquireImageTaskFactory(null, null),
                new PixelatingScanFactory(offlineProvider, cameraProvider), instrument.Scan);
            var diagnosticDataSettingsFactory = new DiagnosticDataSettingsFactory(configurationService);
            var autoFunctionsTaskFactory = new AutoFunctionsTaskFactory(
                new TemAcquisitionFactory(new CameraSettingsFactory(instrument.Acquisition, cameraProvider, new CameraSizeModeProvider()), new AcquireImageTaskFactory(null, null)),
                stemAcquisitionFactory, diagnosticDataSettingsFactory);
            var autoFunctionsFactory = new AutoFunctionsFactory(instrument.Column, instrument.Configuration, upc.GetInterface<ICorrectAberrations>(),
                offlineProvider, autoFunctionsTaskFactory, cameraProvider, scanningDetectorProvider,
                upc.GetInterface<IImageCorrectorTuning>(), upc.GetInterface<IProbeCorrectorTuning>(),
                upc.GetInterface<BrimeTor.Upc.Interface.IBeamCentering>(), upc.GetInterface<BrimeTor.Upc.Interface.IApertureCentering>());
            var settings = new RunStemAutoFocusSettings { ScanningDetector = "HAADF" };

            var exception = Assert.Throws<ApplicationServerException>(() => autoFunctionsFactory.CreateStemAutoFocus().Run(settings));
            StringAssert.Contains("System is not in STEM mode or projection is not Diffraction mode", exception.Message);

            columnModeController.SetOpticalMode(ColumnOperatingMode.Stem);
            var results = autoFunctionsFactory.CreateStemAutoFocus().Run(settings);

            Assert.IsNotNull(results);
        }
    }
}
