/*
 * Acquires EELS spectra from one settings object, returning a list rather than a single spectrum.
 */
using System.Collections.Generic;

using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Analysis
{
    internal interface IEelsImplementation
    {
        #region Public interface
        List<AdornedSpectrum> AcquireSpectra(EelsAcquisitionSettings settings);
        #endregion
    }
}
