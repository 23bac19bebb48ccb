/*
 * Splits a file into fixed-size parts and returns one part at a time. The part count is a ceiling
 * division of the file length by the part size. A part is read by seeking to its index times the
 * part size. The last part is shorter when the length is not a multiple of the size. All file
 * access goes through IFileSystem.
 */
using System.IO;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files
{
    public class FileSplitter : IFileSplitter
    {
        private readonly IFileSystem fileSystem;


        public FileSplitter(IFileSystem fileSystem)
        {
            this.fileSystem = fileSystem;
        }


        public int GetNumberOfParts(string filePath, int partSizeInBytes)
        {
            long bytes = fileSystem.GetFileLengthInBytes(filePath);
            return GetNumberOfParts(bytes, partSizeInBytes);
        }

        private int GetNumberOfParts(long bytes, int partSizeInBytes)
        {
            // Example: 10 bytes with 4-byte parts gives 2 full parts plus a remainder of 2, so 3
            // parts. An empty file gives 0 parts, and a part size of 0 throws
            // DivideByZeroException.
            int numberOfParts = (int)(bytes / partSizeInBytes);
            bool fileCanNotBeFullyDividedBySize = (bytes % partSizeInBytes) != 0;
            bool lastPartShouldBeAdded = fileCanNotBeFullyDividedBySize;
            if (lastPartShouldBeAdded)
            {
                return numberOfParts + 1;
            }
            else
            {
                return numberOfParts;
            }
        }

        public byte[] GetFilePart(string filePath, int partSizeInBytes, int partIndex)
        {
            using (var filestream = fileSystem.ReadFileBytes(filePath))
            {
                // The count is recomputed from the open stream's length, not from
                // GetFileLengthInBytes.
                int numberOfParts = GetNumberOfParts(filestream.Length, partSizeInBytes);

                // Valid indexes run from 0 to numberOfParts minus 1. For an empty file every index
                // is out of range.
                if (partIndex < 0 || partIndex >= numberOfParts)
                {
                    throw new System.IndexOutOfRangeException("File index is out of range.");
                }

                // Casting to long before multiplying keeps the offset from overflowing int for
                // files over 2 GB.
                long offset = (long)partIndex * partSizeInBytes;
                filestream.Seek(offset, SeekOrigin.Begin);

                byte[] partBytes = new byte[partSizeInBytes];
                int numberOfReadBytes = filestream.Read(partBytes, 0, partSizeInBytes);
                // Example: part 2 of a 10-byte file with 4-byte parts reads 2 bytes, so a 2-byte
                // array is returned.
                if (numberOfReadBytes < partSizeInBytes)
                {
                    return TrimByteArray(partBytes, numberOfReadBytes);
                }
                else
                {
                    return partBytes;
                }
            }
        }

        private byte[] TrimByteArray(byte[] byteArray, int length)
        {
            var trimmedByteArray = new byte[length];
            System.Array.Copy(byteArray, trimmedByteArray, length);
            return trimmedByteArray;
        }
    }
}
