using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the acceleration voltage calls.
    /// </summary>
    internal interface IAccelerationVoltageImplementation
    {
        #region Public interface
        double Value { get; set; }

        Limits Limits { get; }
        #endregion
    }
}
