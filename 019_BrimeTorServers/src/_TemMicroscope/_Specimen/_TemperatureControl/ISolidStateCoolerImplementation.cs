/*
 * Declares the solid state cooler. It reads the specimen temperature, remaining capacity and
 * charging state, starts or stops a temperature hold, and starts cooling toward a target
 * temperature or stops it.
 */
namespace BrimeTor.Servers._TemMicroscope._Specimen._TemperatureControl
{
    /// <summary>
    /// Contract for the solid state cooler calls.
    /// </summary>
    internal interface ISolidStateCoolerImplementation
    {
        #region Public interface
        double SpecimenTemperature { get; }

        double RemainingCapacity { get; }

        string ChargingState { get; }

        void StartTemperatureHold();

        void StopTemperatureHold();

        void StartCooling(double targetTemperature);

        void StopCooling();
        #endregion
    }
}
