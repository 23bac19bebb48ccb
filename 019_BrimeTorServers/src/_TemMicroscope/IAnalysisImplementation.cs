/*
 * Exposes a spectrum image history as a list of handles.
 */
using System.Collections.Generic;

using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope
{
    internal interface IAnalysisImplementation
    {
        #region Public interface
        List<AdornedSpectrumImageHandle> SpectrumImageHistory { get; }
        #endregion
    }
}
