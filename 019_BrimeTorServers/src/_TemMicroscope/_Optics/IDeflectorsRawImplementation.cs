/*
 * Declares raw deflector access as readable and writable Point pairs. Each of the beam, gun, image
 * and X deflectors has a lower and an upper value.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the deflectors raw calls.
    /// </summary>
    internal interface IDeflectorsRawImplementation
    {
        #region Public interface
        Point BeamLower { get; set; }

        Point BeamUpper { get; set; }

        Point GunLower { get; set; }

        Point GunUpper { get; set; }

        Point ImageLower { get; set; }

        Point ImageUpper { get; set; }

        Point XLower { get; set; }

        Point XUpper { get; set; }
        #endregion
    }
}
