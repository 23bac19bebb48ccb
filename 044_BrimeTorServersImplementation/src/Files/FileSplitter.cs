using System;
using System.IO;

namespace BrimeTor.Servers.Implementation.Files
{
    /// <summary>
    /// Implements functionality to split a byte array into blocks of a predefined size.
    /// </summary>
    public class FileSplitter : IFileSplitter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSplitter"/> class.
        /// </summary>
        /// <param name="fileSystem">File system to be used for reading files.</param>
        public FileSplitter(IFileSystem fileSystem)
        {
            this.fileSystem = fileSystem;
        }

        /// <summary>
        /// Gets the number of parts of file with the specified size.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="partSizeInBytes">Size of the part in bytes.</param>
        /// <returns>Number of parts expected.</returns>
        public int GetNumberOfParts(string filePath, int partSizeInBytes)
        {
            var length = fileSystem.GetFileLengthInBytes(filePath);
            return GetNumberOfParts(length, partSizeInBytes);
        }

        private static int GetNumberOfParts(long bytes, int partSizeInBytes)
        {
            // Ceiling division: 10 bytes in parts of 4 gives 2 whole parts plus 1 for the
            // remainder, so 3. An empty file gives 0 parts, and a part size of 0 throws.
            var part = (int)(bytes / partSizeInBytes);

            if (bytes % partSizeInBytes != 0)
            {
                return part + 1;
            }

            return part;
        }

        /// <summary>
        /// Gets the file part.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="partSizeInBytes">Size of the part in bytes.</param>
        /// <param name="partIndex">Index of the part.</param>
        /// <returns>A file part.</returns>
        /// <exception cref="System.IndexOutOfRangeException">The part index is out of range.</exception>
        public byte[] GetFilePart(string filePath, int partSizeInBytes, int partIndex)
        {
            using (var stream = fileSystem.ReadFileBytes(filePath))
            {
                // Part count is taken from the open stream rather than a separate length query, so
                // the bound check matches the bytes that will be read.
                var numberOfParts = GetNumberOfParts(stream.Length, partSizeInBytes);

                // With an empty file every index is rejected.
                if ((partIndex < 0) || (partIndex >= numberOfParts))
                {
                    throw new IndexOutOfRangeException("File index is out of range.");
                }

                // The product is widened to long first so offsets past 2 GB do not overflow int.
                var offset = (long)partIndex * partSizeInBytes;
                stream.Seek(offset, SeekOrigin.Begin); // set position of file pointer
                var buffer = new byte[partSizeInBytes];
                // A single Read may return fewer bytes than asked; only the last part is expected
                // to be short.
                var count = stream.Read(buffer, 0, partSizeInBytes); // read chunk into byte array

                // Only a short read is trimmed, e.g. the last part of a 10-byte file with 4-byte
                // parts holds 2 bytes.
                return count < partSizeInBytes ? TrimByteArray(buffer, count) : buffer;
            }
        }

        private static byte[] TrimByteArray(byte[] byteArray, int length)
        {
            var buffer = new byte[length];
            Array.Copy(byteArray, buffer, length);
            return buffer;
        }

        private readonly IFileSystem fileSystem;
    }
}
