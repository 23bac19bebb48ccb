using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Serialization;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.Implementation.Files.Emd.Conversions;
using BrimeTor.Servers.Implementation.Imaging;
using BrimeTor.TemCommon.Extensions;
using Rendario.Common.Metadata;
using Rendario.EmdFileStorageNet;
using Rendario.Imaging.gen;
using Rendario.Imaging.Spectrum;
using IMetadataQuantified = Rendario.Common.Metadata.Interfaces.Quantified.IMetadataQuantified;

namespace BrimeTor.Servers.Implementation.Files.Emd
{
    /// <summary>
    /// Low-level access to EMD file.
    /// </summary>
    public class EmdFile : IEmdFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmdFile"/> class.
        /// </summary>
        /// <param name="emdFile">Interface to COM object for low-level access to EMD file.</param>
        /// <param name="spectrumReader">File deserializer.</param>
        /// <param name="scanningSegmentIndexConverter">
        /// File's scanning multi-segment detector's index converter.
        /// </param>
        internal EmdFile(
            IEmdFileNet emdFile,
            ISpectrumReader spectrumReader,
            IScanningSegmentIndexConverter scanningSegmentIndexConverter)
        {
            this.emdFile = emdFile;
            this.spectrumReader = spectrumReader;
            this.scanningSegmentIndexConverter = scanningSegmentIndexConverter;
        }

        /// <summary>
        ///     Disposes the given instance of the IDisposable interface.
        /// </summary>
        public void Dispose() => emdFile.DisposeIfDisposable();

        /// <summary>
        /// Creates SiFeature group and sub-groups.
        /// </summary>
        public void CreateSiFeature()
        {
            // The Eds and Stem subgroups are created right after the feature, since the writers
            // below expect them.
            var siFeature = emdFile.CreateSIFeature();
            siFeature.CreateEds();
            siFeature.CreateStem();
        }

        /// <summary>
        /// Resolved from the file on every access rather than cached.
        /// </summary>
        private ISiFeatureNet SiFeature
        {
            get
            {
                var siFeatures = emdFile.GetSiFeatures();
                // Zero features throws with the message below; more than one makes SingleOrDefault
                // throw, so CreateSiFeature must run exactly once first.
                var siFeature = siFeatures.SingleOrDefault() ??
                    throw new InvalidOperationException("SiFeature is not created.");
                return siFeature;
            }
        }

        /// <summary>
        /// Appends a spectrum image to the EMD file.
        /// </summary>
        /// <param name="compressedSpectrum">The spectrum's raw data and metadata.</param>
        public void AppendSpectrumImage(
            DataWithMetadata<Rendario.Imaging.gen.Spectrum.ICompressedSpectrumImage, IMetadataQuantified> compressedSpectrum)
        {
            var spectrumImageProxy = GetSpectrumImageProxy();
            // Settings are written before the data so the bin count is known for it.
            var settings = new SpectrumAcquisitionSettingsNet { BinCount = compressedSpectrum.Data.BinCount };
            spectrumImageProxy.WriteSpectrumAcquisitionSettings(settings);

            var data = spectrumReader.GetBytes(compressedSpectrum.Data);
            // Metadata that is not a MetadataQuantified is passed on as null.
            spectrumImageProxy.Write(data, compressedSpectrum.Metadata as MetadataQuantified);
        }

        /// <summary>
        /// Sets the end frame position of the spectrum image.
        /// </summary>
        /// <param name="endFramePosition">The end frame position.</param>
        public void SetSpectrumImageEndFramePosition(int endFramePosition)
        {
            var hyperImageProxy = GetSpectrumImageProxy();
            // A negative value wraps to a very large unsigned number here.
            hyperImageProxy.EndFramePosition = (ulong)endFramePosition;
        }

