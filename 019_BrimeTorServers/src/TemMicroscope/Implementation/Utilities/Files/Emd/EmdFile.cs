/*
 * Writes EDS stream results into an EMD file through the EmdFileNet storage wrapper. The
 * constructor opens the wrapper with the product name and version, and Dispose releases it. Each
 * AppendEdsStreamData call creates a new spectrum-image feature. It writes the compressed spectrum
 * into the feature's EDS part and each STEM image as its own colour-mix selection, then saves
 * once. The constructor is internal, and EmdFileFactory creates instances.
 */
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;
using BrimeTor.TemCommon.Imaging;
using BrimeTor.TemCommon.Tools;
using Rendario.Applications.Common.Types;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.EmdFileStorageNet;
using Rendario.Imaging;
using Rendario.Imaging.gen.Spectrum;
using System.Collections.Generic;
using System.IO;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files.Emd
{
    public class EmdFile : IEmdFile
    {
        private readonly EmdFileNet emdFile;


        internal EmdFile(string filePath)
        {
            emdFile = new EmdFileNet(filePath, EnvironmentHelper.ProductNameFull, EnvironmentHelper.ApplicationVersion);
        }


        public void Dispose()
        {
            emdFile.Dispose();
        }

        public void AppendEdsStreamData(EdsStreamTaskResult streamData)
        {
            // Each section is created just before its data is written. Both writes go into the
            // same feature.ColorMix.
            var feature = emdFile.CreateSIFeature();
            feature.CreateEds();
            AppendSpectrumImage(streamData.CompressedSpectrum, feature.ColorMix);

            feature.CreateStem();
            AppendStemImages(streamData.StemImages, feature.ColorMix);

            // A single save follows both the spectrum and the STEM images, so one call persists
            // one complete feature.
            emdFile.Save();
        }

        private void AppendSpectrumImage(DataWithMetadata<ICompressedSpectrumImage, IMetadataQuantified> compressedSpectrum, IColorMixNet colorMix)
        {
            var spectrumOutput = colorMix.SpectrumImageOutput;
            var spectrumImageProxy = spectrumOutput.SpectrumImageProxy;
            // Set before the acquisition settings and data are written.
            spectrumImageProxy.EndFramePosition = 0;
            // Of the acquisition settings, only BinCount is filled in, taken from the compressed
            // spectrum.
            spectrumImageProxy.WriteSpectrumAcquisitionSettings(new SpectrumAcquisitionSettingsNet()
            {
                BinCount = compressedSpectrum.Data.BinCount,
            });

            byte[] serializedSpectrum = SerializeCompressedSpectrumImage(compressedSpectrum.Data);
            // The 'as' cast yields null when the metadata is another implementation of the
            // interface, and that null is passed on.
            spectrumImageProxy.Write(serializedSpectrum, compressedSpectrum.Metadata as Rendario.Common.Metadata.MetadataQuantified);
        }

        /// <summary>
        /// Serializes through a SequentialStream over an in-memory stream and returns its bytes.
        /// ToArray is called before the stream is disposed.
        /// </summary>
        private static byte[] SerializeCompressedSpectrumImage(ICompressedSpectrumImage spectrumImage)
        {
            using (var sourceStream = new MemoryStream())
            {
                var sequentialStream = new SequentialStream(sourceStream);
                spectrumImage.Serialize(sequentialStream);

                return sourceStream.ToArray();
            }
        }

        private static void AppendStemImages(IReadOnlyList<DataWithMetadata<RawImage, IMetadataQuantified>> stemImages, IColorMixNet colorMix)
        {
            foreach (var stemImage in stemImages)
            {
                AppendStemImage(stemImage, colorMix);
            }
        }

        /// <summary>
        /// The detector name in the image metadata decides the colour-mix selection. A name
        /// EmdTypesConverter does not know throws NotSupportedException before anything is written.
        /// </summary>
        private static void AppendStemImage(DataWithMetadata<RawImage, IMetadataQuantified> stemImage, IColorMixNet colorMix)
        {
            var detector = EmdTypesConverter.ToStemDetector(stemImage.Metadata.BinaryResult.Detector);
            var stemSelection = colorMix.AddColorMixSelection(detector);

            var stemOutput = stemSelection.ImageOutput;
            var imageSeriesProxy = stemOutput.ImageSeriesProxy;

            // The wrapper is built over the accessor's DataPointer. Both are disposed right after
            // AppendFrame, so the pointer is used only within these using blocks.
            using (var rawImageDataAccessor = new SafeImageDataAccessor(stemImage.Data))
            {
                var imageSize = stemImage.Data.Size;
                // The pixel format comes from the raw image descriptor, e.g. 16-bit unsigned gives
                // UInt16.
                var imagePixelFormat = EmdTypesConverter.ToImagePixelFormat(stemImage.Data.Descriptor);
                using (var imageData = new ImageWrapperNet(
                    imageSize.Width,
                    imageSize.Height,
                    imagePixelFormat,
                    rawImageDataAccessor.DataPointer))
                {
                    imageSeriesProxy.AppendFrame(imageData, stemImage.Metadata as Rendario.Common.Metadata.MetadataQuantified);
                }
            }
        }
    }
}
