namespace BrimeTor.Serialization.CSharp
{
    /// <summary>
    /// Reads basic values from a chopper, as BasicValueDeserializer does.
    /// </summary>
    public static class BytesChopperExtensions
    {
        public static byte DeserializeByte(this BytesChopper bytesChopper)
        {
            return BasicValueDeserializer.DeserializeByte(bytesChopper);
        }

        public static int DeserializeInt32(this BytesChopper bytesChopper)
        {
            return BasicValueDeserializer.DeserializeInt32(bytesChopper);
        }

        public static string DeserializeString(this BytesChopper bytesChopper)
        {
            return BasicValueDeserializer.DeserializeString(bytesChopper);
        }

        public static byte[] DeserializeByteArray(this BytesChopper bytesChopper)
        {
            return BasicValueDeserializer.DeserializeByteArray(bytesChopper);
        }
    }
}
