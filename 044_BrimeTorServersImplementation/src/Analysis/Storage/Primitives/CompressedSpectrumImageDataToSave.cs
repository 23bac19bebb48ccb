/*
 * Queues a compressed spectrum image with its metadata for the EMD file. Save appends it as a
 * spectrum image. Dispose releases the COM instance behind the image data rather than disposing
 * the wrapper.
 */
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Servers.Implementation.Files.Emd;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging.gen.Spectrum;

namespace BrimeTor.Servers.Implementation.Analysis.Storage.Primitives
{
    internal class CompressedSpectrumImageDataToSave : DataToSave
    {
        private readonly DataWithMetadata<ICompressedSpectrumImage, IMetadataQuantified> compressedSpectrumImage;

        public CompressedSpectrumImageDataToSave(IEmdFile emdFile, DataWithMetadata<ICompressedSpectrumImage, IMetadataQuantified> compressedSpectrumImage) : base(emdFile)
        {
            this.compressedSpectrumImage = compressedSpectrumImage;
        }

        public override void Save()
        {
            EmdFile.AppendSpectrumImage(compressedSpectrumImage);
        }

        /// <summary>
        /// Only the data object's COM reference is released here. The metadata in the wrapper is
        /// not touched by this method.
        /// </summary>
        public override void Dispose()
        {
            compressedSpectrumImage.Data.ReleaseComInstance();
        }
    }
}
