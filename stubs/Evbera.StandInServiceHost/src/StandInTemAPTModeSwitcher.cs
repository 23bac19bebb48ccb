// Stand-in for the vendor's TEM/APT mode switcher service "TAMS" (it switches a microscope and
// cannot be had here): only its mode control, which follows the transitions IModeControl's
// TAMSMode documents and reports progress and the new mode as events.
using System;
using System.Threading;
using Sky.Exceptions;
using TemAPTModeSwitcher.SkyService;

namespace Evbera.StandInServiceHost
{
	internal sealed class StandInTemAPTModeSwitcher : ITemAPTModeSwitcher
	{
		readonly StandInModeControl modeControl;

		public StandInTemAPTModeSwitcher(TimeSpan stepDuration)
		{
			modeControl = new StandInModeControl(stepDuration);
		}

		public IModeControl GetModeControl() => modeControl;

		public ILoadableItemExchangeControl GetLoadableItemExchangeControl() => throw NotAvailable("loadable item exchange control");
		public ISafetyControl GetSafetyControl() => throw NotAvailable("safety control");
		public IFlightPathControl GetFlightPathControl() => throw NotAvailable("flight path control");
		public IPersistentDataAccessControl GetPersistentDataAccessControl() => throw NotAvailable("persistent data access control");

		static CustomException NotAvailable(string control) => new CustomException($"The {control} is not available on the stand-in service.");
	}

	/// <summary>
	/// Starts in TEM mode. A switch is allowed along the transitions TAMSMode documents
	/// (EXC --> TEM, TEM --> EXC/HOLO/HvEField/TOMO, HvEField --> EXC, EXC/HOLO/TOMO --> APT).
	/// </summary>
	internal sealed class StandInModeControl : IModeControl
	{
		readonly TimeSpan stepDuration;
		readonly object sync = new object();
		TAMSMode activeMode = TAMSMode.TEM;
		bool switching;

		public StandInModeControl(TimeSpan stepDuration)
		{
			this.stepDuration = stepDuration;
		}

		public event EventHandler<TAMSMode> ActiveModeChanged;
		public event EventHandler<string> SwitchModeProgress;

		public TAMSMode GetActiveMode()
		{
			lock (sync)
			{
				return activeMode;
			}
		}

		public TAMSResult SwitchMode(TAMSMode mode)
		{
			TAMSMode from;
			lock (sync)
			{
				if (switching)
				{
					return TAMSResult.RD_TRANSITION_IN_PROGRESS;
				}
				from = activeMode;
				if (from == mode)
				{
					return TAMSResult.Ok;
				}
				if (!IsAllowed(from, mode))
				{
					return TAMSResult.RD_TRANSITION_NOT_ALLOWED;
				}
				switching = true;
			}
			SwitchModeProgress?.Invoke(this, $"Leaving {from} mode");
			Thread.Sleep(stepDuration);
			SwitchModeProgress?.Invoke(this, $"Entering {mode} mode");
			lock (sync)
			{
				activeMode = mode;
				switching = false;
			}
			ActiveModeChanged?.Invoke(this, mode);
			return TAMSResult.Ok;
		}

		static bool IsAllowed(TAMSMode from, TAMSMode to)
		{
			switch (to)
			{
				case TAMSMode.TEM:
					return from == TAMSMode.LoadableItemExchange;
				case TAMSMode.LoadableItemExchange:
					return from == TAMSMode.TEM || from == TAMSMode.HvEField;
				case TAMSMode.APT:
					return from == TAMSMode.LoadableItemExchange || from == TAMSMode.HOLO || from == TAMSMode.TOMO;
				default:
					return from == TAMSMode.TEM;
			}
		}
	}
}
