using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Acquisition;
using BrimeTor.Servers.Implementation.Analysis.Storage;
using BrimeTor.Servers.Implementation.AutoFunctions;
using BrimeTor.Servers.Implementation.Files;
using BrimeTor.Servers.Implementation.Files.Emd;
using BrimeTor.Servers.Implementation.Imaging;
using BrimeTor.Servers.Implementation.Optics;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Offline;
using BrimeTor.TemCommon.DependencyInjection;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Offline;
using NSubstitute;
using NUnit.Framework;
using Rendario.Applications.Common.Omp.Base;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Offline;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging.gen;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.Implementation.Tests.Jobs
{
    /// <summary>
    /// The server's jobs on the offline instrument and the offline UPC microscope, with the objects
    /// the server's DependencyTreeBuilder builds.
    /// </summary>
    [TestFixture]
    public class OfflineServerJobsTests
    {
        private IInstrument instrument;
        private IUpcMicroscope upc;
        private string emdFilesDirectory;
        private DependencyDictionary dependencies;

        [SetUp]
        public void SetUp()
        {
            // As the server's offline initialization does.
            instrument = OfflineInstrumentFactory.CreateOfflineInstrument("BrimeTorOfflineOmp.config");
            OfflineInitializer.InitializeOfflineMode(instrument);
            upc = OfflineUpcFactory.CreateOfflineUpc();

            var microscopeService = Substitute.For<IMicroscopeService>();
            microscopeService.InOfflineMode.Returns(true);
            var configurationService = Substitute.For<IConfigurationService>();
            configurationService.DiagnosticDataImageFormat.Returns("tiff");
            emdFilesDirectory = Path.Combine(Path.GetTempPath(), "EmdFiles-" + Guid.NewGuid());
            configurationService.EmdFilesDirectoryPath.Returns(emdFilesDirectory);

            dependencies = new DependencyTreeBuilder(instrument, upc, configurationService, microscopeService, Substitute.For<ILicensingService>()).Build();
        }

        [TearDown]
        public void TearDown()
        {
            OmpFactory.SetInstrument(null);
            instrument.Dispose();
            Directory.Delete(emdFilesDirectory, true);
        }

        [Test]
        public void StoreSpectrumImage_WritesEmdFile_ThatSplitsForDownload()
        {
            var emdFileCache = dependencies.GetDependency<IEmdFileCache>();
            var storageFactory = dependencies.GetDependency<ISpectrumImageStorageFactory>();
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
            using (var rawImage = new RawImageClass(descriptor))
            using (var storage = (SpectrumImageStorage)storageFactory.CreateSpectrumImageStorage(
                new IDataAccessor[] { stemImageAccessor, edsStreamAccessor }, new SpectrumImageStorageSettings(new System.Drawing.Rectangle(0, 0, 8, 8), 1)))
            {
                stemImageAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(new StemImageAccess(rawImage, metadata, null));
                edsStreamAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(new EdsStreamAccess(events, EdsStreamType.Summed, new MetadataClass()));
                path = emdFileCache.GetFilePath(storage.FinalizeStorage());
            }

            var fileSplitter = dependencies.GetDependency<IFileSplitter>();
            var parts = Enumerable.Range(0, fileSplitter.GetNumberOfParts(path, 1000)).Select(i => fileSplitter.GetFilePart(path, 1000, i));
            var bytes = File.ReadAllBytes(path);
            CollectionAssert.AreEqual(bytes, parts.SelectMany(part => part));
            // An EMD file is an HDF5 file.
            CollectionAssert.AreEqual(new byte[] { 0x89, (byte)'H', (byte)'D', (byte)'F' }, bytes.Take(4));
        }

        [Test]
        public void AcquireStemImage_InjectsMetadata()
        {
            var stemAcquisitionFactory = dependencies.GetDependency<IStemAcquisitionFactory>();
            var stemSettingsConverter = dependencies.GetDependency<IStemSettingsConverter>();
            var adornedImageFactory = dependencies.GetDependency<IAdornedImageFactory>();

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
            dependencies.GetDependency<IColumnModeController>().SetOpticalMode(ColumnOperatingMode.Stem);

            Assert.AreEqual(ColumnOperatingMode.Stem, instrument.Column.Mode.ColumnOperatingMode);
            Assert.AreEqual(ProjectorMode.Diffraction, instrument.Column.Mode.ProjectorMode);
        }

        [Test]
        public void OfflineBeamAndC2ApertureCentering_ReportGood()
        {
            var autoFunctionsFactory = dependencies.GetDependency<IAutoFunctionsFactory>();

            Assert.AreEqual("Good", autoFunctionsFactory.CreateBeamCentering().Run(null).Quality);
            Assert.AreEqual("Good", autoFunctionsFactory.CreateApertureCentering().Run(new RunApertureCenteringSettings { ApertureMechanismType = "C2" }).Quality);
        }
    }
}
