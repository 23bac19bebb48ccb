/*
 * Holds the energy filter energy shift as a read-write double, with read-only Limits alongside.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter
{
    public interface IEnergyShift
    {
        double Value { get; set; }
        /// <summary>
        /// Gets the limits.
        /// </summary>        
        Limits Limits { get;  }
    }
}
