/*
 * Exercises the UPC microscope built by Iom4UpcFactory.CreateIom4Upc, a fresh instance per test
 * created in SetUp and disposed in TearDown. Most tests set a value on one part and read it back,
 * or call a service-backed part and check its result. The service-backed parts (aberration
 * correction, corrector tuning, pixel transformations, APT experiment state) reach the services
 * that StandInServiceHosts starts once for this namespace. The beam mask test is the exception: it
 * builds Apertures directly over a substituted IBeamMask, so the calls made on the mask can be
 * checked.
 */
using System;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;
using BrimeTor.Upc.Interfaces.Structures;
using IomBeamMaskRCW;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Upc.Implementation.Tests
{
	/// <summary>
	/// The older UPC: Iom4UpcFactory.CreateIom4Upc() over the IOM interop stand-in.
	/// </summary>
	[TestFixture]
	public class Iom4UpcTests
	{
		/// <summary>
		/// Replaced before every test, so values set in one test never carry into the next.
		/// </summary>
		private IUpcMicroscope upc;

		[SetUp]
		public void SetUp() => upc = Iom4UpcFactory.CreateIom4Upc();

		[TearDown]
		public void TearDown() => upc.Dispose();

		[Test]
		public void DeflectorsAndStigmators_ASetValue_IsReadBack()
		{
			upc.Deflectors.ImageShiftLogical = new Point(3e-7, 4e-7);
			upc.DeflectorsRaw.BeamLower = new Point(-0.5, 0.5);
			upc.StigmatorsRaw.ObjectiveStigmator = new Point(0.01, -0.02);

			Assert.AreEqual(4e-7, upc.Deflectors.ImageShiftLogical.Y);
			Assert.AreEqual(-0.5, upc.DeflectorsRaw.BeamLower.X);
			Assert.AreEqual(-0.02, upc.StigmatorsRaw.ObjectiveStigmator.Y);
		}

		[Test]
		public void Lenses_RawValue_IsKeptWithinItsLimitsAndRefusedBeyond()
		{
			// The test takes the range the lens part reports rather than fixed numbers, so Minimum
			// is accepted and Minimum - 1 lies just below it.
			Limits limits = upc.Lenses.LimitsRaw(LensType.Objective);

			upc.Lenses.SetValueRaw(LensType.Objective, limits.Minimum);

			Assert.AreEqual(limits.Minimum, upc.Lenses.GetValueRaw(LensType.Objective));
			Assert.Throws<ArgumentOutOfRangeException>(() => upc.Lenses.SetValueRaw(LensType.Objective, limits.Minimum - 1));
			CollectionAssert.Contains(upc.Lenses.GetLenses, LensType.ImageCorrectorTL22);
		}

		[Test]
		public void Focus_TemDefocus_IsTheFocusFromItsLastReset()
		{
			// Focus 1e-6 m, then the reset makes it the defocus origin, so a defocus of 2e-7 gives
			// 1e-6 + 2e-7 = 1.2e-6 m; the 1e-15 tolerance absorbs floating-point rounding.
			upc.Focus.SetTemFocusInMeters(1e-6);
			upc.Focus.ResetTemDefocus();
			upc.Focus.SetTemDefocus(2e-7);

			Assert.AreEqual(1.2e-6, upc.Focus.GetTemFocusInMeters(), 1e-15);
		}

		[Test]
		public void Apertures_RetractBeamMask_CyclesTheMaskThenRemovesIt()
		{
			var mask = Substitute.For<IBeamMask>();

			// Apertures is built straight over the substitute so the calls RetractBeamMask makes
			// on it can be checked afterwards.
			new Upc.Apertures(ImplementationUpcTests.WithBeamMask(mask)).RetractBeamMask();

			ImplementationUpcTests.CycledThenRemoved(mask);
		}

		[Test]
		public void CorrectAberrationsAndCorrectors_RunOnTheServiceAndReturnTheirResults()
		{
			var firstOrder = new FirstOrderAberrationsParameters { EnableA1 = true, DwellTime = 1e-5, CutoffFrequencyInPixels = 64 };

			Assert.AreEqual(CorrectAberrationsResult.Good, upc.CorrectAberrations.CorrectFirstOrderAberrations(firstOrder));
			Assert.AreEqual(CorrectorResultQuality.Good, upc.ImageCorrectorTuning.TuneImageCorrector(new ImageCorrectorParameters { TargetPhaseSign = ImageCorrectorPhaseSign.Zero }));
			Assert.AreEqual(CorrectorResultQuality.Good, upc.ProbeCorrectorTuning.TuneProbeCorrector(new ProbeCorrectorParameters()).Quality);
		}

		[Test]
		public void PixelTransformations_TransformThroughTheCalibrationsService()
		{
			// The assertions check only that X is zero and Y is negative, not the size of the
			// shift; x = 256 is half of the 512 width.
			Point shift = upc.PixelTransformations.TransformToBeamShift(new Point(256, 100), "StandInCamera", 512, 1);

			Assert.AreEqual(0, shift.X, 1e-15);
			Assert.Less(shift.Y, 0);
		}

		[Test]
		public void AptExperimentState_SwitchesOnTheModeSwitcherAlongItsAllowedTransitions()
		{
			upc.AptExperimentState.Value = UpcAptExperimentState.LoadableItemExchange;
			Assert.AreEqual(UpcAptExperimentState.LoadableItemExchange, upc.AptExperimentState.Value);
			// From LoadableItemExchange, a switch to Tomo is refused with
			// InvalidOperationException, while the switch to Tem below is allowed.
			Assert.Throws<InvalidOperationException>(() => upc.AptExperimentState.Value = UpcAptExperimentState.Tomo);
			upc.AptExperimentState.Value = UpcAptExperimentState.Tem;

			Assert.AreEqual(UpcAptExperimentState.Tem, upc.AptExperimentState.Value);
		}

		[Test]
		public void AServiceWhoseProcessIsNotRunning_IsUnavailable()
		{
			// StandInServiceHosts starts a named process only for the mode switcher, so this
			// service reports itself unavailable even though its host listens.
			Assert.IsFalse(upc.CorrectAberrations.Available);
		}
	}
}
