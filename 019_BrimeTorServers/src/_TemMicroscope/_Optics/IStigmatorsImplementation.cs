/*
 * Declares stigmator settings as readable and writable Point values for the objective,
 * diffraction, condenser and gun stigmators.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the stigmators calls.
    /// </summary>
    internal interface IStigmatorsImplementation
    {
        #region Public interface
        Point ObjectiveStigmator { get; set; }

        Point DiffractionStigmator { get; set; }

        Point CondenserStigmator { get; set; }

        Point GunStigmator { get; set; }
        #endregion
    }
}
