/*
 * Declares lens lookup. GetAvailable lists the lens names, and GetLens turns one of those names
 * into a LensHandle.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the lenses calls.
    /// </summary>
    internal interface ILensesImplementation
    {
        #region Public interface
        List<string> GetAvailable();

        LensHandle GetLens(string lensName);
        #endregion
    }
}
