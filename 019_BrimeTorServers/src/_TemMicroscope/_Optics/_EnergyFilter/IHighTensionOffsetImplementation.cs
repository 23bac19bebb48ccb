using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter
{
    /// <summary>
    /// Contract for the high tension offset calls.
    /// </summary>
    internal interface IHighTensionOffsetImplementation
    {
        #region Public interface
        double Value { get; set; }

        Limits Limits { get; }
        #endregion
    }
}
