using BrimeTor.Common.CSharp;

namespace BrimeTor.Serialization.CSharp
{
    /// <summary>
    /// Interface for Serializable values serialization.
    /// This interface is used to serialize data to bytes.
    /// </summary>
    public interface IValueSerializer
    {
        /// <summary>
        /// Writes values to bytes; the single-value form appends one value of the given data type
        /// to the builder.
        /// </summary>
        void SerializeValues(ISerializableValueCollection values);
        void SerializeValue(DataTypeDefinition dataType, object value, BytesBuilder bytesBuilder);
    }
}
