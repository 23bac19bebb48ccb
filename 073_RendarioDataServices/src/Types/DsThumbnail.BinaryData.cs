/*
 * Holds a thumbnail's bytes, along with the checks, conversions and disk storage built on them.
 * Every assignment to BinaryData runs validation, which sets FileExtension as a side effect.
 * Validation rejects data over the size limit and data whose leading bytes match neither accepted
 * header, while null or empty data skips the checks. SaveFileToDisk writes the bytes under a name
 * built from AssociatedFileDSID, but only while FilePath is empty. It then records the path and
 * caches MD5 and SHA-1 checksums, which the checksum getters return instead of recomputing.
 * GetFileFromDisk reloads the bytes through the validating setter.
 */
#region Imports
using System.Drawing;
using System.IO;
using System.Text;
using System.Runtime.Serialization;
using System;
using System.Collections.Generic;
#endregion

namespace Rendario.DataServices.Types
{
    public partial class DsThumbnail
    {
        public DsThumbnail()
        {
        }

        public DsThumbnail(byte[] binaryData)
        {
            this.BinaryData = binaryData;
        }

        public DsThumbnail(Stream stream)
        {
            // A MemoryStream is read whole; any other stream type is copied from its current position.
            MemoryStream memoryStream = stream as MemoryStream;
            if (memoryStream == null)
            {
                memoryStream = new MemoryStream();
                stream.CopyTo(memoryStream);
            }
            byte[] bytes = memoryStream.ToArray();
            this.BinaryData = bytes;
        }

        [DataMember]
        public byte[] BinaryData
        {
            get { return this.binaryData; }
            set
            {
                binaryData = value;
                // This also runs when the data contract serializer fills this property, because it
                // assigns through the setter, so each constructor, deserialization and
                // GetFileFromDisk can throw.
                validateThumbnail();
            }
        }

        [DataMember]
        public string FileExtension { get; private set; }

        /// <summary>
        /// DSID of File for which this Thumbnail is associated. (Optional)
        /// </summary>
        [DataMember]
        public DSID AssociatedFileDSID { get; set; }

        [DataMember]
        internal string FilePath { get; set; }

        private void validateThumbnail()
        {
            if (binaryData == null || binaryData.Length == 0)
            {
                return;
            }

            // Integer division makes the limit 266 * 1024 bytes, exclusive. For example, 272,383
            // bytes gives 265 and passes, while 272,384 bytes gives 266 and throws.
            if((binaryData.Length/1024) > 265)
            {
                throw new DSArgumentException("Thumbnails can not be more than 265kb.");
            }
            
            if (!validHeader())
            {
                throw new DSArgumentException("Thumbnails may only be Jpeg or Png files.");
            }
        }

        private bool validHeader()
        {
            bool isMatch = false;
            MemoryStream stream = new MemoryStream(binaryData);
            
            if(stream.Length > 0)
            {
                var header = new byte[4];
                
                // The first entry maps to JpegImage and the second to PngImage in the assignment
                // below. Matching is by string prefix, so the three-byte entry matches on the
                // first three bytes alone.
                var headerList = new List<string> {
                    Encoding.Default.GetString(new byte[] { 0xFF, 0xD8, 0xFF }), 
                    Encoding.Default.GetString(new byte[] { 0x89, 0x50, 0x4E, 0x47 })
                };

                // When the data is shorter than four bytes, the remaining header bytes stay zero.
                stream.Read(header, 0, header.Length);

                foreach(var hdr in headerList)
                {
                    if (Encoding.Default.GetString(header).StartsWith(hdr))
                    {
                        isMatch = true;
                        FileExtension = hdr.Equals(headerList[0]) ? FileExtensions.JpegImage : FileExtensions.PngImage;
                        break;
                    }
                }
            }

            return isMatch;
        }

        public byte[] GetMd5Checksum()
        {
            // Without a cached value, the checksum is recomputed on every call and is not stored.
            if (md5Checksum == null || md5Checksum.Length == 0)
                return TypeUtils.GetMd5Checksum(this.BinaryData);

            return md5Checksum;
        }

        public byte[] GetSha1Checksum()
        {
            if (sha1Checksum == null || sha1Checksum.Length == 0)
                return TypeUtils.GetSha1Checksum(this.BinaryData);

            return sha1Checksum;
        }

        /// <summary>
        /// Converts BinaryData to an Image.
        /// </summary>
        /// <returns>Image</returns>
        public Image ToImage()
        {
            if (binaryData == null || binaryData.Length == 0)
                return null;

            Image image;

            MemoryStream stream = new MemoryStream(binaryData);
            {
                try
                {
                    // The stream is left open because GDI+ may still need the source stream for
                    // the image's lifetime.
                    image = Image.FromStream(stream, true, false);
                }
                catch (Exception ex)
                {
                    throw new DSException("Unable to create Image from BinaryData.  See inner exception for details.", ex);
                }
            }

            return image;
        }

        internal string SaveFileToDisk(string rootStoragePath, DSID associatedFileID)
        {
            return SaveFileToDisk(rootStoragePath, associatedFileID, null);
        }

        internal string SaveFileToDisk(string rootStoragePath, DSID associatedFileID, string subfolder)
        {
            // AssociatedFileDSID is overwritten before saving because the file name is built from
            // it.
            AssociatedFileDSID = associatedFileID;

            return SaveFileToDisk(rootStoragePath, subfolder);
        }

        internal string SaveFileToDisk(string rootStoragePath)
        {
            // The cast selects the (string, string) overload; a bare null would be ambiguous with
            // the (string, DSID) overload.
            return SaveFileToDisk(rootStoragePath, (string)null);
        }

        internal string SaveFileToDisk(string rootStoragePath, string subfolder)
        {
            string fullPath = TypeUtils.GetExtendedStoragePath(rootStoragePath, subfolder);
            // AssociatedFileDSID must already be set, since its GuidValue plus the suffix forms
            // the base name and the extension comes from validation.
            string filename = AssociatedFileDSID.GuidValue + "_tn";
            string filepath = TypeUtils.GetFilePath(fullPath, filename, FileExtension, "_");

            // Once FilePath is set, nothing is written again, but the newly built path is still
            // returned rather than the stored FilePath.
            if (String.IsNullOrEmpty(FilePath))
            {
                TypeUtils.SaveFileToDisk(filepath, BinaryData);

                FilePath = filepath;
                md5Checksum = TypeUtils.GetMd5Checksum(BinaryData);
                sha1Checksum = TypeUtils.GetSha1Checksum(BinaryData);
            }

            return filepath;
        }

        /// <summary>
        /// Sets the BinaryData by using the FilePath
        /// </summary>
        internal void GetFileFromDisk()
        {
            if (!String.IsNullOrEmpty(FilePath))
            {
                // Assigning through the property re-runs validation and resets FileExtension from
                // the loaded bytes.
                BinaryData = TypeUtils.GetFileDataFromDisk(FilePath);
            }
        }
    }
}
