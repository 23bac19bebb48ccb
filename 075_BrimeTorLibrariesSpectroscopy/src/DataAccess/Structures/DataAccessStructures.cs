/*
 * Defines what data accessors hand out. Each kind of data has an interface that extends the empty
 * IDataAccess, so that one DataReceivedEventHandler can carry any kind, plus a class that stores
 * its constructor arguments in get-only properties. No class copies what it is given, so the
 * accessors make their own copies where a value would not outlive the pipeline callback.
 * IEdsStreamAccessor adds the stream type and bin count to a notifiable accessor.
 */
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging.gen;
using Rendario.Imaging.gen.Spectrum;

namespace BrimeTor.Libraries.Spectroscopy.DataAccess.Structures
{
    /// <summary>
    /// Data handed out by a data accessor.
    /// </summary>
    public interface IDataAccess
    {
    }

    /// <summary>
    /// Handed out by StemImageAccessor (the last image) and StemImagesAccessor (every image, copied
    /// first).
    /// </summary>
    public interface IStemImageAccess : IDataAccess
    {
        IRawImage RawImage { get; }

        IMetadata Metadata { get; }

        /// <summary>
        /// Segment of a multi-segment detector, or null.
        /// </summary>
        string SegmentName { get; }
    }

    /// <summary>
    /// A spectrum image with its metadata, as created for the factory's compressed spectrum
    /// accessor.
    /// </summary>
    public interface ICompressedSpectrumImageAccess : IDataAccess
    {
        ICompressedSpectrumImage CompressedSpectrumImage { get; }

        IMetadata Metadata { get; }
    }

    /// <summary>
    /// Handed out by EdsStreamAccessor for each chunk, and once more with an empty chunk at the end
    /// of the acquisition.
    /// </summary>
    public interface IEdsStreamAccess : IDataAccess
    {
        /// <summary>
        /// EDS event stream words; empty when the acquisition has finished.
        /// </summary>
        byte[] DataChunk { get; }

        /// <summary>
        /// Lets a receiver of several streams tell which stream a chunk belongs to.
        /// </summary>
        EdsStreamType EdsStreamType { get; }

        IMetadata Metadata { get; }
    }

    /// <summary>
    /// Handed out once per acquisition by EdsSpectrumAccessor, from either of its two filter
    /// chains.
    /// </summary>
    public interface IEdsSpectrumAccess : IDataAccess
    {
        Rendario.Imaging.Spectrum.Spectrum Spectrum { get; }

        IMetadata Metadata { get; }

        EdsStreamType EdsStreamType { get; }
    }

    /// <summary>
    /// Handed out by EelsSpectrumAccessor, one per data transport buffer slot.
    /// </summary>
    public interface IEelsSpectrumAccess : IDataAccess
    {
        EelsSpectrum EelsSpectrum { get; }

        DynamicMetadata DynamicMetadata { get; }
    }

    /// <summary>
    /// Accessor of one EDS event stream.
    /// </summary>
    public interface IEdsStreamAccessor : INotifiableDataAccessor
    {
        /// <summary>
        /// The value given to the accessor's constructor; every access it hands out carries the
        /// same value.
        /// </summary>
        EdsStreamType EdsStreamType { get; }

        /// <summary>
        /// Given by the accessor's creator rather than derived from the stream data.
        /// </summary>
        int BinCount { get; }
    }

    /// <summary>
    /// Stores the image reference as given; StemImagesAccessor passes a copy, because the
    /// pipeline's image is valid only during its callback.
    /// </summary>
    public class StemImageAccess : IStemImageAccess
    {
        public StemImageAccess(IRawImage rawImage, IMetadata metadata, string segmentName)
        {
            RawImage = rawImage;
            Metadata = metadata;
            SegmentName = segmentName;
        }

        public IRawImage RawImage { get; }

        public IMetadata Metadata { get; }

        public string SegmentName { get; }
    }

    public class CompressedSpectrumImageAccess : ICompressedSpectrumImageAccess
    {
        public CompressedSpectrumImageAccess(ICompressedSpectrumImage compressedSpectrumImage, IMetadata metadata)
        {
            CompressedSpectrumImage = compressedSpectrumImage;
            Metadata = metadata;
        }

        public ICompressedSpectrumImage CompressedSpectrumImage { get; }

        public IMetadata Metadata { get; }
    }

    /// <summary>
    /// The array is stored without copying; EdsStreamAccessor passes a clone of each chunk, or a
    /// new empty array at the end.
    /// </summary>
    public class EdsStreamAccess : IEdsStreamAccess
    {
        public EdsStreamAccess(byte[] dataChunk, EdsStreamType edsStreamType, IMetadata metadata)
        {
            DataChunk = dataChunk;
            EdsStreamType = edsStreamType;
            Metadata = metadata;
        }

        public byte[] DataChunk { get; }

        public EdsStreamType EdsStreamType { get; }

        public IMetadata Metadata { get; }
    }

    /// <summary>
    /// The stream type is placed last here, unlike in EdsStreamAccess, where it comes second.
    /// </summary>
    public class EdsSpectrumAccess : IEdsSpectrumAccess
    {
        public EdsSpectrumAccess(Rendario.Imaging.Spectrum.Spectrum spectrum, IMetadata metadata, EdsStreamType edsStreamType)
        {
            Spectrum = spectrum;
            Metadata = metadata;
            EdsStreamType = edsStreamType;
        }

        public Rendario.Imaging.Spectrum.Spectrum Spectrum { get; }

        public IMetadata Metadata { get; }

        public EdsStreamType EdsStreamType { get; }
    }

    /// <summary>
    /// The EelsSpectrum owns its buffer slot and releases it when disposed.
    /// </summary>
    public class EelsSpectrumAccess : IEelsSpectrumAccess
    {
        public EelsSpectrumAccess(EelsSpectrum eelsSpectrum, DynamicMetadata dynamicMetadata)
        {
            EelsSpectrum = eelsSpectrum;
            DynamicMetadata = dynamicMetadata;
        }

        public EelsSpectrum EelsSpectrum { get; }

        /// <summary>
        /// Read by EelsSpectrumAccessor from the slot's metadata value through the buffer reader.
        /// </summary>
        public DynamicMetadata DynamicMetadata { get; }
    }
}
