/*
 * Wraps a stored file as a serializable element that carries its bytes, checksums, type
 * information, storage path, thumbnail, metadata and acquisition context, and turns image payloads
 * into scaled GDI+ bitmaps. The bytes, thumbnail, metadata and context are fetched lazily from the
 * service's file and metadata methods on first read, then cached in fields that serialization also
 * carries. Setting the bytes clears both checksums, which are recomputed from the bytes on the
 * next read; writing to disk recomputes them as well. Extensions are stored without a leading dot,
 * and the file and preview types are derived from that extension when not set explicitly. Saving,
 * deleting and loading all go through the service layer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Serialized with data contracts, so only members marked DataMember travel with the object,
    /// including several internal fields; any lazily loaded values already cached in those fields
    /// are sent along.
    /// </summary>
    [DataContract]
    public class DsFile : Element, ISaveable, IDeletable, IHasMetadata
    {
        /// <summary>
        /// Default edge length in pixels used by the parameterless CreateThumbnail; it must stay
        /// within the 16 to 256 range that CreateThumbnail enforces.
        /// </summary>
        public const int DefaultThumbnailSize = 128;

        #region DataMember Properties
        /// <summary>
        /// Backing field for CreatedDatetime; the field itself is not a data member, the property
        /// is serialized instead.
        /// </summary>
        private DateTimeOffset createdDatetime;

        /// <summary>
        /// Cached checksums; null or zero-length means not yet computed, and the checksum getters
        /// then compute and store them from BinaryData.
        /// </summary>
        [DataMember]
        internal byte[] md5Checksum;

        [DataMember]
        internal byte[] sha1Checksum;

        [DataMember]
        internal string filepath;

        /// <summary>
        /// Raw file content; null means not yet loaded, and the BinaryData getter asks the service
        /// to fill it.
        /// </summary>
        [DataMember]
        internal byte[] binaryData;

        /// <summary>
        /// Set by SetPreSavedFilepath to mark that filepath points at a file that already existed
        /// rather than one written by SaveFileToDisk.
        /// </summary>
        [DataMember]
        internal bool filepathPreSaved;

        [DataMember]
        internal FileBinaryDataStatus fileStatus;

        /// <summary>
        /// Cached file and preview types; the enum default means not yet derived, so the property
        /// getters compute them on read.
        /// </summary>
        private FileType _fileType;
        private FilePreviewType _filePreviewType;
        private string _fileExtension;

        /// <summary>
        /// Cached thumbnail and metadata; serialized with the object, and null means the first read
        /// fetches them through the service.
        /// </summary>
        [DataMember]
        internal DsThumbnail _dsThumbnail;

        [DataMember]
        internal DsMetadata _metadata;

        #endregion

        #region Variables

        /// <summary>
        /// Cached context, filled on the first read of Context once the file has an identifier; the
        /// internal setter lets the service layer supply it directly.
        /// </summary>
        internal FileContext context;

        #endregion

        #region ISaveable Members
        /// <summary>
        /// Reading the thumbnail asks the service for an existing one when none is cached, without
        /// creating one.
        /// </summary>
        public DsThumbnail Thumbnail
        {
            get
            {
                if (_dsThumbnail == null)
                {
                    LoadThumbnail();
                }
                return _dsThumbnail;
            }
            set { _dsThumbnail = value; }
        }

        public void LoadThumbnail()
        {
            LoadThumbnail(false);
        }
        public void LoadThumbnail(bool createIfMissing)
        {
            // The service is queried only when nothing is cached, so an existing or freshly
            // created thumbnail is never replaced here; createIfMissing is passed straight
            // through.
            if (_dsThumbnail == null)
            {
                _dsThumbnail = Service.FileMethods.GetThumbnail(DSID, createIfMissing);
            }
        }

        public byte[] BinaryData
        {
            get
            {
                // A null field triggers SetFileBinaryData on the service, which is expected to
                // assign binaryData on this instance; the field is then returned as it stands
                // after that call.
                if (binaryData == null)
                {
                    Service.FileMethods.SetFileBinaryData(this);
                }
                return binaryData;
            }
            set
            {
                // Replacing the content invalidates both checksums, so the next Md5Checksum or
                // Sha1Checksum read recomputes them from the new bytes.
                binaryData = value;
                md5Checksum = null;
                sha1Checksum = null;
            }
        }

        /// <summary>
        /// Gets the metadata attached to this file.
        /// </summary>
        public DsMetadata Metadata
        {
            get
            {
                // A file without an identifier has nothing stored yet, so it gets a new empty
                // metadata object; otherwise the metadata is fetched once through the service.
                // Either result is cached, so later reads return the same instance.
                return _metadata ?? (_metadata = DSID.IsNullOrEmpty(DSID) ? new DsMetadata() : Service.MetadataMethods.GetMetadata(this));                
            }
            set
            {
                _metadata = value;
            }
        }

        public FileContext Context
        {
            get
            {
                if (context != null)
                {
                    return context;
                }
                // Without an identifier, null is returned and nothing is cached, so a read made
                // after the file gains an identifier will query the service; a fetched context is
                // stored in the field.
                return DSID.IsNullOrEmpty(DSID)
                           ? null
                           : context =
                             DSInstance.Service.FileMethods.GetDsFileContext(DSID);
            }
            internal set {
                context = value;
            }
        }

        /// <summary>
        /// Describes where a file came from: the tool database, job, recipe and site, plus lot,
        /// wafer, die, sample and tracking identifiers.
        /// </summary>
        [DataContract]
        public sealed class FileContext
        {
            [DataMember]
            public string DsServiceInstance { get; internal set; }

            [DataMember]
            public string DbFriendlyName { get; internal set; }

            [DataMember]
            public string DbToolType { get; internal set; }

            [DataMember]
            public DSID JobDSID { get; internal set; }

            [DataMember]
            public string JobName { get; internal set; }

            [DataMember]
            public DSID RecipeDSID { get; internal set; }

            [DataMember]
            public string RecipeName { get; internal set; }

            [DataMember]
            public DSID SiteDSID { get; internal set; }

            [DataMember]
            public string SiteName { get; internal set; }

            [DataMember]
            public string SiteActivityName { get; internal set; }

            [DataMember]
            public string GridID { get; internal set; }

            [DataMember]
            public string WaferID { get; internal set; }

            [DataMember]
            public string LotID { get; internal set; }

            [DataMember]
            public string SampleID { get; internal set; }

            [DataMember]
            public string DieID { get; internal set; }

            [DataMember]
            public string TrackingID { get; internal set; }

            /// <summary>
            /// These location and offset members carry no DataMember attribute, so they are lost
            /// when the context is serialized, yet FileGroupingHeader reads them.
            /// </summary>
            public string LocationName { get; internal set; }
            public double? OffsetX { get; internal set; }
            public double? OffsetY { get; internal set; }

            public string BinaryOffsetX { get; internal set; }
            public string BinaryOffsetY { get; internal set; }
            [DataMember]
            public string ActivityExecNodeName { get; internal set; }

            /// <summary>
            /// Builds a pipe-separated key from the location, the sample identifiers, the node and
            /// database names and the binary offsets, with null parts becoming empty. For example,
            /// SiteName "S1", TrackingID "T", BinaryOffsetX "1", BinaryOffsetY "2" and everything
            /// else null give "S1|T||||||||1|2".
            /// </summary>
            public string FileGroupingHeader
            {
                get
                {
                    // The offset contributes two fields, so with both offsets null it adds just
                    // "|".
                    String 
                    offset = string.Format("{0}|{1}", BinaryOffsetX,
                                           BinaryOffsetY);
                    // LocationName takes precedence over SiteName whenever it is not null.
                    return String.Join("|", new[]
                                                {
                                                    LocationName ?? SiteName,
                                                    TrackingID,
                                                    LotID,
                                                    WaferID,
                                                    DieID,
                                                    SampleID,
                                                    ActivityExecNodeName,
                                                    DbFriendlyName,
                                                    DbToolType,
                                                    offset
                                                });
                }
            }
            /// <summary>
            /// True when any of the lot, wafer, die or sample identifiers is non-empty; nulls join
            /// as empty strings, so all four null gives false.
            /// </summary>
            public bool HasSampleDetail
            {
                get
                {
                    return string.Join(string.Empty, new[] { LotID, WaferID, DieID, SampleID }) != string.Empty;
                }
            }
        }
        #endregion

        #region Element Members
        /// <summary>
        /// Identifies this element as a file to code that switches on ElementType.
        /// </summary>
        internal override ElementType ElementType
        {
            get
            {
                return Types.ElementType.File;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Gives both parent identifiers a freshly constructed value; every constructor calls this
        /// before anything else.
        /// </summary>
        private void initialize()
        {
            ParentGuid = new Guid();
            ParentDSID = new DSID();
        }

        public DsFile()
        {
            initialize();
        }

        /// <summary>
        /// The chained stream constructor runs first and loads the bytes, then the extension is
        /// taken from the path. For example, "img/a.TIF" gives ".TIF", which the FileExtension
        /// setter stores as "TIF".
        /// </summary>
        public DsFile(string relativeFilepath, Stream stream) : this(stream)
        {
            FileExtension = Path.GetExtension(relativeFilepath);
            RelativeFilepath = relativeFilepath;
        }

        public DsFile(string relativeFilepath, byte[] binaryData) : this(binaryData)
        {
            FileExtension = Path.GetExtension(relativeFilepath);
            RelativeFilepath = relativeFilepath;
        }

        public DsFile(byte[] binaryData)
        {
            initialize();
            BinaryData = binaryData;
        }

        /// <summary>
        /// The stream must support Length; bytes are read from its current position in a single
        /// Read call, and the stream is not closed.
        /// </summary>
        public DsFile(Stream stream)
        {
            initialize();
            BinaryData = new byte[stream.Length];
            stream.Read(BinaryData, 0, BinaryData.Length);
        }

        /// <summary>
        /// An explicitly given FileType is kept; it is derived from the extension only when left at
        /// its default.
        /// </summary>
        public DsFile(byte[] binaryData, FileType fileType)
        {
            initialize();
            BinaryData = binaryData;
            FileType = fileType;
        }

        public DsFile(byte[] binaryData, String extension)
        {
            initialize();
            BinaryData = binaryData;
            FileExtension = extension;
        }

        public DsFile(byte[] binaryData, FileType fileType, String extension)
        {
            initialize();
            BinaryData = binaryData;
            FileType = fileType;
            FileExtension = extension;
        }
        public DsFile(Stream stream, String extension)
        {
            initialize();
            BinaryData = new byte[stream.Length];
            stream.Read(BinaryData, 0, BinaryData.Length);
            FileExtension = extension;
        }
        #endregion Constructors

        #region Properties

        [DataMember]
        public FileType FileType
        {
            // When the stored type is the enum default, it is derived from FileExtension and
            // stored; an explicitly assigned non-default type is returned unchanged.
            get { return (_fileType == default(FileType)) ? _fileType = getFileTypeFromExtension(FileExtension) : _fileType; }
            set { _fileType = value; }
        }

        [DataMember]
        public FilePreviewType FilePreviewType
        {
            // Derived from FileType, so the type and extension in effect at the first read decide
            // it; once a non-default value is cached, later extension changes do not update it.
            // For example, extension "jpg" gives JpegImage and then Image.
            get { return (_filePreviewType == default(FilePreviewType)) ? _filePreviewType = getFilePreviewTypeFromFileType(FileType) : _filePreviewType; }
            internal set { _filePreviewType = value; }
        }

        [DataMember]
        public string FileExtension
        {
            get { return _fileExtension; }
            // Every assignment passes through cleanExtension, so "a.png", ".png" and "png" are all
            // stored as "png".
            set { _fileExtension = cleanExtension(value); }
        }

        [DataMember]
        public Guid ParentGuid { get; set; }

        [DataMember]
        public DSID ParentDSID { get; set; }

        public string Filepath
        {
            get
            {
                return filepath;
            }
        }

        [DataMember]
        internal string DestinationFilepath { get; set; }

        [DataMember]
        internal string RelativeFilepath { get; set; }

        /// <summary>
        /// Set only by the CreatedDatetime setter when a value other than DateTimeOffset.MinValue
        /// is assigned; nothing here sets it back to false.
        /// </summary>
        public bool CreatedDatetimeIsSpecified { get; private set; }

        [DataMember]
        public DateTimeOffset CreatedDatetime
        {
            get
            {
                return createdDatetime;
            }
            set
            {
                // MinValue is ignored entirely, so assigning it neither clears an earlier date nor
                // marks the date as specified.
                if (DateTimeOffset.MinValue != value)
                {
                    createdDatetime = value;
                    CreatedDatetimeIsSpecified = true;
                }
            }
        }

        [DataMember]
        public bool SkipPurgePhysicalFile { get; set; }

        [DataMember]
        public WatermarkPolicyType WatermarkPolicyType { get; set; }

        [Obsolete("Use Md5Checksum getter instead")]
        public byte[] GetMd5Checksum()
        {
            // A null or zero-length cached checksum is recomputed from BinaryData, which may first
            // load the bytes through the service; the result is then cached.
            return (md5Checksum != null && md5Checksum.Length > 0) ? md5Checksum : md5Checksum = TypeUtils.GetMd5Checksum(BinaryData);
        }

        [Obsolete("Use Md5Checksum setter instead")]
        public void SetMd5Checksum(byte[] md5Checksum)
        {
            // Stores the given value without comparing it to BinaryData; null or empty makes the
            // next read recompute it.
            this.md5Checksum = md5Checksum;
        }

        [Obsolete("Use Sha1Checksum getter instead")]
        public byte[] GetSha1Checksum()
        {
            return (sha1Checksum != null && sha1Checksum.Length > 0) ? sha1Checksum : sha1Checksum = TypeUtils.GetSha1Checksum(BinaryData);
        }

        [Obsolete("Use Sha1Checksum setter instead")]
        public void SetSha1Checksum(byte[] sha1Checksum)
        {
            this.sha1Checksum = sha1Checksum;
        }

        [DataMember]
        public byte[] CustomChecksum { get; set; }

        /// <summary>
        /// The checksum properties forward to the get and set methods, so both routes share the
        /// same caching.
        /// </summary>
        public byte[] Md5Checksum
        {
            get { return GetMd5Checksum(); }
            set { SetMd5Checksum(value); }
        }

        public byte[] Sha1Checksum
        {
            get { return GetSha1Checksum(); }
            set { SetSha1Checksum(value); }
        }

        #endregion Properties

        public void CreateThumbnail()
        {
            CreateThumbnail(DefaultThumbnailSize);
        }

        public void CreateThumbnail(int thumbnailSize) {
            // The range is inclusive: 16 and 256 are accepted, while 15 or 257 throw before any
            // decoding.
            if (thumbnailSize < 16 || thumbnailSize > 256) {
                throw new DSArgumentException("Thumbnail size must be between 16 and 256 pixels.");
            }
            // The scaled image is encoded as JPEG into memory and the thumbnail is built from that
            // stream, replacing any cached thumbnail. Both the image and the stream are disposed
            // afterwards, so DsThumbnail has to read what it needs during construction.
            using (var image = GetScaledImage(thumbnailSize)) {
                using (var stream = new MemoryStream()) {
                    image.Save(stream, ImageFormat.Jpeg);
                    _dsThumbnail = new DsThumbnail(stream);
                }
            }
        }

        /// <summary>
        /// Decodes binaryData and scales it so the longer side equals imageSize while keeping the
        /// aspect ratio; an imageSize of zero or below keeps the original size. The caller owns the
        /// returned image and must dispose it.
        /// </summary>
        public static Image GetScaledImage(byte[] binaryData, int imageSize, string fileExtension, FileType fileType, FilePreviewType filePreviewType)
        {
            try
            {
                // A null extension is treated as empty, so the file type alone can still select
                // the decoder.
                fileExtension = (fileExtension ?? string.Empty).Trim().ToLower();

                using (Stream stream = new MemoryStream(binaryData))
                {
                    Image scaledImage = null;
                    Image returnImage;
                    var streamForReturnObject = new MemoryStream();

                    // The 16-bit TIFF route runs only when not on Windows 7, and only when the
                    // extension contains the TIFF extension text or the type is TiffImage; other
                    // images go straight to GDI+.
                    if (!SystemInfoHelper.IsWin7()) {
                        if (fileExtension.ToLower().Contains(FileExtensions.TiffImage) ||
                        fileType == FileType.TiffImage) {
                            var bd = new TiffBitmapDecoder(stream, BitmapCreateOptions.PreservePixelFormat,
                                                BitmapCacheOption.Default);
                            // Only the first frame's bit depth is checked. Other TIFFs leave
                            // scaledImage null and fall through to Image.FromStream.
                            if (bd.Frames[0].Format.BitsPerPixel == 16) {
                                scaledImage = Convert16BitTiff(streamForReturnObject,
                                                               binaryData);
                            }
                        }
                    }
                    if (scaledImage == null) {
                        // Decodes with embedded color management on and image-data validation off.
                        scaledImage = Image.FromStream(stream, true, false);
                    }

                    // Both dimensions start at imageSize; one is then replaced by a proportional
                    // value.
                    double fileImageHeight = imageSize, fileImageWidth = imageSize;
                    if (imageSize <= 0)
                    {
                        fileImageHeight = scaledImage.Height;
                        fileImageWidth = scaledImage.Width;
                    }
                    else if (scaledImage.Width > scaledImage.Height)
                    {
                        // Landscape keeps the width at imageSize. For example, 1024x768 at 128
                        // gives a height of Math.Round(768 * 128 / 1024) = 96, so 128x96.
                        fileImageHeight = Math.Round(scaledImage.Height * (fileImageWidth / scaledImage.Width));
                    }
                    else
                    {
                        // Portrait or square keeps the height at imageSize. For example, 600x800
                        // at 128 gives a width of Math.Round(600 * 128 / 800) = 96, so 96x128; a
                        // square is imageSize on both sides.
                        fileImageWidth = Math.Round(scaledImage.Width * (fileImageHeight / scaledImage.Height));
                    }

                    {
                        // Results of 256 pixels or less on both sides go through
                        // GetThumbnailImage, and larger ones through a drawn bitmap (see
                        // resizeImage).
                        var resizedImage = resizeImage(scaledImage, (int) (fileImageWidth), (int) (fileImageHeight));
                        {
                            streamForReturnObject.Close();
                            streamForReturnObject.Dispose();

                            returnImage = resizedImage;
                        }
                    }
                    return returnImage;
                }
            }
            catch (DSNotImplementedException)
            {
                // Not-implemented errors pass through unchanged; this clause must stay ahead of
                // the general ones.
                throw;
            }
            catch (ArgumentException inner)
            {
                // GDI+ reports undecodable data as ArgumentException; it is rethrown as the
                // service's argument exception, with the original kept as the inner exception.
                throw new DSArgumentException("Unable to create scaled image from the binary data. See inner exception for details.", inner);
            }
            catch (Exception inner)
            {
                // Because the catch clauses are ordered, only errors not matched above reach here,
                // and they become a conversion exception.
                throw new DSConversionException("Unable to create scaled image from the binary data. See inner exception for details.", inner);
            }
        }

        public Image GetScaledImage(int imageSize)
        {
            // Scales this file's own bytes using its extension and lazily derived types; reading
            // BinaryData may load the content first.
            return GetScaledImage(BinaryData, imageSize, FileExtension, FileType, FilePreviewType);
        }

        /// <summary>
        /// Decodes bytes into an unscaled image, with the same 16-bit TIFF handling as
        /// GetScaledImage. Unlike GetScaledImage, fileExtension is not null-guarded, so callers
        /// must pass a non-null value.
        /// </summary>
        internal static Image ConvertBytesToImage(byte[] binaryData, string fileExtension, FileType fileType)
        {
            using (Stream stream = new MemoryStream(binaryData))
            {
                Image returnImage = null;
                var streamForReturnObject = new MemoryStream();

                if (!SystemInfoHelper.IsWin7()) {
                    if (fileExtension.ToLower().Contains(FileExtensions.TiffImage) ||
                    fileType == FileType.TiffImage) {
                        var bd = new TiffBitmapDecoder(stream, BitmapCreateOptions.PreservePixelFormat,
                                            BitmapCacheOption.Default);
                        if (bd.Frames[0].Format.BitsPerPixel == 16) {
                            // Copying into a new Bitmap detaches the result from the conversion
                            // stream, so the intermediate image is disposed here and the stream
                            // below.
                            using (var tiffImage = Convert16BitTiff(streamForReturnObject, binaryData)) {
                                returnImage = new Bitmap(tiffImage);
                            }
                        }
                    }
                }
                if (returnImage == null) {
                    // A stream of its own, left open: GDI+ reads it for the image's lifetime.
                    returnImage = Image.FromStream(new MemoryStream(binaryData), true, false);
                }
                // The conversion stream is released on both routes; the returned image does not
                // read from it.
                streamForReturnObject.Dispose();

                return returnImage;
            }
        }

        /// <summary>
        /// Returns a new bitmap of exactly width by height and leaves the source image undisposed.
        /// </summary>
        private static Bitmap resizeImage(Image image, int width, int height)
        {
            // GetThumbnailImage is used at small sizes; GDI+ may draw from a thumbnail embedded in
            // the image instead of the full pixels.
            if (width <= 256 && height <= 256)
            {
                //return resized image using Thumbnail image
                return (Bitmap)image.GetThumbnailImage(width, height, null, IntPtr.Zero);
            }
            // create the actual bitmap:
            Bitmap resizedBitmap = new Bitmap(width, height);
            // make sure the resolution is the same, just in case (i.e. 96dpi):
            resizedBitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            // get a graphics context based on the resizedBitmap:
            using (Graphics g = Graphics.FromImage(resizedBitmap))
            {
                // set up the graphics context:
                if (image.Width < resizedBitmap.Width && image.Height < resizedBitmap.Height)
                {
                    // High-quality settings apply only when enlarging in both dimensions; a shrink
                    // on either side draws with the context's default settings.
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                }

                // paint the resized image to the graphics context & with the correct size:
                g.DrawImage(image, System.Drawing.Rectangle.FromLTRB(0, 0, resizedBitmap.Width, resizedBitmap.Height));
            }
            // The caller owns the returned bitmap.
            return resizedBitmap;
        }

        /// <summary>
        /// Re-encodes the first frame of a 16-bit TIFF as BMP into streamForReturnObject and
        /// returns a GDI+ Bitmap read from it. The caller supplies and owns that stream, and the
        /// Bitmap reads from it.
        /// </summary>
        internal static Image Convert16BitTiff(Stream streamForReturnObject, byte[] binaryData) {
            using (Stream stream = new MemoryStream(binaryData))
            {
                TiffBitmapDecoder bd = new TiffBitmapDecoder(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);

                BitmapSource bs = bd.Frames[0];
                int width = bs.PixelWidth;
                int height = bs.PixelHeight;

                // Bytes per row; for example, 100 pixels at 16 bits give 200.
                int stride = width * bs.Format.BitsPerPixel / 8;
                byte[] data = new byte[stride * height * bs.Format.BitsPerPixel / 8];
                bs.CopyPixels(data, stride, 0);

                // Created at 96 dpi in the source's own pixel format, so the copied rows are
                // written back without conversion.
                var newBitmap = new WriteableBitmap(width, height, 96, 96, bs.Format, null);

                if (bs.Format.BitsPerPixel == 16)
                {
                    for (var i = 0; i < data.Length; i = i + 2)
                    {
                        // Writes 255 into the byte at every even index of the pixel buffer before
                        // the buffer is written back.
                        data[i] = 255;
                    }
                }
                newBitmap.WritePixels(new System.Windows.Int32Rect(0, 0, width, height), data, stride, 0);

                var bmpBitmapEncoder = new BmpBitmapEncoder();
                bmpBitmapEncoder.Frames.Add(BitmapFrame.Create(newBitmap));
                bmpBitmapEncoder.Save(streamForReturnObject);
                // Rewinding is required because the encoder leaves the position at the end, and
                // the Bitmap must read from the start.
                streamForReturnObject.Seek(0, SeekOrigin.Begin);

                return new Bitmap(streamForReturnObject);
            }
        }

        internal string SaveFileToDisk(string rootStoragePath)
        {
            // The shorter overloads pass null for the subfolder and file name, which selects the
            // GUID-named default layout.
            return SaveFileToDisk(rootStoragePath, null);
        }

        internal string SaveFileToDisk(string rootStoragePath, string subfolder)
        {
            return SaveFileToDisk(rootStoragePath, subfolder, null);
        }

        internal string SaveFileToDisk(string rootStoragePath, string subfolder, string fileName)
        {
            // With both a custom file name and a root path, the root is used as the directory as
            // given and subfolder is ignored; otherwise the extended storage path is built from
            // the root and subfolder.
            string extendedStoragePath = string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(rootStoragePath)
                                             ? TypeUtils.GetExtendedStoragePath(rootStoragePath, subfolder)
                                             : rootStoragePath; //use the root storage path directly for a custom file name directory selection

            // A file without an identifier gets a new GUID here, so the default file name and the
            // file's DSID carry the same value.
            if (DSID.GuidValue == DSID.Empty.GuidValue)
            {
                DSID.GuidValue = Guid.NewGuid();
            }

            // incase we are using custom file name pull from that value if it exists
            string useFileNameInsteadOfGuid = string.IsNullOrEmpty(fileName) ? DSID.GuidValue.ToString() : fileName;

            // The path is computed on every call, even when nothing is written below, and it is
            // the value returned.
            string filepath = TypeUtils.GetFilePath(extendedStoragePath, useFileNameInsteadOfGuid, FileExtension, "_");

            //if the file has not been previously written (it's filepath property is null or we are using a custom file name)
            if (string.IsNullOrEmpty(Filepath) || !string.IsNullOrEmpty(fileName))
            {
                //write the file to disk
                TypeUtils.SaveFileToDisk(filepath, BinaryData);
                // The path and checksums are updated only after the write succeeds, so they
                // describe the bytes on disk. A file already written without a custom name is
                // neither rewritten nor re-hashed.
                this.filepath = filepath;
                this.md5Checksum = TypeUtils.GetMd5Checksum(BinaryData);
                this.sha1Checksum = TypeUtils.GetSha1Checksum(BinaryData);
            }

            return filepath;
        }

        /// <summary>
        /// Reloads the bytes and creation time from Filepath, and does nothing when no path is set;
        /// assigning BinaryData also clears both checksums.
        /// </summary>
        internal void SetBinaryDataFromLocalDisk()
        {
            if (!string.IsNullOrEmpty(Filepath))
            {
                BinaryData = TypeUtils.GetFileDataFromDisk(Filepath);
                // File.GetCreationTime gives a local DateTime, which is converted implicitly to a
                // DateTimeOffset carrying the local offset.
                CreatedDatetime = File.GetCreationTime(Filepath);
            }
        }

        public void SetPreSavedFilepath(string preSavedFilepath)
        {
            SetPreSavedFilepath(preSavedFilepath, false);
        }

        /// <summary>
        /// Points this object at a file that already exists. Unless skipValidation is true, a
        /// missing file throws FileNotFoundException before any field changes.
        /// </summary>
        public void SetPreSavedFilepath(string preSavedFilepath, bool skipValidation)
        {
            if (skipValidation == false && File.Exists(preSavedFilepath) == false)
            {
                throw new FileNotFoundException("File not found.", preSavedFilepath);
            }
            filepathPreSaved = true;
            filepath = cleanFilepath(preSavedFilepath);
            FileExtension = cleanExtension(filepath);
        }

        /// <summary>
        /// Normalizes a path: strips a case-insensitive "file:" prefix and any slashes after it,
        /// then rewrites local and UNC paths to single backslashes. Other path kinds are returned
        /// as they are after the prefix strip. The input must not be null, and empty remainders
        /// throw DSArgumentException.
        /// </summary>
        private static string cleanFilepath(string filePathToClean)
        {
            if (filePathToClean.ToUpper().StartsWith("FILE:"))
            {
                try
                {
                    // FILE:\\ - remove "file://" and continue
                    filePathToClean = new Regex(@"[fF][iI][lL][eE]:[\\/]*(.*)").Matches(filePathToClean)[0].Groups[1].Value;
                }
                catch
                {
                    throw new DSArgumentException("Filepath matched pattern for 'file' protocol, but unable to determine final path string.");
                }

                if (String.IsNullOrEmpty(filePathToClean))
                {
                    throw new DSArgumentException("Filepath matched pattern for 'file' protocol, but had no remaining value for filepath.");
                }
            }

            // validate for proper syntax
            var filepathType = getFileProtocolType(filePathToClean);

            switch (filepathType)
            {
                case FileProtocolType.LocalVolume:
                    var matches = (new Regex(@"([a-zA-Z]:)(.*)").Matches(filePathToClean));
                    filePathToClean = matches[0].Groups[1].ToString().ToUpper() + matches[0].Groups[2];
                    filePathToClean = Regex.Replace(filePathToClean, @"[\\/]{1,}", @"\");
                    // Three characters or fewer means a bare drive such as "C:" or "C:\", which is
                    // rejected.
                    if (filePathToClean.Length <= 3)
                    {
                        throw new DSArgumentException("Filepath matched pattern for 'local disk', but had no remaining value for filepath.");
                    }
                    break;
                case FileProtocolType.UNC:
                    var uncMatches = (new Regex(@"^([\\/]{2,})(.*)").Matches(filePathToClean));
                    // Any run of leading slashes becomes exactly two backslashes and each inner
                    // run becomes one. For example, "//server//share/a.tif" gives
                    // "\\server\share\a.tif".
                    filePathToClean = @"\\" + Regex.Replace(uncMatches[0].Groups[2].ToString(), @"[\\/]{1,}", @"\");
                    // A slash prefix with nothing after it, such as "//", leaves just "\\" and is
                    // rejected.
                    if (string.IsNullOrEmpty(filePathToClean) || filePathToClean == @"\\")
                    {
                        throw new DSArgumentException("Filepath matched pattern for 'UNC' protocol, but had no remaining value for filepath.");
                    }
                    break;
            }
            return filePathToClean;
        }

        /// <summary>
        /// Reduces a file name, path or extension to the bare extension without a dot; null or
        /// empty input is returned as given.
        /// </summary>
        private static string cleanExtension(string extensionToClean)
        {
            if (string.IsNullOrEmpty(extensionToClean))
            {
                return extensionToClean;
            }
            // A dot after the first character means a name or path, so only its extension is kept:
            // "a.tar.gz" gives ".gz", while ".png" skips this step. A path whose only dot is in a
            // folder name, such as "C:\dir.x\file", yields empty.
            if (extensionToClean.IndexOf(".", StringComparison.Ordinal) > 0)
            {
                extensionToClean = Path.GetExtension(extensionToClean);
            }

            // All dots are removed, so ".png" and "png" both end up as "png".
            return String.IsNullOrEmpty(extensionToClean) ? extensionToClean : extensionToClean.Replace(".", String.Empty);
        }

        /// <summary>
        /// Get known File Protocol Type if it exists.  Otherwise, will return "FileProtocolType.Unknown"
        /// </summary>
        /// <returns>FileProtocolType</returns>
        public FileProtocolType GetFileProtocolType()
        {
            return getFileProtocolType(filepath);
        }

        /// <summary>
        /// Get known File Protocol Type if it exists.  Otherwise, will return "FileProtocolType.Unknown"
        /// </summary>
        /// <returns>FileProtocolType</returns>
        public static FileProtocolType GetFileProtocolType(string filepath)
        {
            return getFileProtocolType(filepath);
        }

        /// <summary>
        /// Returns FileProtocolType based on given path
        /// </summary>
        /// <param name="filepathString"></param>
        /// <returns>FileProtocolType {LocalVolume or UNC or Unknown}</returns>
        private static FileProtocolType getFileProtocolType(string filepathString)
        {
            // Null or empty paths are Unknown.
            if (string.IsNullOrEmpty(filepathString))
            {
                return FileProtocolType.Unknown;
            }

            // Match "C:\", "C:/", "C://", "C:"
            if (new Regex(@"^([a-zA-Z]:)(.*)").Matches(filepathString).Count > 0)
            {
                // Only a single letter followed by a colon at the very start counts, so "http:" is
                // not taken for a drive.
                return FileProtocolType.LocalVolume;
            }

            // Match "\\", "//", "\/", "/\\", but with at least 2 "/" or "\"
            if (new Regex(@"^([\\/]{2,})(.*)").Matches(filepathString).Count > 0)
            {
                // Two or more slashes of either kind at the start mean UNC; a single leading slash
                // falls through to the prefix tests and ends as Unknown.
                return FileProtocolType.UNC;
            }

            // Scheme prefixes are compared upper-cased, so "ftp:" and "FTP:" match alike. "HTTPS:"
            // does not start with "HTTP:", so those two tests cannot shadow each other.
            if (filepathString.ToUpper().StartsWith("FTP:"))
            {
                return FileProtocolType.FTP;
            }

            if (filepathString.ToUpper().StartsWith("HTTP:"))
            {
                return FileProtocolType.HTTP;
            }

            if (filepathString.ToUpper().StartsWith("HTTPS:"))
            {
                return FileProtocolType.HTTPS;
            }

            return FileProtocolType.Unknown;
        }

        [DataMember]
        public long SecurityContextID
        {
            get { return _securityContextID; }
            set { _securityContextID = value; }
        }

        /// <summary>
        /// Matches a dot-less extension case-insensitively, in the form stored in FileExtension;
        /// ".png" with its dot is Unknown, as is null.
        /// </summary>
        internal static FilePreviewType GetFilePreviewTypeFromExtension(string extension)
        {
            if (extension == null) {
                return FilePreviewType.Unknown;
            }
            switch (extension.ToLower()) {
                case "bmp":
                    return FilePreviewType.Image;
                case "gif":
                    return FilePreviewType.Image;
                case "jpeg":
                    return FilePreviewType.Image;
                case "jpg":
                    return FilePreviewType.Image;
                case "png":
                    return FilePreviewType.Image;
                case "tif":
                    return FilePreviewType.Image;
                case "tiff":
                    return FilePreviewType.Image;
                default:
                    return FilePreviewType.Unknown;
            }
        }

        /// <summary>
        /// Only the five raster formats preview as images; every other type, including the
        /// product-specific ones, maps to Unknown.
        /// </summary>
        private static FilePreviewType getFilePreviewTypeFromFileType(FileType fileType)
        {
            switch (fileType)
            {
                case FileType.BmpImage:
                    return FilePreviewType.Image;
                case FileType.GifImage:
                    return FilePreviewType.Image;
                case FileType.JpegImage:
                    return FilePreviewType.Image;
                case FileType.PngImage:
                    return FilePreviewType.Image;
                case FileType.TiffImage:
                    return FilePreviewType.Image;
                default:
                    return FilePreviewType.Unknown;
            }
        }

        /// <summary>
        /// Case-insensitive lookup of a dot-less extension; two extensions map to RendarioRaw, and
        /// unlisted or null extensions give Unknown.
        /// </summary>
        private static FileType getFileTypeFromExtension(string extension)
        {
            if (extension == null) {
                return FileType.Unknown;
            }
            switch (extension.ToLower())
            {
                case "bmp":
                    return FileType.BmpImage;
                case "mrpx":
                    return FileType.RendarioMicroscopyOPC;
                case "feiraw":
                    return FileType.RendarioRaw;
                case "fmr":
                    return FileType.RendarioRaw;
                case "xoml":
                    return FileType.RendarioRecipe;
                case "wftemplate":
                    return FileType.RendarioWFTemplate;
                case "gif":
                    return FileType.GifImage;
                case "jpeg":
                    return FileType.JpegImage;
                case "jpg":
                    return FileType.JpegImage;
                case "png":
                    return FileType.PngImage;
                case "tif":
                    return FileType.TiffImage;
                case "tiff":
                    return FileType.TiffImage;
                case "xrml":
                    return FileType.Workflow;
                default:
                    return FileType.Unknown;
            }
        }

        public override void Delete(bool hardDelete)
        {
            // The shorter Delete overloads fill in defaults: hard delete, child records and
            // related locations deleted, and physical-file delete errors not ignored, unless the
            // caller passes its own values.
            Delete(hardDelete, true, true, false);
        }

        public override void Delete()
        {
            Delete(true, true, true, false);
        }

        public override void Delete(bool hardDelete, bool deleteChildRecords)
        {
            Delete(hardDelete, deleteChildRecords, true, false);
        }

        public void Delete(bool hardDelete, bool deleteChildRecords, bool deleteRelatedLocations, bool ignorePhysicalFileDeleteError)
        {
            // All deletion work is done by the service's DeleteFile, with the four flags passed as
            // given.
            Service.FileMethods.DeleteFile(this, hardDelete, deleteChildRecords, deleteRelatedLocations, ignorePhysicalFileDeleteError);
        }

        public void DeleteDbData()
        {
            // Defaults to a hard delete that includes child records; the work goes through the
            // service's DeleteFileDbData.
            DeleteDbData(true, true);
        }

        public void DeleteDbData(bool hardDelete)
        {
            DeleteDbData(hardDelete, true);
        }

        public void DeleteDbData(bool hardDelete, bool deleteChildRecords)
        {
            Service.FileMethods.DeleteFileDbData(this, hardDelete, deleteChildRecords);
        }

        /// <summary>
        /// Grabs the DsFile object for the given file ID.
        /// </summary>        
        public static DsFile GetFile(DSID fileID)
        {
            // Uses the static service when a session handle is set, and otherwise the DS
            // instance's service.
            return StaticService.SessionHandle != null
                       ? StaticService.Instance.FileMethods.GetFile(fileID)
                       : DSInstance.Service.FileMethods.GetFile(fileID);
        }

        #region ISaveable Members

        /// <summary>
        /// Save this DsFile to the data layer.
        /// </summary>
        public void Save()
        {
            // Persistence is handled entirely by the service's SaveFile.
            Service.FileMethods.SaveFile(this);
        }

        public void Save(ActivityExecution activityExecution)
        {
            Service.FileMethods.SaveFile(this, activityExecution);
        }

        public void Save(bool replaceIfExists)
        {
            // The overloads taking replaceIfExists pass null for the argument between the activity
            // execution and that flag.
            Service.FileMethods.SaveFile(this, null, null, replaceIfExists);
        }

        public void Save(ActivityExecution activityExecution, bool replaceIfExists)
        {
            Service.FileMethods.SaveFile(this, activityExecution, null, replaceIfExists);
        }

        #endregion
    }
}
