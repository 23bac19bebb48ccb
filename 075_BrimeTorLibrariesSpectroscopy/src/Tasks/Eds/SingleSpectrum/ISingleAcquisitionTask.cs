using System;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum
{
    /// <summary>
    /// Acquires one EDS spectrum; Result holds it after RunAcquisition.
    /// </summary>
    public interface ISingleAcquisitionTask : IDisposable
    {
        void RunAcquisition();

        DataWithMetadata<Rendario.Imaging.Spectrum.Spectrum, IMetadataQuantified> Result { get; }
    }
}
