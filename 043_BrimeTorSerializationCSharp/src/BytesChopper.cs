/*
 * Hands out consecutive slices of a byte array, starting at a given offset, and tracks the read
 * position in a non-writable MemoryStream over that same array.
 */
using System;
using System.IO;

namespace BrimeTor.Serialization.CSharp
{
    public class BytesChopper
    {
        private readonly byte[] bytes;
        private readonly MemoryStream stream;

        public BytesChopper(byte[] bytes, int initialOffset)
        {
            this.bytes = bytes;
            stream = new MemoryStream(bytes, false);
            stream.Position = initialOffset;
        }

        public byte[] Chop(int numberOfBytes)
        {
            if (numberOfBytes > BytesLeft)
            {
                string error = string.Format("Cannot chop {0} bytes because there are only {1} bytes left.",
                    numberOfBytes, BytesLeft);
                throw new InvalidOperationException(error);
            }

            byte[] chopped = new byte[numberOfBytes];
            stream.Read(chopped, 0, numberOfBytes);

            return chopped;
        }

        public int BytesLeft
        {
            get
            {
                // The remaining count is the array length minus the stream position. For example,
                // a 10-byte array opened at offset 4 gives 6, and after Chop(4) it gives 2.
                return bytes.Length - (int)stream.Position;
            }
        }
    }
}
