using System.Collections.Generic;

namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter
{
    /// <summary>
    /// Energy filter mode, set as a string; Value should be one of AvailableValues, so read that
    /// list before assigning.
    /// </summary>
    public interface IMode
    {
        /// <summary>
        /// Gets the available values for the mode of the energy filter.
        /// </summary>        
        List<string> AvailableValues { get;  }
        /// <summary>
        /// Gets or sets the mode of the energy filter.
        /// </summary>
        string Value { get; set; }       
    }
}
