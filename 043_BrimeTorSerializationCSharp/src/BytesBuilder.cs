using System.IO;

namespace BrimeTor.Serialization.CSharp
{
    /// <summary>
    /// Appends bytes to a growing buffer; CloseAndGetBytes ends the building and returns them.
    /// </summary>
    public class BytesBuilder
    {
        private readonly MemoryStream stream = new MemoryStream();

        public void Write(byte value)
        {
            stream.WriteByte(value);
        }

        public void Write(bool value)
        {
            stream.WriteByte(value ? (byte)1 : (byte)0);
        }

        public void Write(byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }

        public byte[] CloseAndGetBytes()
        {
            stream.Close();
            return stream.ToArray();
        }
    }
}
