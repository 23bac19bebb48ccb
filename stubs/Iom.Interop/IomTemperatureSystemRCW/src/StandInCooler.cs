// Stand-in for the temperature system of the microscope behind the IOM4 interop (a device): one
// compartment named "Cooler" per process, whose regulator drives the specimen holder tip to a
// target temperature or holds it; going to a temperature is refused while a hold is active.
using System;
using System.Collections;
using IomTemperatureCompartmentRCW;
using IomTemperatureSystemRCW;

namespace IOM
{
	public class TemperatureSystemIomConnectionClass : ITemperatureSystemIomConnection
	{
		private static readonly Lazy<StandInTemperatureSystem> System = new Lazy<StandInTemperatureSystem>(() => new StandInTemperatureSystem());

		private bool connected;

		public void Connect() => connected = true;

		public object TemperatureSystem => connected ? System.Value : throw new InvalidOperationException("The temperature system connection is not connected.");
	}

	internal class StandInTemperatureSystem : ITemperatureSystem
	{
		private readonly StandInCompartments compartments = new StandInCompartments { new StandInCooler() };

		public ICompartmentCollection GetCompartments() => compartments;
	}

	internal class StandInCompartments : ArrayList, ICompartmentCollection, ITemperatureMeasurementCollection
	{
	}

	internal class StandInCooler : ICompartment3, ICompartmentInfo2, IChargingLevel, IChargingState, ITemperatureRegulator
	{
		private double temperature = 293.15;

		private StandInAction goTo, hold;

		public string Name => "Cooler";

		public object Info => this;

		public object TemperatureRegulator => this;

		public object ChargingLevel => this;

		public object ChargingState => this;

		public ITemperatureMeasurementCollection GetTemperatures() => new StandInCompartments { new StandInMeasurement("CompuStage holder tip", () => temperature) };

		public double GetChargingLevel => 1.0;

		enChargingState IChargingState.ChargingState => Hold.Running ? enChargingState.HoldingTemperature : GoTo.Running ? enChargingState.Charging : enChargingState.Standby;

		private StandInAction GoTo => goTo ??= new StandInAction(target => temperature = target, () => Hold.Running ? "Temperature hold is active." : null);

		private StandInAction Hold => hold ??= new StandInAction(_ => { }, () => null);

		public object GoToSpecificTemperatureAction => GoTo;

		public object HoldTemperatureAction => Hold;
	}

	internal class StandInMeasurement : ITemperatureMeasurement2
	{
		private readonly Func<double> read;

		public StandInMeasurement(string name, Func<double> read)
		{
			Name = name;
			this.read = read;
		}

		public string Name { get; }

		public double GetTemperature() => read();
	}

	internal class StandInAction : IControlAction2, IGoToSpecificTemperatureAction
	{
		private readonly Action<double> start;

		private readonly Func<string> notAvailableCause;

		public StandInAction(Action<double> start, Func<string> notAvailableCause)
		{
			this.start = start;
			this.notAvailableCause = notAvailableCause;
		}

		public bool Running { get; private set; }

		public ActionAvailability IsAvailable()
		{
			var cause = notAvailableCause();
			return new ActionAvailability
			{
				available = cause == null,
				notAvailableCauses = cause == null ? new CauseInfo[0] : new[] { new CauseInfo { causeDescription = cause } }
			};
		}

		public void Start() => Start(double.NaN);

		public void Start(double targetTemperature)
		{
			start(targetTemperature);
			Running = true;
		}

		public void Abort() => Running = false;
	}
}
