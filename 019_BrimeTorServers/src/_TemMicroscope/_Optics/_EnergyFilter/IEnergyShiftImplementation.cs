using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
    /// <summary>
    /// Contract for the energy shift calls.
    /// </summary>
    internal interface IEnergyShiftImplementation
    {
        #region Public interface
        double Value { get; set; }

        Limits Limits { get; }
        #endregion
    }
}
