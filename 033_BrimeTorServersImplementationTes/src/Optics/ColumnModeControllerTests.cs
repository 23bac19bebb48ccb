/*
 * Unit tests for ColumnModeController check two things: that the mode setters reject forbidden
 * combinations with an exception, and that they otherwise write the requested mode onto the
 * column. SetUp builds the controller around an NSubstitute column and configuration. The column's
 * Mode returns one shared ColumnMode instance, so a test arranges its preconditions by mutating
 * that object and later reads the controller's changes back from it. Lorentz and STEM availability
 * come from the configuration substitute, while XL availability comes from the column itself.
 */
using BrimeTor.Servers.Implementation.Optics;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Optics
{
    [TestFixture]
    public class ColumnModeControllerTests
    {
        private IColumn ompColumn;
        private IConfiguration ompConfiguration;
        private ColumnModeController columnModeController;

        [SetUp]
        public void SetUp()
        {
            ompColumn = Substitute.For<IColumn>();
            // Returns hands back this same ColumnMode instance on every read of Mode, so writes
            // made by the controller and by a test's arrange step are both visible later. SetUp
            // runs before each test, so every test starts from a fresh ColumnMode.
            ompColumn.Mode.Returns(new ColumnMode());

            // Unstubbed bool members of a substitute return false, so tests that need Lorentz or
            // STEM allowed must set the flag explicitly.
            ompConfiguration = Substitute.For<IConfiguration>();

            columnModeController = new ColumnModeController(ompColumn, ompConfiguration);
        }

        [Test]
        public void SetObjectiveLensMode_WhenObjectiveLensModeIsLorentzAndLorentzModeIsNotAvailable_Throws()
        {
            ompConfiguration.IsLorentzModeAvailable.Returns(false);
            // The third argument is only the message NUnit reports if the assertion fails, so the
            // test checks the exception type and not its text.
            Assert.Throws<Orc.Interfaces.CSharp.Exceptions.ApplicationServerException>(
                () => columnModeController.SetObjectiveLensMode(ObjectiveLensMode.Lorentz),
                "Lorentz mode is not available.");
        }

        [Test]
        public void
            SetObjectiveLensMode_WhenObjectiveLensModeIsLorentzAndColumnOperatingModeIsSTEM_Throws()
        {
            ompConfiguration.IsLorentzModeAvailable.Returns(true);
            // Lorentz is allowed here, so the rejection must come from the STEM operating mode
            // already stored on the column.
            ompColumn.Mode.ColumnOperatingMode = ColumnOperatingMode.Stem;
            Assert.Throws<Orc.Interfaces.CSharp.Exceptions.ApplicationServerException>(
                () => columnModeController.SetObjectiveLensMode(ObjectiveLensMode.Lorentz),
                "Lorentz STEM mode is not supported.");
        }

        [Test]
        public void SetObjectiveLensMode_WhenObjectiveLensModeIsLorentzAndProbeModeIsNanoProbe_Throws()
        {
            ompConfiguration.IsLorentzModeAvailable.Returns(true);
            // Only the probe mode differs from a fresh ColumnMode, which keeps the nano-probe rule
            // separate from the STEM rule tested above.
            ompColumn.Mode.ProbeMode = ProbeMode.Nano;
            Assert.Throws<Orc.Interfaces.CSharp.Exceptions.ApplicationServerException>(
                () => columnModeController.SetObjectiveLensMode(ObjectiveLensMode.Lorentz),
                "NanoProbe in Lorentz mode is not supported.");
        }

        [TestCase(ObjectiveLensMode.LowMagnification)]
        [TestCase(ObjectiveLensMode.HighContrast)]
        [TestCase(ObjectiveLensMode.Lorentz)]
        public void SetObjectiveLensMode_SetsObjectiveLensMode(ObjectiveLensMode mode)
        {
            // Lorentz availability is turned on so that the Lorentz case reaches the assignment;
            // the other two lens modes are expected to be stored the same way.
            ompConfiguration.IsLorentzModeAvailable.Returns(true);
            columnModeController.SetObjectiveLensMode(mode);
            Assert.AreEqual(mode, ompColumn.Mode.ObjectiveLensMode);
        }

        /// <summary>
        /// The two-argument overload is expected to store the given projector mode, and each case
        /// pairs a lens mode with the projector mode read back afterward.
        /// </summary>
        [TestCase(ObjectiveLensMode.LowMagnification, ProjectorMode.Diffraction)]
        [TestCase(ObjectiveLensMode.HighContrast, ProjectorMode.Diffraction)]
        [TestCase(ObjectiveLensMode.Lorentz, ProjectorMode.Imaging)]
        public void SetObjectiveLensMode_SetsProjectorMode(ObjectiveLensMode lensMode, ProjectorMode projectorMode)
        {
            ompConfiguration.IsLorentzModeAvailable.Returns(true);
            columnModeController.SetObjectiveLensMode(lensMode, projectorMode);
            Assert.AreEqual(projectorMode, ompColumn.Mode.ProjectorMode);
        }

        [Test]
        public void SetOpticalMode_WhenStemModeIsNotAvailable_Throws()
        {
            ompConfiguration.StemAvailable.Returns(false);
            Assert.Throws<Orc.Interfaces.CSharp.Exceptions.ApplicationServerException>(
                () => columnModeController.SetOpticalMode(ColumnOperatingMode.Stem),
                "STEM mode is not available on current system.");
        }

        [Test]
        public void
            SetOpticalMode_WhenObjectiveLensModeIsLorentzAndColumnOperatingModeIsSTEM_Throws()
        {
            ompConfiguration.StemAvailable.Returns(true);
            // The STEM/Lorentz conflict is checked from the other direction here: the lens mode is
            // already Lorentz, and it is the operating mode that is requested.
            ompColumn.Mode.ObjectiveLensMode = ObjectiveLensMode.Lorentz;
            Assert.Throws<Orc.Interfaces.CSharp.Exceptions.ApplicationServerException>(
                () => columnModeController.SetOpticalMode(ColumnOperatingMode.Stem),
                "Lorentz STEM mode is not supported.");
        }

        /// <summary>
        /// Switching to STEM is expected to also set Diffraction projector mode and nano probe,
        /// while TEM is expected to set Imaging and leave the probe mode null, as it is on a fresh
        /// ColumnMode.
        /// </summary>
        [TestCase(ColumnOperatingMode.Stem, ProjectorMode.Diffraction, ProbeMode.Nano)]
        [TestCase(ColumnOperatingMode.Tem, ProjectorMode.Imaging, null)]
        public void SetOpticalMode_SetsColumnOperatingMode(
            ColumnOperatingMode mode,
            ProjectorMode projectorMode,
            ProbeMode? probeMode)
        {
            ompConfiguration.StemAvailable.Returns(true);
            columnModeController.SetOpticalMode(mode);
            Assert.AreEqual(mode, ompColumn.Mode.ColumnOperatingMode);
            Assert.AreEqual(projectorMode, ompColumn.Mode.ProjectorMode);
            Assert.AreEqual(probeMode, ompColumn.Mode.ProbeMode);
        }

        [Test]
        public void SetProbeMode_WhenProbeModeIsNanoProbeAndObjectiveLensModeIsLorentz_Throws()
        {
            // No configuration flag is stubbed here, so the nano-probe/Lorentz rule is expected to
            // apply whatever the configuration reports.
            ompColumn.Mode.ObjectiveLensMode = ObjectiveLensMode.Lorentz;
            Assert.Throws<Orc.Interfaces.CSharp.Exceptions.ApplicationServerException>(
                () => columnModeController.SetProbeMode(ProbeMode.Nano),
                "NanoProbe in Lorentz mode is not supported.");
        }

        [Test]
        public void SetProbeMode_SetsProbeMode()
        {
            columnModeController.SetProbeMode(ProbeMode.Nano);
            // Unlike the other setters, the probe mode is read back through Optics.Illumination on
            // the column substitute rather than through Mode.
            Assert.AreEqual(ProbeMode.Nano, ompColumn.Optics.Illumination.ProbeMode);
        }

        [Test]
        public void SetXlMode_WhenXlModeIsNotAvailable_Throws()
        {
            // XL availability is read from the column, not the configuration, and the expected
            // exception is NotSupportedException rather than ApplicationServerException.
            ompColumn.IsXLModeAvailable.Returns(false);
            Assert.Throws<System.NotSupportedException>(
                () => columnModeController.SetXlMode(true),
                "XL mode is not supported on this system.");
        }

        [TestCase(true)]
        [TestCase(false)]
        public void SetXlMode_SetsXlMode(bool xlModeOn)
        {
            ompColumn.IsXLModeAvailable.Returns(true);
            columnModeController.SetXlMode(xlModeOn);
            Assert.AreEqual(xlModeOn, ompColumn.Mode.XLMode);
        }

        /// <summary>
        /// Both cases use Probe illumination and vary only the sub mode, checking that the mode and
        /// sub mode are stored together.
        /// </summary>
        [TestCase(IlluminationMode.Probe, IlluminationProbeSubMode.Convergent)]
        [TestCase(IlluminationMode.Probe, IlluminationProbeSubMode.Parallel)]
        public void SetIlluminationMode_SetsIlluminationMode(IlluminationMode mode, IlluminationProbeSubMode subMode)
        {
            columnModeController.SetIlluminationMode(mode, subMode);
            Assert.AreEqual(mode, ompColumn.Mode.IlluminationMode);
            Assert.AreEqual(subMode, ompColumn.Mode.IlluminationProbeSubMode);
        }
    }
}
