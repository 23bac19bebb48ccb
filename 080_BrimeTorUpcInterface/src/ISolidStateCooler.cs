using BrimeTor.Upc.Interface.Enumerations;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Specimen cooler: cooling to a target temperature and holding it use up its capacity.
    /// </summary>
    public interface ISolidStateCooler
    {
        bool Available { get; }
        double SpecimenTemperature { get; }
        double RemainingCapacity { get; }
        ChargingState ChargingState { get; }

        /// <param name="targetTemperature">Temperature value [K]; negative values are refused.</param>
        void StartCooling(double targetTemperature);
        void StopCooling();
        void StartTemperatureHold();
        void StopTemperatureHold();
    }
}
