namespace BrimeTor.Upc.Interface.Enumerations
{
    /// <summary>
    /// State of the solid-state cooler; Unspecified is the default.
    /// </summary>
    public enum ChargingState
    {
        Unspecified,
        Standby,
        Charging,
        HoldingTemperature,
        Discharged,
        Servicing,
        /// <summary>
        /// The offline cooler is charged after cooling.
        /// </summary>
        Filled
    }
}
