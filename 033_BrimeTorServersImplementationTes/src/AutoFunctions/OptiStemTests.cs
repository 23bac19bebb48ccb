/*
 * Tests the precondition checks of OptiStem.Run, each expecting an ApplicationServerException with
 * an exact message. SetUp builds a column substitute in STEM mode with five enabled aperture
 * mechanisms and a configuration that reports STEM as available, so a fresh OptiStem would
 * otherwise pass every check. Each test then breaks exactly one condition: mode, STEM support, an
 * aperture state, the installed aperture list, or a cutoff given with the B2A2 method. The
 * aperture dictionary and the column's list hold the same substitutes, so a state change made
 * through either one shows in both.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Servers.Implementation.AutoFunctions;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Upc.Interface;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using NSubstitute;
using NUnit.Framework;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;

namespace BrimeTor.Servers.Implementation.Tests.AutoFunctions
{
    [TestFixture]
    public class OptiStemTests
    {
        /// <summary>
        /// Expected message when C1 or C2 is disabled and no method is given.
        /// </summary>
        private const string CondenserError = "Both C1 and C2 must be enabled.";
        private const string ApertureMissingError = "C1 or C2 aperture missing.";
        /// <summary>
        /// Expected message when any of the five apertures is disabled while Method is "B2A2".
        /// </summary>
        private const string ApertureB2A2Error = "C1, C2, C3, Objective and SA must be enabled.";

        /// <summary>
        /// Keyed by id so tests can reach a single aperture substitute; SetUp overwrites all five
        /// keys before each test, so no state carries over between tests.
        /// </summary>
        private readonly Dictionary<ApertureMechanismId, IApertureMechanism> apertureDictionary =
            new Dictionary<ApertureMechanismId, IApertureMechanism>();

        /// <summary>
        /// Expected message when any of the five apertures is absent from the column's list while
        /// Method is "B2A2".
        /// </summary>
        private readonly string apertureB2A2MissingError = "C1, C2, C3, Objective or SA apertures missing.";
        private IColumn column;
        private IConfiguration configuration;
        private OptiStem optiStem;

        [SetUp]
        public void SetUp()
        {
            column = Substitute.For<IColumn>();
            // STEM mode is the passing default; Run_NotInStemMode_Throws overrides it with TEM.
            column.Mode.Returns(new ColumnMode { ColumnOperatingMode = ColumnOperatingMode.STEM });

            var c1 = Substitute.For<IApertureMechanism>();
            c1.Id.Returns(ApertureMechanismId.C1);
            c1.State.Returns(ApertureMechanismState.Enabled);
            apertureDictionary[ApertureMechanismId.C1] = c1;

            var c2 = Substitute.For<IApertureMechanism>();
            c2.Id.Returns(ApertureMechanismId.C2);
            c2.State.Returns(ApertureMechanismState.Enabled);
            apertureDictionary[ApertureMechanismId.C2] = c2;

            var c3 = Substitute.For<IApertureMechanism>();
            c3.Id.Returns(ApertureMechanismId.C3);
            c3.State.Returns(ApertureMechanismState.Enabled);
            apertureDictionary[ApertureMechanismId.C3] = c3;

            var objective = Substitute.For<IApertureMechanism>();
            objective.Id.Returns(ApertureMechanismId.Objective);
            objective.State.Returns(ApertureMechanismState.Enabled);
            apertureDictionary[ApertureMechanismId.Objective] = objective;

            var sa = Substitute.For<IApertureMechanism>();
            sa.Id.Returns(ApertureMechanismId.SA);
            sa.State.Returns(ApertureMechanismState.Enabled);
            apertureDictionary[ApertureMechanismId.SA] = sa;

            // The list, not the dictionary, is what OptiStem can see; tests that remove apertures
            // replace this return value.
            column.ApertureMechanisms.Returns(new List<IApertureMechanism> { c1, c2, c3, objective, sa });

            configuration = Substitute.For<IConfiguration>();
            // Default that passes the STEM support check; one test sets it to false.
            configuration.StemAvailable.Returns(true);

            // The aberration-correction dependency is a bare substitute, since every test here
            // fails before any correction would be needed.
            optiStem = new OptiStem(Substitute.For<ICorrectAberrations>(), column, configuration);
        }


        [Test]
        public void Run_NotInStemMode_Throws()
        {
            // Only the mode changes; everything else stays valid, so the failure can come only
            // from the mode check.
            column.Mode.Returns(new ColumnMode { ColumnOperatingMode = ColumnOperatingMode.TEM });

            var exception = Assert.Throws<ApplicationServerException>(() => { optiStem.Run(new RunOptiStemSettings()); });
            Assert.AreEqual(exception?.Message, "Invalid precondition: STEM mode is not selected.");
        }

        [Test]
        public void Run_StemModeIsNotAvailable_Throws()
        {
            // The column is still in STEM mode here, so only the configuration flag can cause the
            // failure.
            configuration.StemAvailable.Returns(false);

            var exception = Assert.Throws<ApplicationServerException>(() => { optiStem.Run(new RunOptiStemSettings()); });
            Assert.AreEqual(exception?.Message, "OptiStem can't run on systems that do not support STEM mode.");
        }

        /// <summary>
        /// Without a Method, disabling C1 or C2 is expected to give the condenser error.
        /// </summary>
        [TestCase(ApertureMechanismId.C1)]
        [TestCase(ApertureMechanismId.C2)]
        public void Run_ApertureIsDisabled_Throws(ApertureMechanismId id)
        {
            // Changes the state of the same substitute already in the column's aperture list, so
            // the disabled state shows through ApertureMechanisms as well as the dictionary.
            apertureDictionary[id].State.Returns(ApertureMechanismState.Disabled);

            var exception = Assert.Throws<ApplicationServerException>(() => { optiStem.Run(new RunOptiStemSettings()); });
            Assert.AreEqual(exception?.Message, CondenserError);
        }

        [TestCase(ApertureMechanismId.C1)]
        [TestCase(ApertureMechanismId.C2)]
        public void Run_ApertureNotInstalled_Throws(ApertureMechanismId id)
        {
            // The list keeps only the aperture under test, so the other of C1 and C2 is absent,
            // along with C3, Objective and SA. With no Method set, the missing-aperture message is
            // expected rather than the B2A2 one.
            column.ApertureMechanisms.Returns(new List<IApertureMechanism>
                                              {
                                                  apertureDictionary[id]
                                              });
            var exception = Assert.Throws<ApplicationServerException>(() => { optiStem.Run(new RunOptiStemSettings()); });
            Assert.AreEqual(exception?.Message, ApertureMissingError);
        }

        /// <summary>
        /// Runs once for each of the five apertures.
        /// </summary>
        [TestCase(ApertureMechanismId.C1)]
        [TestCase(ApertureMechanismId.C2)]
        [TestCase(ApertureMechanismId.C3)]
        [TestCase(ApertureMechanismId.Objective)]
        [TestCase(ApertureMechanismId.SA)]
        public void Run_B2A2Method_ApertureDisabled_Throws(ApertureMechanismId id)
        {
            apertureDictionary[id].State.Returns(ApertureMechanismState.Disabled);

            // With Method set to B2A2, all five apertures must be enabled, not just C1 and C2, so
            // disabling C3, Objective or SA also fails here.
            var exception = Assert.Throws<ApplicationServerException>(() => { optiStem.Run(new RunOptiStemSettings { Method = "B2A2" }); });
            Assert.AreEqual(exception?.Message, ApertureB2A2Error);
        }


        /// <summary>
        /// Each case lists four ids and leaves out one; for example, the first case omits C1 and
        /// the last omits SA.
        /// </summary>
        [TestCase(ApertureMechanismId.C2, ApertureMechanismId.C3, ApertureMechanismId.Objective, ApertureMechanismId.SA)]
        [TestCase(ApertureMechanismId.C1, ApertureMechanismId.C3, ApertureMechanismId.Objective, ApertureMechanismId.SA)]
        [TestCase(ApertureMechanismId.C1, ApertureMechanismId.C2, ApertureMechanismId.Objective, ApertureMechanismId.SA)]
        [TestCase(ApertureMechanismId.C1, ApertureMechanismId.C2, ApertureMechanismId.C3, ApertureMechanismId.SA)]
        [TestCase(ApertureMechanismId.C1, ApertureMechanismId.C2, ApertureMechanismId.C3, ApertureMechanismId.Objective)]
        public void Run_B2A2Method_ApertureNotInstalled_Throws(params ApertureMechanismId[] ids)
        {
            // Builds the installed list from only the ids passed in, so the omitted aperture is
            // not installed.
            column.ApertureMechanisms.Returns(ids.Select(id => apertureDictionary[id]).ToList());
            var exception = Assert.Throws<ApplicationServerException>(() => { optiStem.Run(new RunOptiStemSettings { Method = "B2A2" }); });
            Assert.AreEqual(exception?.Message, apertureB2A2MissingError);
        }

        [Test]
        public void Run_B2A2Method_CutoffPixelsIsSet_Throws()
        {
            // All apertures stay enabled and installed from SetUp, so the only invalid setting is
            // the pixel cutoff combined with B2A2.
            var parameters = new RunOptiStemSettings { Method = "B2A2", CutoffInPixels = 1 };

            var exception = Assert.Throws<ApplicationServerException>(() => { optiStem.Run(parameters); });
            Assert.AreEqual("Cutoff can't be set for B2A2 method.", exception?.Message);
        }

        [Test]
        public void Run_B2A2Method_CutoffSpetialFrequencyIsSet_Throws()
        {
            // Same as the pixel-cutoff case, but sets the spatial-frequency cutoff instead; both
            // are expected to give the same message.
            var parameters = new RunOptiStemSettings { Method = "B2A2", CutoffSpatialFrequency = 1 };

            var exception = Assert.Throws<ApplicationServerException>(() => { optiStem.Run(parameters); });
            Assert.AreEqual("Cutoff can't be set for B2A2 method.", exception?.Message);
        }
    }
}
