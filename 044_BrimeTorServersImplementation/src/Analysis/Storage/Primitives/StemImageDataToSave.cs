/*
 * Queues one STEM image with its metadata for the EMD file. Save appends it, and Dispose disposes
 * the image wrapper after use.
 */
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Servers.Implementation.Files.Emd;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging.gen;

namespace BrimeTor.Servers.Implementation.Analysis.Storage.Primitives
{
    internal class StemImageDataToSave : DataToSave
    {
        private readonly DataWithMetadata<IRawImage, IMetadataQuantified> stemImage;

        public StemImageDataToSave(IEmdFile emdFile, DataWithMetadata<IRawImage, IMetadataQuantified> stemImage) : base(emdFile)
        {
            this.stemImage = stemImage;
        }

        public override void Save()
        {
            EmdFile.AppendStemImage(stemImage);
        }

        public override void Dispose() => stemImage.Dispose();
    }
}
