using BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// Access the state of the microscope energy filter
    /// </summary>
    public interface IEnergyFilter
    {
        /// <summary>
        /// Gets the mode of the energy filter
        /// </summary>
        IMode Mode { get; }
        /// <summary>
        /// Gets the energy filter slit
        /// </summary>
        ISlit Slit { get; }
        /// <summary>
        /// Gets the energy shift setting
        /// </summary>
        IEnergyShift EnergyShift { get; }
        /// <summary>
        /// Gets the energy filter high tension setting
        /// </summary>
        IHighTensionOffset HighTensionOffset { get; }
        /// <summary>
        /// Gets the energy filter apertures setting
        /// </summary>
        IApertures Apertures { get; }
    }
}
