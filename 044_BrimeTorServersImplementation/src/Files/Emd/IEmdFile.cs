/*
 * Declares a disposable EMD file that gathers spectrum images, spectra, STEM images and EDS stream
 * content, and a Save call. Each stream member is keyed by EdsStreamType, so every stream type
 * gets its own lookup table, acquisition settings, raw data and metadata frames. AppendStreamData
 * reports how many metadata frames an append added, and CountStreamMetadataFrames counts them per
 * stream type.
 */
using System;
using System.Drawing;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging.gen;

namespace BrimeTor.Servers.Implementation.Files.Emd
{
    public interface IEmdFile : IDisposable
    {
        void CreateSiFeature();

        /// <summary>
        /// Spectrum images arrive compressed and paired with quantified metadata. Their end frame
        /// position is set separately through an integer.
        /// </summary>
        void AppendSpectrumImage(DataWithMetadata<Rendario.Imaging.gen.Spectrum.ICompressedSpectrumImage, IMetadataQuantified> compressedSpectrum);

        void SetSpectrumImageEndFramePosition(int endFramePosition);

        void AppendSpectrum(EdsStreamType edsStreamType, DataWithMetadata<Rendario.Imaging.Spectrum.Spectrum, IMetadataQuantified> spectrum);

        void AppendStemImage(DataWithMetadata<IRawImage, IMetadataQuantified> stemImage);

        void CreateStreamLookupTable(EdsStreamType edsStreamType, Rectangle scanAreaInPixels);

        void WriteStreamAcquisitionSettings(EdsStreamType edsStreamType, SpectrumAcquisitionSettings settings);

        /// <summary>
        /// Returns the number of metadata frames the appended data added to the stream.
        /// </summary>
        int AppendStreamData(EdsStreamType edsStreamType, byte[] data);

        void AppendStreamMetadata(EdsStreamType edsStreamType, IMetadataQuantified metadata);

        int CountStreamMetadataFrames(EdsStreamType edsStreamType);

        void Save();
    }
}
