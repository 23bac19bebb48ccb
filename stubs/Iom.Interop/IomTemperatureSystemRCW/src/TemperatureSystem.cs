// Stand-in for the IOM4 interop assemblies IOM (temperature-system connection),
// IomTemperatureSystemRCW and IomTemperatureCompartmentRCW (vendor COM interop of the microscope):
// the types and members the UPC part 020 calls.
using System.Collections;

namespace IOM
{
	public interface ITemperatureSystemIomConnection
	{
		void Connect();

		object TemperatureSystem { get; }
	}
}

namespace IomTemperatureSystemRCW
{
	public interface ITemperatureSystem
	{
		ICompartmentCollection GetCompartments();
	}

	public interface ICompartmentCollection : IEnumerable
	{
	}
}

namespace IomTemperatureCompartmentRCW
{
	public interface ICompartment3
	{
		string Name { get; }

		object Info { get; }

		object TemperatureRegulator { get; }

		object ChargingLevel { get; }

		object ChargingState { get; }
	}

	public interface ICompartmentInfo2
	{
		ITemperatureMeasurementCollection GetTemperatures();
	}

	public interface ITemperatureMeasurementCollection : IEnumerable
	{
	}

	public interface ITemperatureMeasurement2
	{
		string Name { get; }

		double GetTemperature();
	}

	public interface IChargingLevel
	{
		double GetChargingLevel { get; }
	}

	public interface IChargingState
	{
		enChargingState ChargingState { get; }
	}

	public enum enChargingState
	{
		Unspecified,
		Standby,
		Charging,
		HoldingTemperature,
		Discharged,
		Servicing
	}

	public interface ITemperatureRegulator
	{
		object GoToSpecificTemperatureAction { get; }

		object HoldTemperatureAction { get; }
	}

	public struct CauseInfo
	{
		public string causeDescription;
	}

	/// <summary>Result of IsAvailable: whether the action can start, and if not, why.</summary>
	public struct ActionAvailability
	{
		public bool available;

		public CauseInfo[] notAvailableCauses;
	}

	public interface IControlAction2
	{
		ActionAvailability IsAvailable();

		void Start();

		void Abort();
	}

	public interface IGoToSpecificTemperatureAction
	{
		ActionAvailability IsAvailable();

		void Start(double targetTemperature);

		void Abort();
	}
}
