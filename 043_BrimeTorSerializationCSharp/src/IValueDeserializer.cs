using System;
using System.Linq;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Serialization.CSharp
{
    /// <summary>
    /// Interface for Serializable values deserialization.
    /// This interface is used to deserialize data from bytes.
    /// </summary>
    public interface IValueDeserializer
    {
        /// <summary>
        /// Reads values from bytes; the single-value form takes the next value and its data type
        /// from the chopper.
        /// </summary>
        void DeserializeValues(ISerializableValueCollection values);

        void DeserializeValue(BytesChopper bytesChopper, out DataTypeDefinition dataType, out object value);
    }
}
