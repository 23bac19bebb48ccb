/*
 * Holds the spectrum and quantified metadata from one single-spectrum acquisition. Dispose
 * releases only the spectrum and leaves the metadata untouched.
 */
using Rendario.Imaging.Spectrum;
using Rendario.Common.Metadata.Interfaces.Quantified;
using System;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum
{
    public class SingleEdsTaskResult : IDisposable
    {
          public SingleEdsTaskResult(Spectrum spectrum, IMetadataQuantified metadataQuantified)
          {
               Spectrum = spectrum;
               MetadataQuantified = metadataQuantified;
          }

          public Spectrum Spectrum { get; }
          public IMetadataQuantified MetadataQuantified { get; }

          public void Dispose()
          {
               Spectrum.Dispose();
          }
    }
}
