namespace BrimeTor.Serialization.CSharp
{
    /// <summary>
    /// Represents a data that can be serialized.
    /// </summary>
    public interface ISerializableCrate
    {
        /// <summary>
        /// Data that can hold its serialized form as raw bytes, put in and taken out whole.
        /// </summary>
        bool IsSerialized { get; }

        void InjectSerializedBytes(byte[] bytes);

        byte[] ExtractSerializedBytes();
    }
}
