using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics._EnergyFilter._Slit
{
    /// <summary>
    /// Contract for the width calls.
    /// </summary>
    internal interface IWidthImplementation
    {
        #region Public interface
        double Value { get; set; }

        Limits Limits { get; }
        #endregion
    }
}
