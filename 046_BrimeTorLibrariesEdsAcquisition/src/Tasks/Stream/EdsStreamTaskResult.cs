/*
 * Owns the outputs of a stream acquisition: a compressed spectrum image with quantified metadata,
 * and one raw STEM image per STEM context. Dispose releases the spectrum image's COM instance
 * through the marshal wrapper and disposes every STEM image. The metadata is left alone.
 */
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using Rendario.Imaging;
using Rendario.Imaging.gen.Spectrum;
using Rendario.Common.Metadata.Interfaces.Quantified;
using System;
using System.Collections.Generic;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Stream
{
     public class EdsStreamTaskResult : IDisposable
     {
          private readonly IMarshalWrapper marshalWrapper;

          public EdsStreamTaskResult(DataWithMetadata<ICompressedSpectrumImage, IMetadataQuantified> compressedSpectrum,
                    IReadOnlyList<DataWithMetadata<RawImage, IMetadataQuantified>> stemImages,
                    IMarshalWrapper marshalWrapper)
          {
               CompressedSpectrum = compressedSpectrum;
               StemImages = stemImages;

               this.marshalWrapper = marshalWrapper;
          }

          public void Dispose()
          {
               // The spectrum image is released as a COM instance through the wrapper, unlike the
               // raw images, which are disposed directly.
               CompressedSpectrum.Data.ReleaseComInstance(marshalWrapper);

               foreach (var stemImage in StemImages)
               {
                    stemImage.Data.Dispose();
               }
          }

          public DataWithMetadata<ICompressedSpectrumImage, IMetadataQuantified> CompressedSpectrum { get; }
          public IReadOnlyList<DataWithMetadata<RawImage, IMetadataQuantified>> StemImages { get; }
     }
}
