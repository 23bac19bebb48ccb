/*
 * Carries the stream runner's raw outputs: a compressed spectrum image and STEM images, each with
 * unconverted IMetadata. EdsStreamTask converts that metadata to quantified form. This class has
 * no Dispose; the data moves into EdsStreamTaskResult, which releases it.
 */
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using Rendario.Imaging;
using Rendario.Imaging.gen.Spectrum;
using Rendario.Common.gen.Metadata;
using System.Collections.Generic;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Stream
{
     public class EdsStreamTaskRunnerResult
     {
          public EdsStreamTaskRunnerResult(DataWithMetadata<ICompressedSpectrumImage, IMetadata> compressedSpectrum, IReadOnlyList<DataWithMetadata<RawImage, IMetadata>> stemImages)
          {
               CompressedSpectrum = compressedSpectrum;
               StemImages = stemImages;
          }

          public DataWithMetadata<ICompressedSpectrumImage, IMetadata> CompressedSpectrum { get; }
          public IReadOnlyList<DataWithMetadata<RawImage, IMetadata>> StemImages { get; }
     }
}
