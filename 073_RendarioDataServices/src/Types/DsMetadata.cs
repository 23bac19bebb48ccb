/*
 * Wraps a metadata XML document as a saveable element, optionally backed by a cached file whose
 * bytes and text encoding can be read from disk. Equality and hashing rest on the XML text alone,
 * so the element's DSID plays no part, while IsNew looks at both the text and the DSID. Loading
 * goes through the metadata methods of the shared DSInstance service. Saving goes through Service,
 * with or without a source image.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;
using System.IO;

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class DsMetadata : Element, ISaveable
    {
        #region ctor

        public DsMetadata()
            : base()
        { }

        public DsMetadata(string metadataXml)
            : base()
        {
            MetadataXML = metadataXml;
        }

        #endregion

        #region Element implementation

        internal override ElementType ElementType
        {
            get { return ElementType.Metadata; }
        }

        internal string Description
        {
            get
            {
                return description;
            }
        }

        internal LabelsCollection Labels
        {
            get { return _labels; }
        }

        #endregion

        #region data contract properties

        [DataMember]
        internal string CacheFilePath { get; set; }

        /// <summary>
        /// Returns null when no path is set or the file does not exist; otherwise returns the
        /// file's bytes as read by TypeUtils.
        /// </summary>
        internal byte[] GetCachedFile()
        {
            if (string.IsNullOrEmpty(CacheFilePath))
                return null;

            if (!File.Exists(CacheFilePath))
                return null;

            return TypeUtils.GetFileDataFromDisk(CacheFilePath);
        }

        /// <summary>
        /// Returns null under the same conditions as GetCachedFile.
        /// </summary>
        internal Encoding GetMetadataEncoding()
        {
            if (string.IsNullOrEmpty(CacheFilePath))
                return null;

            if (!File.Exists(CacheFilePath))
                return null;

            // Use "detectEncodingFromByteOrderMarks:true" to detect encoding in case missing root element info
            Encoding metadataEncoding;
            using (var reader = new StreamReader(CacheFilePath, detectEncodingFromByteOrderMarks: true))
            {
                // Peek reads the byte order mark first, so CurrentEncoding reflects the detected encoding.
                reader.Peek();
                // Without a byte order mark the reader keeps its UTF-8 default, so a file without
                // one reports UTF-8 whatever its contents.
                metadataEncoding = reader.CurrentEncoding;
            }
            return metadataEncoding;
        }


        [DataMember]
        public string MetadataXML { get; set; }

        [DataMember]
        public long SecurityContextID
        {
            get { return _securityContextID; }
            set { _securityContextID = value; }
        }

        #endregion end survice contract properties

        #region IEquatable implementation

        /// <summary>
        /// Both operators go through the static object.Equals, which treats two nulls as equal and
        /// one null as unequal, and otherwise calls the Equals override.
        /// </summary>
        public static bool operator ==(DsMetadata metadata1, DsMetadata metadata2)
        {
            return Equals(metadata1, metadata2);
        }
        public static bool operator !=(DsMetadata metadata1, DsMetadata metadata2)
        {
            return !Equals(metadata1, metadata2);
        }

        public override bool Equals(object obj)
        {
            var item = obj as DsMetadata;
            if (ReferenceEquals(item, null))
                return false;
            // Compares the XML text ordinally, so two instances with different DSIDs but identical
            // XML are equal.
            return ElementType == item.ElementType && this.MetadataXML == item.MetadataXML;
        }
        
        public bool Equals(DsMetadata other)
        {
            // This uses the overloaded == operator, which is true only when other is null.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }
            
            return Equals(other.MetadataXML, this.MetadataXML);
        }

        /// <summary>
        /// Hashes the same text that Equals compares, so equal instances hash alike; null XML
        /// hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return this.MetadataXML == null ? 0 : this.MetadataXML.GetHashCode();
        }

        #endregion

        #region Instance methods

        public bool HasValue()
        {
            return !string.IsNullOrEmpty(this.MetadataXML);
        }

        public static bool HasValue(DsMetadata metadata)
        {
            return metadata == null ? false : !string.IsNullOrEmpty(metadata.MetadataXML);
        }

        /// <summary>
        /// New means no XML and an ID that DSID.IsNullOrEmpty accepts, so an element with a saved
        /// ID but empty XML is not new.
        /// </summary>
        public bool IsNew()
        {
            return !this.HasValue() && DSID.IsNullOrEmpty(this.DSID);
        }

        /// <summary>
        /// A null reference counts as new.
        /// </summary>
        public static bool IsNew(DsMetadata metadata)
        {
            if (metadata == null)
            {
                return true;
            }

            return !HasValue(metadata) && DSID.IsNullOrEmpty(metadata.DSID);
        }
        #endregion

        #region Static methods

        public static DsMetadata GetMetadata(DSID metadataID)
        {
            return DSInstance.Service.MetadataMethods.GetMetadata(metadataID);
        }

        #endregion

        #region ISaveable implementation

        public void Save()
        {
            Service.MetadataMethods.SaveMetadata(this);
        }

        public void Save(DsFile sourceImage)
        {
            Service.MetadataMethods.SaveMetadata(this, sourceImage);
        }

        #endregion
    }
}
