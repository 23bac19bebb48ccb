namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// The microscope accelerator voltage
    /// </summary>
    public interface IAccelerationVoltage
    {
        /// <summary>
        /// Gets or sets to voltage in Volt
        /// </summary>
        double Value { get;set;}
        /// <summary>
        /// Gets the voltage limits
        /// </summary>
        Libraries.TemMicroscope.Structures.Limits Limits { get;   }
    }
}
