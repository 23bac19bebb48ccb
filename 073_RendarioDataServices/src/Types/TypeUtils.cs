using System;
using System.Collections;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Shared helpers for checksums, storage paths, file IO, severity ranks and serialization.
    /// </summary>
    internal class TypeUtils
    {
        public const string InvalidFileCharacterDefaultSubstitute = "_";

        /// <summary>
        /// One shared MD5 instance. HashAlgorithm instances are not thread-safe, so
        /// ComputeMd5Checksum locks it while hashing.
        /// </summary>
        private static readonly MD5 Md5 = MD5.Create();
        /// <summary>
        /// The leading dot is optional and applies only to the first alternative. The pattern is
        /// unanchored, so it also matches text such as ".ximage.png" anywhere inside the checked
        /// string.
        /// </summary>
        private static readonly Regex KnownFileExtensionRegex = new Regex(@"\.?bcf|bmp|ccube|csv|emd|frs|jpeg|jpg|mp3|png|rtl|tif|tiff|tmp|xml|xrml|zip", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        #region Methods

        /// <summary>
        /// Computes the md5 checksum of the given string and returns the result as a byte array
        /// </summary>
        public static byte[] ComputeMd5Checksum(string stringToHash)
        {
            if (string.IsNullOrEmpty(stringToHash))
            {
                throw new ArgumentException("stringToHash cannot be null or empty.");
            }

            // UTF-16 bytes, so this hash differs from GetMd5Checksum(string), which uses ASCII,
            // for the same text.
            byte[] unicodeBytes = Encoding.Unicode.GetBytes(stringToHash);
            lock (Md5)
            {
                return Md5.ComputeHash(unicodeBytes);
            }
        }

        /// <summary>
        /// Computes the md5 checksum of the given datatable
        /// </summary>
        public static byte[] ComputeMd5Checksum(DataTable dataTableToHash)
        {
            // The table's XML form is hashed, so it changes with column order, schema and
            // formatting, not only with the data.
            MemoryStream stream = new MemoryStream();
            dataTableToHash.WriteXml(stream);
            byte[] hashValue;
            lock (TypeUtils.Md5)
            {
                hashValue = TypeUtils.Md5.ComputeHash(stream.ToArray());
            }

            return hashValue;
        }

        #region Checksum
        /// <summary>
        /// Computes the md5 checksum for:
        /// - <code>ItemFile</code>: hash is computed over the <code>BinaryData</code> property of the item
        /// </summary>
        /// <example>
        /// Example of usage (GetFileChecksum does the work):
        /// <code>
        /// // create a file object
        /// ItemFile itemFile = new ItemFile();
        /// 
        /// // some type of data to hash
        /// itemFile.BinaryData = OpenImage(@"..\Images\SomeImage.Tif");  // OpenImage returns a single dimensional byte array
        /// 
        /// // let the API compute the hash
        /// itemFile.ComputeMd5Checksum(); // this writes the computed hash back to the checksum property
        /// 
        /// // retrieve a copy of the checksum
        /// byte[] containerChecksum = itemFile.Checksum;
        /// </code>
        /// </example>
        /// <remarks>
        /// This method will fail if the binaryData property is uninitialized or empty/null
        /// </remarks>
        public static byte[] GetMd5Checksum(byte[] binaryData)
        {
            if (binaryData == null || binaryData.Length == 0)
                throw new ArgumentException("binaryData property was empty or not initialized. Cannot compute hash.", "binaryData");

            // A new provider on each call avoids sharing state. For a string, the result differs
            // from ComputeMd5Checksum because the encoding differs.
            MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
            return md5Provider.ComputeHash(binaryData);
        }

        public static byte[] GetMd5Checksum(string stringData)
        {
            if (string.IsNullOrEmpty(stringData))
            {
                throw new ArgumentException("stringData property was empty or not initialized. Cannot compute hash.", "stringData");
            }
            // ASCII turns every non-ASCII character into '?', so different strings can produce the
            // same hash.
            return GetMd5Checksum(Encoding.ASCII.GetBytes(stringData));
        }

        /// <summary>
        /// Computes the Sha1 checksum for the Item, with special logic for ItemFile objects
        /// </summary>
        public static byte[] GetSha1Checksum(byte[] binaryData)
        {
            if (binaryData == null || binaryData.Length == 0)
                throw new ArgumentException("Object's binaryData property was empty or not initialized. Cannot compute hash.");

            SHA1CryptoServiceProvider sha1Provider = new SHA1CryptoServiceProvider();
            return sha1Provider.ComputeHash(binaryData);
        }
        #endregion Checksum

        #region File methods
        internal static string GetExtendedStoragePath(string rootStoragePath)
        {
            return GetExtendedStoragePath(rootStoragePath, null);
        }

        internal static string GetExtendedStoragePath(string rootStoragePath, string subfolder)
        {
            // Files are grouped by month, for example root\sub\2024-03. The folder comes from the
            // local clock at call time, so files saved around month end go to different folders.
            string baseFilePath = (string.IsNullOrEmpty(subfolder)) ? rootStoragePath : Path.Combine(rootStoragePath, subfolder);
            baseFilePath = Path.Combine(baseFilePath, DateTimeOffset.Now.ToString("yyyy-MM"));
            if (!Directory.Exists(baseFilePath))
            {
                // CreateDirectory also makes any missing parent folders. Another process creating
                // the folder at the same moment does not cause an error.
                Directory.CreateDirectory(baseFilePath);
            }
            return baseFilePath;
        }

        internal static void SaveFileToDisk(string filePath, byte[] binaryData)
        {
            try
            {
                // Overwrites any existing file. Every failure is wrapped in DSException, and the
                // original is kept as the inner exception.
                File.WriteAllBytes(filePath, binaryData);
            }

            catch (Exception e)
            {
                throw new DSException("Error saving file to disk.", e);
            }
        }

        internal static byte[] GetFileDataFromDisk(string filePath)
        {
            try
            {
                return File.ReadAllBytes(filePath);
            }

            catch (Exception e)
            {
                throw new DSIOException("Error retrieving file from disk.", e);
            }
        }

        internal static Types.FileBinaryDataStatus GetFileBinaryDataStatus(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return Types.FileBinaryDataStatus.FileReadErrorFileNotFound;
            }

            try
            {
                // Opens and closes the file at once only to test read access. The result can
                // change before the file is really read.
                using(File.Open(filePath, FileMode.Open, FileAccess.Read)){}
                return Types.FileBinaryDataStatus.FileExistsAndCanBeRead;
            }
            catch (Exception e)
            {
                // Sorting by message text depends on the English framework message. Localized
                // messages fall into the unknown read error.
                return e.Message.Contains("cannot access the file")
                    ? Types.FileBinaryDataStatus.FileReadErrorErrorAccessingFile
                    : Types.FileBinaryDataStatus.FileReadErrorUnknown;
            }
        }

        /// <summary>
        /// This combines the relative and base path and ensures there is a correct extension on the file.
        /// Extension is only evaluated if one is not supplied in the base-file name.
        /// </summary>
        /// <param name="relativePath">The relative path.</param>
        /// <param name="baseFileName">Name of the base file.</param>
        /// <param name="fileExtension">The file extension.</param>
        /// <param name="substituteForInvalidCharacters">The substitute for invalid characters.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Bubbling up the exception is not the desired behavior")]
        internal static string GetFilePath(string relativePath, string baseFileName, string fileExtension, string substituteForInvalidCharacters = InvalidFileCharacterDefaultSubstitute)
        {
            // Both parts are cleaned first, so the dots in baseFileName survive. Dots are not
            // invalid file name characters.
            string filePath = Path.Combine(CleanFilePath(relativePath, substituteForInvalidCharacters), CleanFilePath(baseFileName, substituteForInvalidCharacters));
            if (!string.IsNullOrEmpty(fileExtension))
            {
                // baseFileName is checked before cleaning. A null baseFileName with an extension
                // throws here.
                if (baseFileName.Contains("."))
                {
                    try
                    {
                        // Example: "scan.img" with extension "tiff" tries "scan.img.tiff". If that
                        // file already exists, it is returned as is.
                        string validFileName = string.Format("{0}.{1}", filePath, fileExtension.Replace(".", string.Empty));
                        if (File.Exists(validFileName))
                        {
                            return validFileName;
                        }
                    }
                    catch
                    {
                    }
                    // Not a valid file ... but trim the conflicting extension. If it exists, use it. 
                    // ex. student appends .img, which conflicts with (unknown) extension. So extension is tiff, when .img makes more sense.
                    // This is not a fix-all solution, just one to attempt to reconcile how extensions work.
                    if (filePath.LastIndexOf(".", System.StringComparison.Ordinal) > 0)
                    {
                        // The existing extension is checked against the known list. An unknown
                        // one, such as ".img", gets the requested extension appended.
                        string appendedExtension = filePath.Substring(filePath.LastIndexOf(".", System.StringComparison.Ordinal));
                        // well-known extension case. Only trust if it is a known format.
                        // ex. if .bmp, we don't make it .bmp.tif, because .bmp.? is well-known.
                        if (!KnownFileExtensionRegex.Match(appendedExtension).Success)
                        {
                            filePath = filePath + "." + fileExtension.Replace(".", string.Empty);
                        }
                    }
                }
                // Always runs when an extension is given. It replaces only the last extension, so
                // "scan.img.tiff" stays as it is, while "scan.bmp" becomes "scan.tiff".
                filePath = Path.ChangeExtension(filePath, fileExtension);
            }
            return filePath;
        }

        /// <summary>
        /// Cleans the name of the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="substituteForInvalidCharacters">The default substitute for invalid characters.</param>
        /// <returns></returns>
        internal static string CleanFileName(string fileName, string substituteForInvalidCharacters = InvalidFileCharacterDefaultSubstitute)
        {
            return CleanFilePath(fileName, substituteForInvalidCharacters);
        }
        /// <summary>
        /// Cleans the file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="substituteForInvalidCharacters">The default substitute for invalid characters.</param>
        /// <returns></returns>
        internal static string CleanFilePath(string filePath, string substituteForInvalidCharacters = InvalidFileCharacterDefaultSubstitute)
        {
            // do not modify the drive designator of valid absolute paths
            string uncText = null;
            string uncLessPath = filePath;
            // Path separators are kept so that whole paths can be cleaned. ':' is still replaced,
            // except for a drive root at the start, which is split off below.
            var charactersToReplace = Path.GetInvalidFileNameChars().Except(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });

            // check for reasonable substitution characters, and UNC patterns
            if (substituteForInvalidCharacters.Any(charactersToReplace.Contains))
                throw new ArgumentException("Could not clean file path, replacement characters invalid: " + substituteForInvalidCharacters);

            // The match is not anchored. Only a drive root in the first three characters is split
            // off correctly.
            if (Regex.IsMatch(filePath, @"[a-zA-Z]:[/\\]"))
            {
                // For "C:\data" the root is "C:\" and the rest is "data", so the drive colon is
                // not replaced.
                uncText = Path.GetPathRoot(filePath.Substring(0, 3));
                uncLessPath = filePath.Substring(uncText.Length);
            }
            // When no drive root is found, uncText is null and the concatenation treats it as
            // empty.
            return uncText + charactersToReplace.Aggregate(uncLessPath, (current, c) => current.Replace(c.ToString(), substituteForInvalidCharacters));
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Bubbling up the real exceptions is not the desired behavior for this method.")]
        internal static void DeleteFileFromDisk(string filePath)
        {
            DeleteFileFromDisk(filePath, null);
        }

        /// <summary>
        /// Deletes a file from disk and checks for exceptions
        /// </summary>
        /// <param name="filePath">The path of the file to delete</param>
        /// <param name="args">method arguments to use</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Bubbling up the real exceptions is not the desired behavior for this method.")]
        internal static void DeleteFileFromDisk(string filePath, DeleteElementMethodArgs args)
        {
            // With no args, every caught error except a missing folder is rethrown.
            var ignorePhysicalFileDeleteError = false;
            if (args != null)
            {
                ignorePhysicalFileDeleteError = args.IgnorePhysicalFileDeleteError;
            }
            var isRecoverableException = false;

            Exception ex = null;
            try
            {
                if (File.Exists(filePath))
                {
                    // Clears attributes such as read-only, which would otherwise make File.Delete
                    // throw UnauthorizedAccessException.
                    File.SetAttributes(filePath, default(FileAttributes));
                    File.Delete(filePath);
                }
            }
            catch (ArgumentNullException e)
            {
                ex = e;
            }
            catch (ArgumentException e)
            {
                ex = e;
            }
            catch (DirectoryNotFoundException)
            {
            }
            catch (PathTooLongException e)
            {
                ex = e;
                isRecoverableException = true;
            }
            catch (IOException e)
            {
                ex = e;
                isRecoverableException = true;
            }
            catch (NotSupportedException e)
            {
                ex = e;
            }
            catch (UnauthorizedAccessException e)
            {
                ex = e;
                isRecoverableException = true;
            }
            // Bad-path errors (null, argument, not supported) always throw. Errors that may clear
            // up later are swallowed only when the caller asks.
            if (ex != null && !(ignorePhysicalFileDeleteError && isRecoverableException))
            {
                throw new DSException("Error deleting file from disk. See InnerException for details", ex);
            }
        }
        #endregion File methods

        /// <summary>
        /// Returns the rank of the given severity, lower ranks being more severe
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int HealthSeverity(DSSeverity value)
        {
            // Lower rank means more severe. Error ranks above Critical here. Unmapped values rank
            // 99, so they sort as the least severe.
            switch (value)
            {
                case DSSeverity.Error:
                    return 1;
                case DSSeverity.Critical:
                    return 2;
                case DSSeverity.Warning:
                    return 3;
                case DSSeverity.Caution:
                    return 4;
                case DSSeverity.Okay:
                    return 5;
                case DSSeverity.Good:
                    return 6;
                default:
                    return 99;
            }
        }

        public static DSSeverity HealthSeverityRankToSeverity(int severityRank)
        {
            // Inverse of HealthSeverity for ranks 1 to 6. Any other rank, including 99, gives
            // Unknown.
            switch (severityRank)
            {
                case (1):
                    return DSSeverity.Error;
                case (2):
                    return DSSeverity.Critical;
                case (3):
                    return DSSeverity.Warning;
                case (4):
                    return DSSeverity.Caution;
                case (5):
                    return DSSeverity.Okay;
                case (6):
                    return DSSeverity.Good;
                default:
                    return DSSeverity.Unknown;

            }
        }

        /// <summary>
        /// Returns the first string value in the given set that is not null or empty
        /// </summary>
        public static string Coalesce(params string[] values)
        {
            // A null params array throws NullReferenceException. No arguments, or all empty,
            // returns an empty string, never null.
            for (int i = 0; i < values.Length; i++)
            {
                if (!String.IsNullOrEmpty(values[i])) return values[i];
            }
            return String.Empty;
        }

        /// <summary>
        /// Serializes the given object to an XML string
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string DataContractSerialize(object obj)
        {
            // The StreamReader owns ms and disposes it on exit. Its encoding detection reads the
            // serializer's UTF-8 output.
            using (MemoryStream ms = new MemoryStream())
            using (StreamReader reader = new StreamReader(ms))
            {
                DataContractSerializer serializer = new DataContractSerializer(obj.GetType());
                serializer.WriteObject(ms, obj);
                // Rewinds the stream, because after WriteObject it sits at the end and ReadToEnd
                // would return nothing.
                ms.Position = 0;
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Deserializes the given object from XML 
        /// using the type <paramref name="toType"/>.
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="toType">The type to deserialize to</param>
        /// <returns></returns>
        public static object DataContractDeserialize(string xml, Type toType)
        {
            using (Stream stream = new MemoryStream())
            {
                // The text is written as UTF-8. An XML declaration naming another encoding would
                // not match these bytes.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xml);
                stream.Write(data, 0, data.Length);
                stream.Position = 0;
                // toType must be the data contract type, or a base type whose KnownTypes cover the
                // serialized type.
                DataContractSerializer serializer = new DataContractSerializer(toType);
                return serializer.ReadObject(stream);
            }
        }
        /// <summary>
        /// Checks the equality of two IList instances
        /// </summary>
        /// <typeparam name="T">IList type</typeparam>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool ListEquals<T>(T source, T target)
            where T : IList
        {
            // Two nulls, or the same list passed twice, count as equal.
            if (ReferenceEquals(source, target))
            {
                return true;
            }

            if ((source == null) || (target == null))
            {
                return false;
            }

            if (source.Count != target.Count)
            {
                return false;
            }

            // Compares item by item in order with Equals. Null items are equal only to null
            // items.
            for (int i = 0; i < source.Count; i++)
                if (!(Equals(source[i], target[i])))
                    return false;

            return true;
        }

        #endregion
    }
}
