/*
 * Holds the energy filter slit width as a read-write double, with read-only Limits alongside.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter._Slit
{
    public interface IWidth
    {
        double Value { get; set; }
        /// <summary>
        /// Gets the limits.
        /// </summary>        
        Limits Limits { get;  }
    }
}