        /// <summary>
        /// Appends a spectrum to the EMD file.
        /// </summary>
        /// <param name="edsStreamType">The stream type.</param>
        /// <param name="spectrum">The spectrum with attached metadata.</param>
        public void AppendSpectrum(
            EdsStreamType edsStreamType,
            DataWithMetadata<Rendario.Imaging.Spectrum.Spectrum, IMetadataQuantified> spectrum)
        {
            var spectrumOutput = GetSpectrumProxy(edsStreamType);
            var spectrumNet = new SpectrumWrapperNet(
                spectrum.Data.Encoding.ToEmdSpectrumEncoding(),
                spectrum.Data.BinCount,
                spectrumReader.GetBytes(spectrum.Data));

            spectrumOutput.Write(spectrumNet, spectrum.Metadata as MetadataQuantified);
        }

        private void AppendStemImage(
            DataWithMetadata<IRawImage, IMetadataQuantified> stemImage,
            IColorMixNet colorMix)
        {
            var detectorNet = GetDetectorFromMetadata(stemImage.Metadata);
            var stemImageSelection = colorMix.AddColorMixSelection(detectorNet);
            var imageOutput = stemImageSelection.ImageOutput;
            var imageSeriesProxy = imageOutput.ImageSeriesProxy;

            // The data pointer must stay valid until the frame is appended, so the accessor
            // encloses the whole write.
            using (var imageDataAccessor = new SafeImageDataAccessor(stemImage.Data))
            {
                var rawImageDescriptor = stemImage.Data.Descriptor;
                var pixelFormat = rawImageDescriptor.ToEmdImagePixelFormat();
                using (var emdImage = new ImageWrapperNet(
                    rawImageDescriptor.Width,
                    rawImageDescriptor.Height,
                    pixelFormat,
                    imageDataAccessor.DataPointer))
                {
                    imageSeriesProxy.AppendFrame(emdImage, stemImage.Metadata as MetadataQuantified);
                }
            }
        }

        private SegmentedStemDetectorNet GetDetectorFromMetadata(IMetadataQuantified metadata)
        {
            var detector = metadata.BinaryResult.Detector.ToStemDetector();
            // Without a segment property the whole detector is recorded, with no segment list.
            var stemSegmentMetadata = metadata.GetCustomProperty("StemSegment");

            if (!stemSegmentMetadata.HasValue)
            {
                return new SegmentedStemDetectorNet(detector);
            }

            var segmentMetadata = stemSegmentMetadata.Value;
            // Only the one named segment is recorded, always with positive polarity.
            var segments = new List<SegmentSettingsNet>
            {
                new SegmentSettingsNet(
                    scanningSegmentIndexConverter.GetSegmentIndex(segmentMetadata.Value),
                    SegmentPolarityNet.SignalPolarityPositive)
            };

            return new SegmentedStemDetectorNet(detector, segments);
        }

        /// <summary>
        /// Creates a lookup table for spectrum stream.
        /// </summary>
        /// <param name="edsStreamType">Stream type.</param>
        /// <param name="scanAreaInPixels">
        /// The area inside the image that is used to define the scanning area.
        /// </param>
        public void CreateStreamLookupTable(EdsStreamType edsStreamType, Rectangle scanAreaInPixels)
        {
            var spectrumStreamProxy = GetSpectrumStreamProxy(edsStreamType);
            // Height is passed before width.
            spectrumStreamProxy.CreateFrameLookupTable(scanAreaInPixels.Height, scanAreaInPixels.Width);
        }

        /// <summary>
        /// Writes the stream acquisition settings to the spectrum stream.
        /// </summary>
        /// <param name="edsStreamType">Stream type.</param>
        /// <param name="settings">Acquisition settings.</param>
        public void WriteStreamAcquisitionSettings(EdsStreamType edsStreamType, SpectrumAcquisitionSettings settings)
        {
            var spectrumStreamProxy = GetSpectrumStreamProxy(edsStreamType);
            spectrumStreamProxy.WriteSpectrumAcquisitionSettings(settings.ToEmdLibSettings());
        }

