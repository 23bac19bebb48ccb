/*
 * Declares deflector control. Named Point properties cover beam, gun and image tilt and shift, and
 * a generic get and set by type string accepts the names returned by GetAvailableDeflectors.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the deflectors calls.
    /// </summary>
    internal interface IDeflectorsImplementation
    {
        #region Public interface
        Point BeamTilt { get; set; }

        Point BeamShift { get; set; }

        Point GunTilt { get; set; }

        Point GunShift { get; set; }

        Point ImageTilt { get; set; }

        Point ImageShift { get; set; }

        Point GetDeflectorValue(string type);

        void SetDeflectorValue(string type, Point value);

        List<string> GetAvailableDeflectors();
        #endregion
    }
}
