using System.Collections.Generic;

namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter
{
    /// <summary>
    /// Energy filter aperture selection, chosen by name from AvailableValues rather than by index
    /// or size.
    /// </summary>
    public interface IApertures
    {
        /// <summary>
        /// Gets the available values.
        /// </summary>       
        List<string> AvailableValues { get; }
        /// <summary>
        /// Gets or sets the current value of the energy filter apertures.
        /// </summary>
        string Value { get; set; }       
    }
}
