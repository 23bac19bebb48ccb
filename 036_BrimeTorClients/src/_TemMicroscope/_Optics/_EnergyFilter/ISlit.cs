using BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter._Slit;

namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter
{
    /// <summary>
    /// Energy filter slit; IsInserted reports the current position, so check it before calling
    /// Insert or Retract when the order of steps matters.
    /// </summary>
    public interface ISlit
    {
        /// <summary>
        /// Gets the energy filter slit width.
        /// </summary>
        IWidth Width { get; }
        /// <summary>
        /// Gets a value which indicate whether the slit is inserted
        /// </summary>
        bool IsInserted { get; }
        /// <summary>
        /// Inserts the slit
        /// </summary>
        void Insert();
        /// <summary>
        /// Retracts the slit
        /// </summary>
        void Retract();
    }
}
