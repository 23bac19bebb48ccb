using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter
{
    /// <summary>
    /// Energy filter high tension offset, kept separate from the accelerator voltage; stay within
    /// Limits when setting Value.
    /// </summary>
    public interface IHighTensionOffset
    {
        /// <summary>
        /// Gets or sets the value which represent the value at which the high tension offset is set
        /// </summary>
        double Value { get; set; }
        /// <summary>
        /// Gets the energy filter high tension limits.
        /// </summary>      
        Limits Limits { get; }
    }
}
