/*
 * Acquires EDS data, either a single spectrum returned directly or a spectrum image returned as a
 * handle, each driven by its own settings type.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Analysis
{
    internal interface IEdsImplementation
    {
        #region Public interface
        AdornedSpectrum AcquireSpectrum(EdsAcquisitionSettings settings);
        AdornedSpectrumImageHandle AcquireSpectrumImage(EdsSpectrumImageSettings settings);
        #endregion
    }
}
