using System;
using System.Collections.Generic;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace BrimeTor.Libraries.Spectroscopy.Tasks.Eels.Spectrum
{
    /// <summary>
    /// Acquires EELS spectra; Results holds them after RunAcquisition.
    /// </summary>
    public interface ISpectrumAcquisitionTask : IDisposable
    {
        void RunAcquisition();

        IReadOnlyList<DataWithMetadata<Primitives.EelsSpectrum, IMetadataQuantified>> Results { get; }
    }
}
