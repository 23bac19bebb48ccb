/*
 * Declares bi-prism lookup. GetAvailableBiPrisms gives the names, and GetBiPrism turns one of
 * those names into a BiPrismHandle.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Optics._ApertureMechanisms
{
    /// <summary>
    /// Contract for the bi prisms calls.
    /// </summary>
    internal interface IBiPrismsImplementation
    {
        #region Public interface
        List<string> GetAvailableBiPrisms();

        BiPrismHandle GetBiPrism(string biPrismName);
        #endregion
    }
}
