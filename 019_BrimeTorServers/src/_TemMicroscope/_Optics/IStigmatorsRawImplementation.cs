/*
 * Declares raw stigmator values as readable and writable Points. They cover the objective,
 * condenser, diffraction and gun stigmators, plus an X stigmator that the non-raw stigmator
 * contract lacks.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the stigmators raw calls.
    /// </summary>
    internal interface IStigmatorsRawImplementation
    {
        #region Public interface
        Point ObjectiveStigmator { get; set; }

        Point CondenserStigmator { get; set; }

        Point DiffractionStigmator { get; set; }

        Point GunStigmator { get; set; }

        Point XStigmator { get; set; }
        #endregion
    }
}
