/*
 * Exercises OptiStem.Run's precondition checks, each failing with an ApplicationServerException
 * whose exact message is asserted. SetUp builds a valid baseline before every test: a column in
 * STEM mode, five aperture mechanisms that are all present, and a configuration reporting STEM as
 * available. Each test then breaks one condition, either through later Returns calls that override
 * the SetUp values or through settings passed to Run. The cases cover column mode, STEM support,
 * dwell time, the two mutually exclusive cutoff units, and aperture presence and installation. The
 * B2A2 method involves all five apertures and rejects any cutoff, while the other aperture tests
 * touch only the first two.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions;
using BrimeTor.Upc.Interfaces;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities.AutoFunctions
{
    [TestFixture]
    public class OptiStemTests
    {
        /// <summary>
        /// Keyed by id so a test can reach one mechanism and change its state after SetUp; SetUp
        /// rewrites the same five keys each run, so no state carries over between tests.
        /// </summary>
        private Dictionary<ApertureMechanismId, IApertureMechanism> apertureDictionary = new Dictionary<ApertureMechanismId, IApertureMechanism>();
        private OptiStem optiStem;
        private IColumn column;
        private IConfiguration configuration;

        /// <summary>
        /// The expected texts must match OptiStem's messages character for character, so rewording
        /// a message there means updating it here too.
        /// </summary>
        private readonly string condenserError = "Both C1 and C2 must be enabled.";
        private readonly string apertureB2A2Error = "C1, C2, C3, Objective and SA must be enabled.";

        private const string apertureMissingError = "C1 or C2 aperture missing.";
        private readonly string apertureB2A2MissingError = "C1, C2, C3, Objective or SA apertures missing.";

        [SetUp]
        public void SetUp()
        {
            column = Substitute.For<IColumn>();
            // The baseline mode is STEM so that only the test overriding it at the mode check hits
            // that failure.
            column.Mode.Returns(new ColumnMode { ColumnOperatingMode = ColumnOperatingMode.Stem });

            IApertureMechanism aperture1 = Substitute.For<IApertureMechanism>();
            aperture1.Id.Returns(ApertureMechanismId.Aperture1);
            aperture1.State.Returns(ApertureMechanismState.Present);
            apertureDictionary[ApertureMechanismId.Aperture1] = aperture1;

            IApertureMechanism aperture2 = Substitute.For<IApertureMechanism>();
            aperture2.Id.Returns(ApertureMechanismId.Aperture2);
            aperture2.State.Returns(ApertureMechanismState.Present);
            apertureDictionary[ApertureMechanismId.Aperture2] = aperture2;

            IApertureMechanism aperture3 = Substitute.For<IApertureMechanism>();
            aperture3.Id.Returns(ApertureMechanismId.Aperture3);
            aperture3.State.Returns(ApertureMechanismState.Present);
            apertureDictionary[ApertureMechanismId.Aperture3] = aperture3;

            IApertureMechanism aperture4 = Substitute.For<IApertureMechanism>();
            aperture4.Id.Returns(ApertureMechanismId.Aperture4);
            aperture4.State.Returns(ApertureMechanismState.Present);
            apertureDictionary[ApertureMechanismId.Aperture4] = aperture4;

            IApertureMechanism aperture5 = Substitute.For<IApertureMechanism>();
            aperture5.Id.Returns(ApertureMechanismId.Aperture5);
            aperture5.State.Returns(ApertureMechanismState.Present);
            apertureDictionary[ApertureMechanismId.Aperture5] = aperture5;

            // All five mechanisms are listed so the B2A2 tests start with every aperture
            // installed; the tests replace this list to simulate missing apertures.
            column.ApertureMechanisms.Returns(new List<IApertureMechanism> { aperture1, aperture2, aperture3, aperture4, aperture5 });

            configuration = Substitute.For<IConfiguration>();
            configuration.StemAvailable.Returns(true);

            // The aberration corrector is never configured or checked, because every test expects
            // Run to fail before any correction happens.
            optiStem = new OptiStem(Substitute.For<ICorrectAberrations>(), column, configuration);
        }

        [Test]
        public void Run_NotInStemMode_Throws()
        {
            // A later Returns replaces the SetUp value, so Run sees TEM mode.
            column.Mode.Returns(new ColumnMode { ColumnOperatingMode = ColumnOperatingMode.Tem });
            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings()));

            Assert.AreEqual(ex?.Message, "Invalid precondition: STEM mode is not selected.");
        }

        [Test]
        public void Run_StemModeIsNotAvailable_Throws()
        {
            // STEM support is switched off while the column stays in STEM mode, so this message
            // comes from the configuration check alone.
            configuration.StemAvailable.Returns(false);
            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings()));

            Assert.AreEqual(ex?.Message, "OptiStem can't run on systems that do not support STEM mode.");
        }

        /// <summary>
        /// Both zero and a negative value are rejected, so the accepted range is strictly greater
        /// than 0.
        /// </summary>
        [TestCase(0)]
        [TestCase(-0.1)]
        public void Run_DwellTimeIsNotPositive_Throws(double dwellTime)
        {
            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings { DwellTime = dwellTime }));

            Assert.AreEqual(ex?.Message, "Dwell time must be greater than 0.");
        }

        [Test]
        public void Run_CutOffDefinedTwice_Throws()
        {
            // Giving both units fails even though each value is nonzero, so exactly one unit may
            // be chosen.
            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings{ CutoffInPixels = 1, CutoffSpatialFrequency = 1}));

            Assert.AreEqual(ex?.Message, "It is not possible to specify cutoff limit in both units.");
        }

        [Test]
        public void Run_CutOffInPixelsIsZero_Throws()
        {
            // Only this explicit zero is set; the test expects the zero check rather than the
            // two-units check.
            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings{ CutoffInPixels = 0}));

            Assert.AreEqual(ex?.Message, "Cutoff in pixels can't be 0.");
        }

        [Test]
        public void Run_CutOffSpatialFrequencyIsZero_Throws()
        {
            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings{ CutoffSpatialFrequency = 0}));

            Assert.AreEqual(ex?.Message, "Cutoff spatial frequency can't be 0.");
        }
        
        [TestCase(ApertureMechanismId.Aperture1)]
        [TestCase(ApertureMechanismId.Aperture2)]
        public void Run_ApertureIsDisabled_Throws(ApertureMechanismId id)
        {
            // Marking Aperture1 or Aperture2 NotPresent yields the same combined message, so the
            // check does not say which condenser aperture failed.
            apertureDictionary[id].State.Returns(ApertureMechanismState.NotPresent);
            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings()));

            Assert.AreEqual(ex?.Message, condenserError);
        }
        
        [TestCase(ApertureMechanismId.Aperture1)]
        [TestCase(ApertureMechanismId.Aperture2)]
        public void Run_ApertureNotInstalled_Throws(ApertureMechanismId id)
        {
            // The list holds only the given mechanism, so the other one of the pair is not
            // installed at all, which is a different failure from NotPresent and has its own
            // message.
            column.ApertureMechanisms.Returns(new List<IApertureMechanism> { apertureDictionary[id] });
            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings()));

            Assert.AreEqual(ex?.Message, apertureMissingError);
        }
        
        [Test]
        public void Run_B2A2Method_CutoffInPixelsIsSet_Throws()
        {
            // With B2A2, any cutoff unit is refused, even a valid value of 1.
            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings{Method ="B2A2", CutoffInPixels = 1}));

            Assert.AreEqual(ex?.Message, "Cutoff can't be set for B2A2 method.");
        }

        [Test]
        public void Run_B2A2Method_CutoffSpatialFrequencyIsSet_Throws()
        {
            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings{Method ="B2A2", CutoffSpatialFrequency = 1}));

            Assert.AreEqual(ex?.Message, "Cutoff can't be set for B2A2 method.");
        }

        [TestCase(ApertureMechanismId.Aperture1)]
        [TestCase(ApertureMechanismId.Aperture2)]
        [TestCase(ApertureMechanismId.Aperture3)]
        [TestCase(ApertureMechanismId.Aperture4)]
        [TestCase(ApertureMechanismId.Aperture5)]
        public void Run_B2A2Method_ApertureDisabled_Throws(ApertureMechanismId id)
        {
            // Any one of the five apertures being NotPresent gives the same B2A2 message, so all
            // five must be present for that method.
            apertureDictionary[id].State.Returns(ApertureMechanismState.NotPresent);

            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings{Method ="B2A2"}));

            Assert.AreEqual(ex?.Message, apertureB2A2Error);
        }
        
        /// <summary>
        /// Each case lists four of the five ids, leaving out a different aperture each time:
        /// Aperture1 in the first case through Aperture5 in the last.
        /// </summary>
        [TestCase(ApertureMechanismId.Aperture2, ApertureMechanismId.Aperture3, ApertureMechanismId.Aperture4, ApertureMechanismId.Aperture5)]
        [TestCase(ApertureMechanismId.Aperture1, ApertureMechanismId.Aperture3, ApertureMechanismId.Aperture4, ApertureMechanismId.Aperture5)]
        [TestCase(ApertureMechanismId.Aperture1, ApertureMechanismId.Aperture2, ApertureMechanismId.Aperture4, ApertureMechanismId.Aperture5)]
        [TestCase(ApertureMechanismId.Aperture1, ApertureMechanismId.Aperture2, ApertureMechanismId.Aperture3, ApertureMechanismId.Aperture5)]
        [TestCase(ApertureMechanismId.Aperture1, ApertureMechanismId.Aperture2, ApertureMechanismId.Aperture3, ApertureMechanismId.Aperture4)]
        public void Run_B2A2Method_ApertureNotInstalled_Throws(params ApertureMechanismId[] ids)
        {
            // The column then reports only those four mechanisms, so exactly one required aperture
            // is absent from the list.
            column.ApertureMechanisms.Returns(ids.Select(id => apertureDictionary[id]).ToList());
            ApplicationServerException ex = Assert.Throws<ApplicationServerException>(() => optiStem.Run(new RunOptiStemSettings { Method = "B2A2" }));

            Assert.AreEqual(ex?.Message, apertureB2A2MissingError);
        }
    }
}
