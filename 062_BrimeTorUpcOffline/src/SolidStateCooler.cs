/*
 * Simulates a solid-state cooler with background tasks. StartCooling runs ten one-second steps
 * moving specimen temperature to the target and capacity to 100, and StartTemperatureHold runs
 * sixty steps draining capacity to zero. Each run owns a CancellationTokenSource field; starting
 * one cancels the other's source, and a second start while a source exists does nothing. The stop
 * methods cancel and dispose the source and set ChargingState directly.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	internal class SolidStateCooler: ISolidStateCooler
	{
		public double RemainingCapacity { get; private set; }
		public double SpecimenTemperature { get; private set; } = 50;
		public ChargingState ChargingState { get; private set; }
		public bool Available => true;

		private double TargetTemperature { get; set; }
		private void StartCoolingControl(CancellationToken token)
		{
			CancellationTokenSource source = coolingTokenSource;
			holdTokenSource?.Cancel();

			Task.Run(async () =>
				{
					// Example: from 50 toward a target of 10, each step subtracts 4, reaching 10
					// after all ten steps unless cancelled partway.
					double temperatureIncrement = (SpecimenTemperature - TargetTemperature) / CoolingSteps;
					double capacityIncrement = (100 - RemainingCapacity) / CoolingSteps;

					for (int i = 0; i < CoolingSteps; i++)
					{
						if (token.IsCancellationRequested)
							break;

						SpecimenTemperature -= temperatureIncrement;
						RemainingCapacity += capacityIncrement;
						await Task.Delay(TimeSpan.FromSeconds(1), token);
					}

					// Reached after a full loop or a break on the token check, but skipped when
					// Task.Delay throws on cancellation.
					ChargingState = ChargingState.Filled;
				}, token)
				.ContinueWith(_ =>
				{
					// The continuation runs however the task ends; it clears and disposes the
					// field only if it still holds the source captured at start, so a source
					// already reset by StopCooling is left alone.
					if (Interlocked.CompareExchange(ref coolingTokenSource, null, source) == source)
						ResetTokenSource(ref source);
				});
		}

		private void StartHoldingControl(CancellationToken token)
		{
			CancellationTokenSource source = holdTokenSource;
			coolingTokenSource?.Cancel();

			Task.Run(async () =>
				{
					double capacityDecrement = RemainingCapacity / 60;

					for (int i = 0; i < 60; i++)
					{
						if (token.IsCancellationRequested)
							break;

						RemainingCapacity -= capacityDecrement;
						await Task.Delay(TimeSpan.FromSeconds(1), token);
					}
	
					ChargingState = ChargingState.Unspecified;
				}, token)
				.ContinueWith(_ =>
				{
					if (Interlocked.CompareExchange(ref holdTokenSource, null, source) == source)
						ResetTokenSource(ref source);
				});
		}

		private static void ResetTokenSource(ref CancellationTokenSource tokenSource)
		{
			tokenSource?.Cancel();
			tokenSource?.Dispose();

			tokenSource = null;
		}

		public void StartCooling(double targetTemperature)
		{
			// Zero is accepted; only negative targets throw.
			if (targetTemperature < 0)
				throw new ArgumentOutOfRangeException(
					nameof(targetTemperature),
					"Target temperature must be greater than 0.");

			if (coolingTokenSource != null)
				return;

			coolingTokenSource = new CancellationTokenSource();
			TargetTemperature = targetTemperature;
			ChargingState = ChargingState.Charging;
			StartCoolingControl(coolingTokenSource.Token);
		}

		public void StopCooling()
		{
			ResetTokenSource(ref coolingTokenSource);
			// Any remaining capacity counts as Filled once cooling stops.
			ChargingState = RemainingCapacity > 0 ? ChargingState.Filled : ChargingState.Unspecified;
		}

		public void StartTemperatureHold()
		{
			if (holdTokenSource != null)
				return;

			holdTokenSource = new CancellationTokenSource();
			ChargingState = ChargingState.HoldingTemperature;
			StartHoldingControl(holdTokenSource.Token);
		}

		public void StopTemperatureHold()
		{
			ResetTokenSource(ref holdTokenSource);
			ChargingState = ChargingState.Filled;
		}

		private const int CoolingSteps = 10;
		private CancellationTokenSource coolingTokenSource;
		private CancellationTokenSource holdTokenSource;
	}
}
