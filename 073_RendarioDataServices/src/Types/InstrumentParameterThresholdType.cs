namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Corresponds to events.XInstrumentParameterThreshold
    /// </summary>
    public enum InstrumentParameterThresholdType
    {
        /// <summary>
        /// Type is unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Corresponds to XInstrumentParameterThresholds_Abs
        /// </summary>
        Absolute = 1,
        /// <summary>
        /// Corresponds to XInstrumentParameterThresholds_MovingAvg
        /// </summary>
        MovingAverage = 2,
    }
}
