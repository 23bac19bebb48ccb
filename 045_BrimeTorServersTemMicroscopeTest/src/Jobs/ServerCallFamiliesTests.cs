using System.Collections.Generic;
using System.Linq;
using BrimeTor.Clients;
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.ServiceGraph;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Engines.Services;
using BrimeTor.Servers.TemMicroscope.Engines.Services.DataServices;
using BrimeTor.TemCommon.Tools;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Jobs
{
    /// <summary>
    /// Behind the licence check (the licensing service reports a valid licence, as 045's fixtures do):
    /// a 036 client on loopback TCP performs a call of each family through the server's generated
    /// dispatch, on the offline instrument and the offline UPC.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ServerCallFamiliesTests
    {
        /// <summary>
        /// One server and one client serve the whole fixture. Tests restore any mode they change,
        /// so later tests start from Tem.
        /// </summary>
        private ServiceGraph serviceGraph;
        private TemMicroscopeServer server;
        private TemMicroscopeClient client;

        [OneTimeSetUp]
        public void StartServerAndConnect()
        {
            // Only the configuration and microscope services are real. Licensing, client sessions
            // and the tracker are substitutes injected straight into the server.
            serviceGraph = new ServiceGraph();
            serviceGraph.Attach<IConfigurationService>(new ConfigurationService(), false);
            serviceGraph.Attach<IMicroscopeService>(new MicroscopeService(), false);

            var licensingService = Substitute.For<ILicensingService>();
            // A valid primary licence and one valid licence in the list let every call pass the
            // licence check.
            licensingService.IsPrimaryLicenseValid.Returns(true);
            licensingService.Licenses.Returns(new[] { new License(true, LicenseType.InternalD, null, LicenseInvalidityReason.None) });

            int port = ServerHostServiceGraphTests.FreeLoopbackPort();
            server = new TemMicroscopeServer(new TransportEndpointDefinition("127.0.0.1", port));
            server.InjectServices(licensingService, serviceGraph.Connect<IMicroscopeService>(), Substitute.For<IClientSessionService>(),
                Substitute.For<IDataServicesTrackerService>(), serviceGraph.Connect<IConfigurationService>());
            server.Start();

            client = new TemMicroscopeClient();
            client.Connect("127.0.0.1", port);
        }

        [OneTimeTearDown]
        public void DisconnectAndStopServer()
        {
            // The null-conditional calls let teardown finish even if setup failed part way.
            client?.Disconnect();
            server?.Stop();
            serviceGraph?.StopAllServices();
        }

        [Test, Timeout(30000)]
        public void Optics_ColumnModeAndBeamShift_AreSetAndReadBack()
        {
            client.Optics.OpticalMode = "Stem";
            Assert.AreEqual("Stem", client.Optics.OpticalMode);
            client.Optics.OpticalMode = "Tem";
            Assert.AreEqual("Tem", client.Optics.OpticalMode);

            client.Optics.Deflectors.BeamShift = new Point(1e-7, -2e-7);
            var beamShift = client.Optics.Deflectors.BeamShift;
            // The 1e-12 tolerance is five orders below the 1e-7 shift, so a wrong value cannot
            // pass as rounding.
            Assert.AreEqual(1e-7, beamShift.X.Value, 1e-12);
            Assert.AreEqual(-2e-7, beamShift.Y.Value, 1e-12);
        }

        [Test, Timeout(30000)]
        public void Detectors_AreListed()
        {
            CollectionAssert.Contains(client.Detectors.ScanningDetectors, "HAADF");
            CollectionAssert.IsNotEmpty(client.Detectors.CameraDetectors);
        }

        [Test, Timeout(60000)]
        public void Acquisition_CameraAndStemImages_AreAcquired()
        {
            var camera = client.Detectors.CameraDetectors.First();
            var cameraImage = client.Acquisition.AcquireCameraImage(camera, 512, 0.1);
            Assert.AreEqual(512, cameraImage.Width);

            // STEM acquisitions need Stem mode. The finally block returns to Tem even if an
            // assertion fails.
            client.Optics.OpticalMode = "Stem";
            try
            {
                var stemImage = client.Acquisition.AcquireStemImage("HAADF", 512, 1e-6);
                Assert.AreEqual(512, stemImage.Width);
                // A 256 by 128 region inside the 512 frame yields an image of the region's size,
                // not the frame's.
                var region = new Region("Pixels", new Rectangle(128, 64, 256, 128));
                var regionImage = client.Acquisition.AcquireStemImagesAdvanced(new StemAcquisitionSettings(1e-6, new List<string> { "HAADF" }, null, region, 512, false)).Single();
                Assert.AreEqual((256, 128), (regionImage.Width, regionImage.Height));
            }
            finally
            {
                client.Optics.OpticalMode = "Tem";
            }
        }

        [Test, Timeout(30000)]
        public void Specimen_StageMove_IsReadBack()
        {
            client.Specimen.Stage.AbsoluteMove(new StagePosition(x: 10e-6, y: -5e-6));
            var position = client.Specimen.Stage.Position;
            Assert.AreEqual(10e-6, position.X.Value, 1e-12);
            Assert.AreEqual(-5e-6, position.Y.Value, 1e-12);
        }

        [Test, Timeout(30000)]
        public void AutoFunctions_OfflineStemAutoFocus_RefusesOutsideStemDiffractionAndRunsInIt()
        {
            var settings = new RunStemAutoFocusSettings("HAADF", 512, 1e-6, null, null, null);
            // The first run is outside STEM diffraction and must fail. The modes are then set and
            // reverted in reverse order.
            var exception = Assert.Throws<ApplicationServerException>(() => client.AutoFunctions.RunStemAutoFocus(settings));
            StringAssert.Contains("System is not in STEM mode or projection is not Diffraction mode", exception.Message);

            client.Optics.OpticalMode = "Stem";
            client.Optics.ProjectorMode = "Diffraction";
            try
            {
                var results = client.AutoFunctions.RunStemAutoFocus(settings);
                // The offline focus task measures no astigmatism and no defocus.
                Assert.AreEqual((0.0, 0.0), (results.Astigmatism, results.Defocus));
            }
            finally
            {
                client.Optics.ProjectorMode = "Imaging";
                client.Optics.OpticalMode = "Tem";
            }
        }

        [Test, Timeout(30000)]
        public void AutoFunctions_CorrectorAutoTunings_ReachTheOfflineCorrectors()
        {
            Assert.AreEqual("Good", client.AutoFunctions.RunImageCorrectorAutoTuning().Quality);
            // An unsupported phase sign is refused, and the server's own text arrives as
            // OriginalErrorDescription.
            var exception = Assert.Throws<ApplicationServerException>(() => client.AutoFunctions.RunImageCorrectorAutoTuning(new RunImageCorrectorSettings(null, "Sideways")));
            Assert.AreEqual("Phase sign 'Sideways' is not supported.", exception.OriginalErrorDescription);
            Assert.AreEqual("Good", client.AutoFunctions.RunProbeCorrectorAutoTuning().Quality);
            Assert.AreEqual("Good", client.AutoFunctions.RunProbeCorrectorAutoTuning(new RunProbeCorrectorSettings(1e-2, null)).Quality);
        }

        [Test, Timeout(30000)]
        public void Optics_C2Apertures_AreListedInsertedAndRetracted()
        {
            var c2 = client.Optics.ApertureMechanisms.C2;
            CollectionAssert.AreEqual(new[] { "Circular", "Circular", "Circular" }, c2.Apertures.Select(aperture => aperture.Type));
            Assert.AreEqual("Retracted", c2.InsertionState);
            c2.Insert();
            Assert.AreEqual("Inserted", c2.InsertionState);
            // After Insert, the selected aperture is the first one listed.
            Assert.AreEqual(c2.Apertures[0].Name, c2.Aperture.Name);
            c2.Retract();
            Assert.AreEqual("Retracted", c2.InsertionState);
        }

        [Test, Timeout(30000)]
        public void Vacuum_ColumnValves_Open()
        {
            client.Vacuum.ColumnValves.Open();
            Assert.AreEqual("Opened", client.Vacuum.ColumnValves.State);
            // The valves are closed again so their state does not carry into other tests.
            client.Vacuum.ColumnValves.Close();
        }

        [Test, Timeout(30000)]
        public void Service_SystemNameAndServerVersion_AreRead()
        {
            Assert.AreEqual("Offline", client.Service.System.Name);
            Assert.AreEqual(EnvironmentHelper.ApplicationVersion, client.Service.BrimeTor.Server.Version);
            Assert.True(client.Service.BrimeTor.Server.IsOffline);
        }

        [Test, Timeout(60000)]
        public void Offline_SetImage_IsWhatTheCameraReturns()
        {
            var camera = client.Detectors.CameraDetectors.First();
            var image = client.Acquisition.AcquireCameraImage(camera, 512, 0.1);
            // The set image replaces what the camera returns until ResetImage. The finally block
            // always calls it.
            client.Service.Offline.SetImage(image);
            try
            {
                var overridden = client.Acquisition.AcquireCameraImage(camera, 512, 0.1);
                CollectionAssert.AreEqual(image.Data, overridden.Data);
            }
            finally
            {
                client.Service.Offline.ResetImage();
            }
        }

        /// <summary>
        /// Offline, a single spectrum is acquired; a spectrum image, which the 036 client has no proxy
        /// of (it is called through its call engine), is refused by 044's task factory.
        /// </summary>
        [Test, Timeout(60000)]
        public void Analysis_EdsSpectrumAcquiredAndSpectrumImageRefusedOffline()
        {
            var edsDetector = client.Detectors.EdsDetectors.First();
            var spectrum = client.Analysis.AcquireEdsSpectrum(new EdsAcquisitionSettings(edsDetector, 10, 1e-6, 0.1, "LiveTime", null));
            Assert.True(spectrum.HasEncoding() && spectrum.HasMetadata());

            var spectrumImageSettings = new EdsSpectrumImageSettings(edsDetector, 10, 1e-6, 1e-6, 1, 512, null, new List<string> { "HAADF" }, null, null, null, null, null);
            var exception = Assert.Throws<ApplicationServerException>(() => Call("TemMicroscope.Analysis.Eds", "AcquireSpectrumImage",
                (new DataTypeDefinition(DataType.StructurePrimaryId, "EdsSpectrumImageSettings"), spectrumImageSettings)));
            Assert.AreEqual("EDS spectrum image is not available in offline mode.", exception.OriginalErrorDescription);
        }

        /// <summary>
        /// Builds a raw call request. Parameters are added in the order given, each with its
        /// declared data type.
        /// </summary>
        private object Call(string objectId, string methodName, params (DataTypeDefinition Type, object Value)[] parameters)
        {
            var callParameters = new CallParameters();
            foreach (var parameter in parameters)
            {
                callParameters.AddParameter(parameter.Type, parameter.Value);
            }

            var request = new CallRequest { ObjectId = objectId, MethodName = methodName, Parameters = callParameters };
            // Result blocks until the server answers. A server error surfaces here as
            // ApplicationServerException.
            return client.PerformCall(request).Result.Value;
        }

        [Test, Timeout(30000)]
        public void BadArgument_GetsTheServersError()
        {
            // The unknown detector name must appear in the server's error message.
            var exception = Assert.Throws<ApplicationServerException>(() => client.Acquisition.AcquireStemImage("NoSuchDetector", 512, 1e-6));
            StringAssert.Contains("NoSuchDetector", exception.Message);
        }
    }
}
