using System;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Serialization.CSharp
{
    /// <summary>
    /// An ordered collection of typed values that the value serializers turn into bytes and back.
    /// </summary>
    public interface ISerializableValueCollection : ISerializableCrate
    {
        int Count { get; }

        void AddValue(DataTypeDefinition dataType, Object value);

        DataTypeDefinition GetDataType(int index);

        Object GetValue(int index);

        void Clear();
    }
}
