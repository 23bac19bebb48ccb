/*
 * Unit tests for AutoFunctionsImplementation that check which collaborators each auto-function
 * entry point calls and which inputs it rejects. Every collaborator comes from one NSubstitute
 * server context created fresh in SetUp. Each test either makes a single call and then verifies an
 * exact call count on a dependency, or expects an ApplicationServerException with an exact
 * message. The tests rely on the implementation asking the context's GetDependency for the same
 * dependency types the tests configure and verify.
 */
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers._TemMicroscope;
using BrimeTor.Servers.Implementation.AutoFunctions;
using BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutostarUtilities;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation
{
    [TestFixture]
    public class AutoFunctionsImplementationTests
    {
        /// <summary>
        /// A new instance is created for each test in SetUp, so every Received(1) check counts only
        /// the calls made by that test.
        /// </summary>
        private AutoFunctionsImplementation _autoFunctionsImplementation;

        /// <summary>
        /// Expected text for the three Flucam tests, compared exactly, so any wording change breaks
        /// them.
        /// </summary>
        private readonly string _flucamError = "Flucam camera is not supported for this auto function.";

        private IApplicationServerContext _serverContext;

        [SetUp]
        public void SetUp()
        {
            // NSubstitute returns the same auto-created substitute for repeated GetDependency<T>()
            // calls with the same T, so a test can configure a dependency here and verify that
            // same object later.
            _serverContext = Substitute.For<IApplicationServerContext>();
            // ReturnsForAnyArgs ignores the argument, so every AutostarFunction reports as
            // supported unless a test overrides one value later.
            _serverContext.GetDependency<IAutoStarSupportChecker>()
                .IsFunctionSupported(default(AutostarFunction)).ReturnsForAnyArgs(true);

            _autoFunctionsImplementation = new AutoFunctionsImplementation
            {
                ServerContext = _serverContext
            };
        }

        /// <summary>
        /// One call with default settings must clean diagnostic data exactly once; zero or two
        /// calls fail Received(1).
        /// </summary>
        [Test]
        public void RunBeamTiltAutoFocus_CleansDiagnosticData()
        {
            _autoFunctionsImplementation.RunBeamTiltAutoFocus(new RunBeamTiltAutoFocusSettings());

            _serverContext.GetDependency<IDiagnosticDataCleaner>().Received(1).CleanDiagnosticData();
        }

        /// <summary>
        /// Same single-cleanup expectation for the STEM focus path.
        /// </summary>
        [Test]
        public void RunStemAutoFocus_CleansDiagnosticData()
        {
            _autoFunctionsImplementation.RunStemAutoFocus(new RunStemAutoFocusSettings());

            _serverContext.GetDependency<IDiagnosticDataCleaner>().Received(1).CleanDiagnosticData();
        }

        [Test]
        public void RunObjectiveAutoStigmator_CleansDiagnosticData()
        {
            _autoFunctionsImplementation.RunObjectiveAutoStigmator(new RunObjectiveAutoStigmatorSettings());

            _serverContext.GetDependency<IDiagnosticDataCleaner>().Received(1).CleanDiagnosticData();
        }

        [Test]
        public void RunAutoComaCorrection_CleansDiagnosticData()
        {
            _autoFunctionsImplementation.RunAutoComaCorrection(new RunAutoComaCorrectionSettings());

            _serverContext.GetDependency<IDiagnosticDataCleaner>().Received(1).CleanDiagnosticData();
        }

        /// <summary>
        /// A settings object whose CameraDetector is "Flucam" must make the call throw
        /// ApplicationServerException with the shared message.
        /// </summary>
        [Test]
        public void RunBeamTiltAutoFocus_WhenCameraIsFlucam_Throws()
        {
            var error = Assert.Throws<ApplicationServerException>(() =>
                _autoFunctionsImplementation.RunBeamTiltAutoFocus(
                    new RunBeamTiltAutoFocusSettings { CameraDetector = "Flucam" }));
            Assert.AreEqual(error?.Message, _flucamError);
        }

        [Test]
        public void RunObjectiveAutoStigmator_WhenCameraIsFlucam_Throws()
        {
            var error = Assert.Throws<ApplicationServerException>(() =>
                _autoFunctionsImplementation.RunObjectiveAutoStigmator(
                    new RunObjectiveAutoStigmatorSettings { CameraDetector = "Flucam" }));
            Assert.AreEqual(error?.Message, _flucamError);
        }

        [Test]
        public void RunAutoComaCorrection_WhenCameraIsFlucam_Throws()
        {
            var error = Assert.Throws<ApplicationServerException>(() =>
                _autoFunctionsImplementation.RunAutoComaCorrection(
                    new RunAutoComaCorrectionSettings { CameraDetector = "Flucam" }));
            Assert.AreEqual(error?.Message, _flucamError);
        }

        /// <summary>
        /// Returns(false) for AutoStigmate is set after SetUp's any-args true, and NSubstitute uses
        /// the most recent matching setup, so only this function reports unsupported. The message
        /// is expected to name the function.
        /// </summary>
        [Test]
        public void RunObjectiveAutoStigmator_WhenFunctionIsNotSupported_Throws()
        {
            _serverContext.GetDependency<IAutoStarSupportChecker>()
                .IsFunctionSupported(AutostarFunction.AutoStigmate).Returns(false);

            var error = Assert.Throws<ApplicationServerException>(() =>
                _autoFunctionsImplementation.RunObjectiveAutoStigmator(new RunObjectiveAutoStigmatorSettings()));
            Assert.AreEqual(error?.Message, "AutoStigmate function is not supported.");
        }

        /// <summary>
        /// Same override pattern for AutoComa, with its own expected message.
        /// </summary>
        [Test]
        public void RunAutoComaCorrection_WhenFunctionIsNotSupported_Throws()
        {
            _serverContext.GetDependency<IAutoStarSupportChecker>()
                .IsFunctionSupported(AutostarFunction.AutoComa).Returns(false);

            var error = Assert.Throws<ApplicationServerException>(() =>
                _autoFunctionsImplementation.RunAutoComaCorrection(new RunAutoComaCorrectionSettings()));
            Assert.AreEqual(error?.Message, "AutoComa function is not supported.");
        }

        /// <summary>
        /// Takes no settings; the test only requires exactly one JointPrototype license check
        /// during the call.
        /// </summary>
        [Test]
        public void RunImageCorrectorAutoTuning_ChecksJointPrototypeLicense()
        {
            _autoFunctionsImplementation.RunImageCorrectorAutoTuning();

            _serverContext
                .GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        [Test]
        public void RunProbeCorrectorAutoTuning_ChecksJointPrototypeLicense()
        {
            _autoFunctionsImplementation.RunProbeCorrectorAutoTuning();

            _serverContext
                .GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        [Test]
        public void RunBeamCentering_ChecksJointPrototypeLicense()
        {
            _autoFunctionsImplementation.RunBeamCentering(new RunBeamCenteringSettings());

            _serverContext
                .GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// CreateBeamCentering() on the factory substitute yields the same auto-substitute each
        /// time, so this verifies that the object the implementation created ran once with the very
        /// settings instance passed in.
        /// </summary>
        [Test]
        public void RunBeamCentering_CreatesAndRunsAutoFunction()
        {
            var settings = new RunBeamCenteringSettings();
            _autoFunctionsImplementation.RunBeamCentering(settings);

            _serverContext
                .GetDependency<IAutoFunctionsFactory>()
                .CreateBeamCentering()
                .Received(1)
                .Run(settings);
        }

        [Test]
        public void RunApertureCentering_CreatesAndRunsAutoFunction()
        {
            // ApertureMechanismType is set to "C2" here, while the license test below uses default
            // settings.
            var settings = new RunApertureCenteringSettings { ApertureMechanismType = "C2" };
            _autoFunctionsImplementation.RunApertureCentering(settings);

            _serverContext
                .GetDependency<IAutoFunctionsFactory>()
                .CreateApertureCentering()
                .Received(1)
                .Run(settings);
        }

        /// <summary>
        /// Uses default settings, so the license check is expected even when no aperture mechanism
        /// is specified.
        /// </summary>
        [Test]
        public void RunApertureCentering_ChecksJointPrototypeLicense()
        {
            _autoFunctionsImplementation.RunApertureCentering(new RunApertureCenteringSettings());

            _serverContext
                .GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }
    }
}
