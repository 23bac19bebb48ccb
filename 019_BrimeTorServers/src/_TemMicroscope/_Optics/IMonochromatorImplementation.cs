using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the monochromator calls.
    /// </summary>
    internal interface IMonochromatorImplementation
    {
        #region Public interface
        Point Shift { get; set; }

        double Focus { get; set; }
        #endregion
    }
}