        /// <summary>
        /// Appends stream data.
        /// </summary>
        /// <param name="edsStreamType">Stream type.</param>
        /// <param name="data">The data.</param>
        /// <returns>The number of metadata frames added to the stream.</returns>
        public int AppendStreamData(EdsStreamType edsStreamType, byte[] data)
        {
            var spectrumStreamProxy = GetSpectrumStreamProxy(edsStreamType);
            // Frames added are found by comparing lookup table length before and after the append.
            var framesCountBeforeWrite = GetFrameLookupTableLength(spectrumStreamProxy);
            spectrumStreamProxy.AppendData(data);
            var framesCountAfterWrite = GetFrameLookupTableLength(spectrumStreamProxy);
            var framesAdded = framesCountAfterWrite - framesCountBeforeWrite;
            return framesAdded;
        }

        /// <summary>
        /// Appends the stream metadata.
        /// </summary>
        /// <param name="edsStreamType">Stream type.</param>
        /// <param name="metadata">The stream metadata.</param>
        public void AppendStreamMetadata(EdsStreamType edsStreamType, IMetadataQuantified metadata)
        {
            var spectrumStreamProxy = GetSpectrumStreamProxy(edsStreamType);
            spectrumStreamProxy.AppendMetadata(metadata as MetadataQuantified);
            // Counted locally per stream type, not read back from the file.
            AdvanceStreamMetadataFramesCount(edsStreamType);
        }

        /// <summary>
        /// Count stream metadata frames.
        /// </summary>
        /// <param name="edsStreamType">Type of the eds stream.</param>
        /// <returns>The number of frames.</returns>
        public int CountStreamMetadataFrames(EdsStreamType edsStreamType)
        {
            var success = streamMetadataFramesCountTable.TryGetValue(edsStreamType, out var result);
            if (!success)
            {
                // A stream type with no appended metadata counts as 0.
                return default;
            }
            return result;
        }

        private void AdvanceStreamMetadataFramesCount(EdsStreamType edsStreamType)
        {
            if (streamMetadataFramesCountTable.TryGetValue(edsStreamType, out var count))
            {
                // The prefix increment stores the new count.
                streamMetadataFramesCountTable[edsStreamType] = ++count;
            }
            else
            {
                streamMetadataFramesCountTable.Add(edsStreamType, 1);
            }
        }

        /// <summary>
        /// Saves the file.
        /// </summary>
        public void Save() => emdFile.Save();

        private ISpectrumImageProxyNet GetSpectrumImageProxy()
        {
            return SiFeature.ColorMix.SpectrumImageOutput.SpectrumImageProxy;
        }

        private ISpectrumProxyNet GetSpectrumProxy(EdsStreamType edsStreamType)
        {
            return SiFeature.GetSpectrumOutput(edsStreamType.ToEmdEdsDetector()).SpectrumProxy;
        }

        private ISpectrumStreamProxyNet GetSpectrumStreamProxy(EdsStreamType edsStreamType)
        {
            return SiFeature.GetSpectrumStreamOutput(edsStreamType.ToEmdEdsDetector()).SpectrumStreamProxy;
        }

        /// <summary>
        /// Appends a stem image to the EMD file.
        /// </summary>
        /// <param name="stemImage">The stem image with attached metadata.</param>
        public void AppendStemImage(DataWithMetadata<IRawImage, IMetadataQuantified> stemImage)
        {
            AppendStemImage(stemImage, SiFeature.ColorMix);
        }

        private static int GetFrameLookupTableLength(ISpectrumStreamProxyNet spectrumStreamProxy)
        {
            var frameLookupTable = spectrumStreamProxy.ReadFrameLookupTable();
            return frameLookupTable.Length;
        }

        private readonly ISpectrumReader spectrumReader;
        private readonly IScanningSegmentIndexConverter scanningSegmentIndexConverter;
        private readonly IEmdFileNet emdFile;
        private readonly Dictionary<EdsStreamType, int> streamMetadataFramesCountTable = new Dictionary<EdsStreamType, int>();
    }
}
