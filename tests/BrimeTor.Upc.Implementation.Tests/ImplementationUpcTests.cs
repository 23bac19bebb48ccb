/*
 * Checks the UPC microscope parts that ImplementationUpcFactory builds and GetInterface<T>() hands
 * out. Each test gets a new UPC in SetUp, which is disposed in TearDown. Most tests set a value
 * through one interface and read it back, or run an operation and check its result quality against
 * the requested limits. Other tests check that a refusal arrives as a specific exception type. For
 * Apertures and SystemState the tests use helpers instead: these build NSubstitute substitutes of
 * the IOM instrument, construct the part directly over a substitute connection, and verify the
 * order of its calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using BrimeTor.Upc.Interface.Structures;
using IomBeamMaskRCW;
using IomCoreRCW;
using NSubstitute;
using NUnit.Framework;
using Rendario.Common.gen.Metadata;

namespace BrimeTor.Upc.Implementation.Tests
{
	/// <summary>
	/// The UPC as the server gets it when not offline: ImplementationUpcFactory.CreateImplementationUpc()
	/// over the IOM interop stand-in, then GetInterface&lt;T&gt;() for each part.
	/// </summary>
	[TestFixture]
	public class ImplementationUpcTests
	{
		private IUpcMicroscope upc;

		/// <summary>
		/// A fresh UPC per test keeps values set by one test from being read back by another.
		/// </summary>
		[SetUp]
		public void SetUp() => upc = ImplementationUpcFactory.CreateImplementationUpc();

		[TearDown]
		public void TearDown() => upc.Dispose();

		[Test]
		public void Deflectors_ASetValue_IsReadBack()
		{
			var deflectors = upc.GetInterface<IDeflectors>();
			var raw = upc.GetInterface<IDeflectorsRaw>();

			// X and Y differ in every point, so a swapped axis would make the Y or X checks below
			// fail.
			deflectors.BeamShift = new Point(1e-7, -2e-7);
			deflectors.GunTiltLogical = new Point(0.25, 0.5);
			raw.ImageUpper = new Point(0.125, 0.75);

			Assert.AreEqual(-2e-7, deflectors.BeamShift.Y);
			Assert.AreEqual(0.5, deflectors.GunTiltLogical.Y);
			Assert.AreEqual(0.125, raw.ImageUpper.X);
			Assert.IsTrue(deflectors.XDeflectorAvailable);
		}

		[Test]
		public void Lenses_RawValue_IsKeptWithinItsLimitsAndRefusedBeyond()
		{
			var lenses = upc.GetInterface<ILenses>();
			// Limits come from the lens itself, so the test does not depend on their actual
			// numbers.
			Range<double> limits = lenses.LimitsRaw(LensType.C2);

			// Half the maximum lies within the range whenever the minimum is at or below it.
			lenses.SetValueRaw(LensType.C2, limits.Maximum / 2);

			Assert.AreEqual(limits.Maximum / 2, lenses.GetValueRaw(LensType.C2));
			// Out-of-range raw values are refused with ArgumentOutOfRangeException rather than
			// clamped.
			Assert.Throws<ArgumentOutOfRangeException>(() => lenses.SetValueRaw(LensType.C2, limits.Maximum * 2));
			// Raw reading of IntermediateIpu is refused even though the lens type exists.
			Assert.Throws<NotSupportedException>(() => lenses.GetValueRaw(LensType.IntermediateIpu));
			CollectionAssert.Contains(lenses.GetLenses, LensType.Ctf);
		}

		[Test]
		public void Focus_StemDefocus_IsTheFocusFromItsLastReset()
		{
			var focus = upc.GetInterface<IFocus>();

			// Worked example: the focus is set to 2e-6, and the reset makes that focus the zero of
			// defocus. A defocus of -5e-7 then gives 2e-6 - 5e-7 = 1.5e-6, and the assertion
			// allows 1e-15 of floating-point error.
			focus.StemObjectiveFocus = 2e-6;
			focus.ResetStemObjectiveDefocus();
			focus.StemObjectiveDefocus = -5e-7;

			Assert.AreEqual(1.5e-6, focus.StemObjectiveFocus, 1e-15);
		}

		[Test]
		public void StigmatorsAndXLens_ASetValue_IsReadBack()
		{
			var stigmators = upc.GetInterface<IStigmatorsRaw>();
			var xLens = upc.GetInterface<IXLensAlignments>();

			stigmators.CondenserStigmator = new Point(0.1, 0.2);
			// The limit's minimum is accepted as a boundary value and read back unchanged.
			xLens.PresetRaw = xLens.PresetLimits.Minimum;

			Assert.AreEqual(0.2, stigmators.CondenserStigmator.Y);
			Assert.AreEqual(xLens.PresetLimits.Minimum, xLens.PresetRaw);
		}

		[Test]
		public void OpticsAlignmentParameters_AParameterWrittenByName_IsReadBackAndAWrongTypeIsRefused()
		{
			var parameters = upc.GetInterface<IOpticsAlignmentParameters>();
			// First() throws if there are no elements or parameters, so the test needs at least
			// one of each.
			string element = parameters.AvailableElements.First();
			string parameter = parameters.GetElementParameters(element).First();

			parameters.WriteParameter(element, parameter, 0.5);

			Assert.AreEqual(0.5, parameters.ReadParameter(element, parameter));
			// The parameter was written as a double, so writing a string to it is refused with
			// InvalidOperationException.
			Assert.Throws<InvalidOperationException>(() => parameters.WriteParameter(element, parameter, "half"));
		}

		/// <summary>
		/// A connection to a substitute instrument, on which the calls of a part can be checked: the
		/// stand-in instrument is one per process, and shows neither a disable nor a second removal.
		/// </summary>
		internal static Instrument4Connection Connect(object instrument)
		{
			// Instrument is typed as object here, so any instrument interface substitute can be
			// returned through the connection.
			var connection = Substitute.For<Instrument4Connection>();
			connection.Instrument.Returns(instrument);
			return connection;
		}

		internal static Instrument4Connection WithBeamMask(IBeamMask mask)
		{
			// Chains Column.BeamMask, so a part that reaches the mask through the instrument's
			// column gets the given substitute.
			var column = Substitute.For<IColumn3_1>();
			column.BeamMask.Returns(mask);
			var instrument = Substitute.For<IInstrument4>();
			instrument.Column.Returns(column);
			return Connect(instrument);
		}

		/// <summary>
		/// Received.InOrder fails unless these six calls reached the mask in exactly this sequence:
		/// disable, enable, then remove, each started and then waited for.
		/// </summary>
		internal static void CycledThenRemoved(IBeamMask mask) => Received.InOrder(() =>
		{
			mask.StartDisable();
			mask.WaitForDisable();
			mask.StartEnable();
			mask.WaitForEnable();
			mask.StartRemove();
			mask.WaitForRemove();
		});

		[Test]
		public void Apertures_RetractBeamMask_CyclesTheMaskThenRemovesIt()
		{
			var mask = Substitute.For<IBeamMask>();

			// The Apertures instance is built directly over the substitute connection rather than
			// through the UPC, so its calls to the mask can be checked.
			new Apertures(WithBeamMask(mask)).RetractBeamMask();

			CycledThenRemoved(mask);
		}

		[Test]
		public void SystemState_IsTheAcquisitionsMetadataAndAnythingElseIsRefused()
		{
			var metadata = Substitute.For<IMetadata>();
			var acquisition = Substitute.For<Iom4AcquisitionRCW.ISystemState>();
			// The first call returns the metadata and the second returns a string, which is not
			// metadata.
			acquisition.SystemState.Returns(metadata, "no metadata");
			var instrument = Substitute.For<IInstrument4_4>();
			instrument.Acquisition.Returns(acquisition);
			var state = new SystemState(Connect(instrument));

			Assert.AreSame(metadata, state.GetSystemState());
			// The second read gets the string, and SystemState refuses it with
			// InvalidOperationException instead of returning it.
			Assert.Throws<InvalidOperationException>(() => state.GetSystemState());
		}

		[Test]
		public void SolidStateCooler_CoolsToTheTargetAndRefusesToGoWhileHolding()
		{
			var cooler = upc.GetInterface<ISolidStateCooler>();

			// After StartCooling(100) the specimen temperature reads 100 and the state is
			// Charging.
			cooler.StartCooling(100);
			Assert.AreEqual(100, cooler.SpecimenTemperature);
			Assert.AreEqual(ChargingState.Charging, cooler.ChargingState);
			cooler.StopCooling();
			cooler.StartTemperatureHold();
			Assert.AreEqual(ChargingState.HoldingTemperature, cooler.ChargingState);
			// Cooling cannot start while the temperature hold is active; the message given is
			// checked below.
			var refused = Assert.Throws<NotSupportedException>(() => cooler.StartCooling(90));
			// The hold is stopped before the assertions, so the cooler is not left holding.
			cooler.StopTemperatureHold();

			StringAssert.Contains("Temperature hold is active.", refused.Message);
			Assert.IsTrue(cooler.Available);
		}

		[Test]
		public void SolidStateCooler_IsAvailableBeforeAnyOtherMemberIsRead()
		{
			// Available is the first member read on a new UPC, so it must not depend on earlier
			// reads.
			Assert.IsTrue(upc.GetInterface<ISolidStateCooler>().Available);
		}

		[Test]
		public void BeamCentering_RunsOnTheServiceAndReturnsItsResult()
		{
			var centering = upc.GetInterface<IBeamCentering>();

			// The first argument, 1e-7, is the maximum allowed distance, which the result's
			// off-center distance is checked against.
			BeamCenteringResult result = centering.Run(new BeamCenteringSettings(1e-7, new Point(0, 0), 5, null, null, null));

			Assert.IsTrue(centering.IsAvailable);
			Assert.AreEqual(ResultQuality.Good, result.Quality);
			Assert.LessOrEqual(result.OffCenterDistance, 1e-7);
		}

		[Test]
		public void ApertureCentering_RunsOnTheServiceAndReturnsItsResult()
		{
			var centering = upc.GetInterface<IApertureCentering>();

			// Results come back per aperture, in the order the names were given.
			ApertureCenteringResult result = centering.C2Centering(new ApertureCenteringParameters { MaximumAllowedDistance = 1e-4, ApertureNames = new List<string> { "C2", "C3" } });

			Assert.IsTrue(centering.IsC2CenteringAvailable);
			Assert.AreEqual(ResultQuality.Good, result.Quality);
			CollectionAssert.AreEqual(new[] { "C2", "C3" }, result.OffCenterDistances.Select(distance => distance.Name));
			Assert.LessOrEqual(result.OffCenterDistances.Max(distance => distance.OffCenterDistance), 1e-4);
		}

		[Test]
		public void Centering_WithoutAMaximumAllowedDistance_TakesTheAlignmentsDefault()
		{
			// With every setting null, the centering takes its maximum allowed distance from the
			// alignment's default.
			BeamCenteringResult beam = upc.GetInterface<IBeamCentering>().Run(new BeamCenteringSettings(null, null, null, null, null, null));
			ApertureCenteringResult aperture = upc.GetInterface<IApertureCentering>().C2Centering(new ApertureCenteringParameters());

			Assert.AreEqual(ResultQuality.Good, beam.Quality);
			Assert.AreEqual(ResultQuality.Good, aperture.Quality);
		}

		[Test]
		public void CorrectAberrations_RunsOnTheServiceAndReturnsItsResult()
		{
			var correctAberrations = upc.GetInterface<ICorrectAberrations>();

			Assert.AreEqual(ResultQuality.Good, correctAberrations.CorrectFirstOrderAberrations(new CorrectAberrationsParameters(CorrectAberrationMethod.C1A1, 1e-5)));
			// A null parameter object is accepted for second-order correction.
			Assert.AreEqual(ResultQuality.Good, correctAberrations.CorrectSecondOrderAberrations(null));
		}

		[Test]
		public void CorrectorTuning_RunsOnTheServiceAndReturnsItsResultOrItsRefusal()
		{
			var probe = upc.GetInterface<IProbeCorrectorTuning>();

			ProbeCorrectorTuningResult result = probe.TuneProbeCorrector(new ProbeCorrectorParameters { ProbeSemiApertureAngle = 0.02 });

			Assert.IsTrue(probe.Available);
			Assert.AreEqual(ResultQuality.Good, result.Quality);
			// A probe carrying current is larger than the optimum: each D50 of the answer in its place.
			Assert.Greater(result.ProbeTotalD50, result.ProbeOptimumD50);
			// The caller's angle reaches the corrector, whose refusal comes back as InvalidOperationException.
			Assert.Throws<InvalidOperationException>(() => probe.TuneProbeCorrector(new ProbeCorrectorParameters { ProbeSemiApertureAngle = 0 }));
			// The image corrector is reached through its own interface and returns a quality
			// directly.
			Assert.AreEqual(ResultQuality.Good, upc.GetInterface<IImageCorrectorTuning>().TuneImageCorrector(new ImageCorrectorParameters { TargetPhaseSign = ImageCorrectorPhaseSign.Negative }));
		}

		[Test]
		public void PixelTransformations_TransformThroughTheCalibrationsService()
		{
			// With 512 as the image size, (300, 256) lies 44 pixels right of center on the middle
			// row. The stage shift therefore has a positive X and a Y of zero.
			Point shift = upc.GetInterface<IPixelTransformations>().TransformToStageShift(new Point(300, 256), "StandInCamera", 512, 1);

			Assert.Greater(shift.X, 0);
			Assert.AreEqual(0, shift.Y, 1e-15);
		}

		[Test]
		public void AptExperimentState_SwitchesOnTheModeSwitcherAlongItsAllowedTransitions()
		{
			var apt = upc.GetInterface<IAptExperimentState>();

			// LoadableItemExchange is an allowed transition from the starting state.
			apt.Value = UpcAptExperimentState.LoadableItemExchange;
			Assert.AreEqual(UpcAptExperimentState.LoadableItemExchange, apt.Value);
			// Holo cannot be reached from LoadableItemExchange, so the setter throws and the value
			// stays put.
			Assert.Throws<InvalidOperationException>(() => apt.Value = UpcAptExperimentState.Holo);
			apt.Value = UpcAptExperimentState.Tem;

			Assert.IsTrue(apt.Available);
			Assert.AreEqual(UpcAptExperimentState.Tem, apt.Value);
		}

		[Test]
		public void AServiceWhoseProcessIsNotRunning_IsUnavailable()
		{
			// Both services report unavailable because their processes are not running.
			Assert.IsFalse(upc.GetInterface<ICorrectAberrations>().Available);
			Assert.IsFalse(upc.GetInterface<IPixelTransformations>().Available);
		}
	}
}
