/*
 * Checks the offline UPC microscope through the interfaces GetInterface<T>() returns, with a fresh
 * instance per test. Tests cover that a part asked for twice is the same object, how deflectors,
 * lenses and focus treat out-of-range values (ignored, clipped or thrown), parameter checks in
 * aberration correction, allowed APT state transitions, and the solid-state cooler's state
 * sequence. The cooler's steps complete after StartCooling returns, so those tests poll with a
 * time limit and let the assertion after the loop decide.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using BrimeTor.Upc.Interface.Structures;
using NUnit.Framework;

namespace BrimeTor.Upc.Offline.Tests
{
	/// <summary>
	/// The offline microscope as the server gets it: OfflineUpcFactory.CreateOfflineUpc() and then
	/// GetInterface&lt;T&gt;() for each part.
	/// </summary>
	[TestFixture]
	public class OfflineUpcTests
	{
		/// <summary>
		/// Created in SetUp and disposed in TearDown; every part fetched in a test belongs to this
		/// one instance.
		/// </summary>
		private IUpcMicroscope upc;

		[SetUp]
		public void SetUp() => upc = OfflineUpcFactory.CreateOfflineUpc();

		[TearDown]
		public void TearDown() => upc.Dispose();

		[Test]
		public void GetInterface_APartAskedForAgain_IsTheOneThatKeptItsState()
		{
			// The server's call handlers (019) ask again at every call for these; its DependencyTreeBuilder
			// (033's job tests) asks once for the rest. A part missing throws; one made anew forgets.
			foreach (Func<object> part in new Func<object>[] { upc.GetInterface<IApertures>, upc.GetInterface<IDeflectorsRaw>,
				upc.GetInterface<IStigmatorsRaw>, upc.GetInterface<IOpticsAlignmentParameters>, upc.GetInterface<IXLensAlignments> })
				Assert.AreSame(part(), part());
		}

		[Test]
		public void Deflectors_BeamShiftSet_ReadsBackWithItsLogicalValueAndIgnoresOutOfRange()
		{
			var deflectors = upc.GetInterface<IDeflectors>();

			deflectors.BeamShift = new Point(200e-6, -400e-6);
			// (1, 0) is out of range and is ignored, so the first value stays.
			deflectors.BeamShift = new Point(1, 0);

			Assert.AreEqual(200e-6, deflectors.BeamShift.X, 1e-12);
			Assert.AreEqual(-400e-6, deflectors.BeamShift.Y, 1e-12);
			// Logical values are the physical ones scaled: 200e-6 reads as 0.5 and -400e-6 as -1,
			// so 400e-6 m corresponds to logical 1.
			Assert.AreEqual(0.5, deflectors.BeamShiftLogical.X, 1e-9);
			Assert.AreEqual(-1, deflectors.BeamShiftLogical.Y, 1e-9);
		}

		[Test]
		public void Lenses_ValueBeyondLimitsIsClippedAndRawBeyondLimitsIgnored()
		{
			var lenses = upc.GetInterface<ILenses>();

			// 1.5 is clipped to the logical maximum 1, which reads as raw 0.91.
			lenses.SetValue(LensType.C1, 1.5);
			Assert.AreEqual(1, lenses.GetValue(LensType.C1));
			Assert.AreEqual(0.91, lenses.GetValueRaw(LensType.C1), 1e-12);

			// 0.455 is half of 0.91 and reads back as logical 0.5, matching raw = 0.91 × logical
			// for C1; the raw 2 on the next line is beyond the limits and ignored.
			lenses.SetValueRaw(LensType.C1, 0.455);
			lenses.SetValueRaw(LensType.C1, 2);
			Assert.AreEqual(0.455, lenses.GetValueRaw(LensType.C1), 1e-12);
			Assert.AreEqual(0.5, lenses.GetValue(LensType.C1), 1e-12);

			// IntermediateIpu has no raw value here, so asking for it throws
			// NotSupportedException.
			Assert.Throws<NotSupportedException>(() => lenses.GetValueRaw(LensType.IntermediateIpu));
		}

		[Test]
		public void Focus_OutsideItsRange_ThrowsAndKeepsTheValue()
		{
			var focus = upc.GetInterface<IFocus>();

			focus.TemFocusInMeters = -5e-4;
			// 2e-4 m is outside the focus range and raises a COMException; the -5e-4 set before
			// stays in place.
			Assert.Throws<COMException>(() => focus.TemFocusInMeters = 2e-4);

			Assert.AreEqual(-5e-4, focus.TemFocusInMeters);
		}

		[Test]
		public void CorrectAberrations_ValidParametersReportGood_BadParametersAreRefused()
		{
			var correctAberrations = upc.GetInterface<ICorrectAberrations>();

			// Dwell time 1e-5 with a 100-pixel cutoff passes; dwell time 0 is refused with the
			// exact message checked below.
			Assert.AreEqual(ResultQuality.Good, correctAberrations.CorrectFirstOrderAberrations(
				new CorrectAberrationsParameters(CorrectAberrationMethod.C1A1, 1e-5, cutOffInPixels: 100)));
			var ex = Assert.Throws<ArgumentException>(() => correctAberrations.CorrectFirstOrderAberrations(
				new CorrectAberrationsParameters(CorrectAberrationMethod.C1A1, 0)));
			Assert.AreEqual("Dwell time must be greater than 0.", ex.Message);
		}

		[Test]
		public void AptExperimentState_FromIdle_OnlyReadyForBlankingIsAllowed()
		{
			var aptState = upc.GetInterface<IAptExperimentState>();
			// Setting Idle first gives the transition checks a known starting state.
			aptState.Value = UpcAptExperimentState.Idle;

			Assert.Throws<InvalidOperationException>(() => aptState.Value = UpcAptExperimentState.Tem);
			aptState.Value = UpcAptExperimentState.ReadyForBlanking;

			Assert.AreEqual(UpcAptExperimentState.ReadyForBlanking, aptState.Value);
		}

		[Test]
		public void SolidStateCooler_CoolHoldAndStop_GoesThroughItsStates()
		{
			var cooler = upc.GetInterface<ISolidStateCooler>();
			Assert.Throws<ArgumentOutOfRangeException>(() => cooler.StartCooling(-1));

			cooler.StartCooling(0);
			// Charging is reported as soon as StartCooling returns.
			Assert.AreEqual(ChargingState.Charging, cooler.ChargingState);
			// The first cooling step runs at once; wait for it, bounded.
			var watch = Stopwatch.StartNew();
			// Waits until RemainingCapacity turns positive, taken here as the sign that the first
			// step has run, for at most 2 seconds.
			while (cooler.RemainingCapacity <= 0 && watch.Elapsed < TimeSpan.FromSeconds(2))
				Thread.Sleep(10);
			Assert.Less(cooler.SpecimenTemperature, 50);

			cooler.StartTemperatureHold();
			Assert.AreEqual(ChargingState.HoldingTemperature, cooler.ChargingState);

			// Stopping the hold and then the cooling ends in Filled.
			cooler.StopTemperatureHold();
			cooler.StopCooling();
			Assert.AreEqual(ChargingState.Filled, cooler.ChargingState);
		}

		[Test]
		public void SolidStateCooler_CoolingStoppedAndStartedAgain_KeepsCooling()
		{
			var cooler = upc.GetInterface<ISolidStateCooler>();
			// Stopping and starting again checks that the new run is not stuck after its first
			// step.
			cooler.StartCooling(0);
			cooler.StopCooling();
			cooler.StartCooling(0);

			// The new run goes on past its first step (to 45 or 40.5), bounded.
			var watch = Stopwatch.StartNew();
			// Polls for up to 3 seconds until the temperature is 40 or less; the assertion after
			// the loop fails if it timed out.
			while (cooler.SpecimenTemperature > 40 && watch.Elapsed < TimeSpan.FromSeconds(3))
				Thread.Sleep(10);
			Assert.LessOrEqual(cooler.SpecimenTemperature, 40);
		}
	}
}
