/*
 * Declares access to aperture mechanisms. Fixed handles cover C1, C2, C3, objective and SA, and
 * GetMechanism looks up any mechanism by one of the string ids that GetAvailable returns.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    /// <summary>
    /// Contract for the aperture mechanisms calls.
    /// </summary>
    internal interface IApertureMechanismsImplementation
    {
        #region Public interface
        ApertureMechanismHandle C1 { get; }

        ApertureMechanismHandle C2 { get; }

        ApertureMechanismHandle C3 { get; }

        ApertureMechanismHandle Objective { get; }

        ApertureMechanismHandle SA { get; }

        ApertureMechanismHandle GetMechanism(string id);

        List<string> GetAvailable();
        #endregion
    }
}
