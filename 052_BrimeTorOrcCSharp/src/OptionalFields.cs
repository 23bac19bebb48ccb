using System;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class represents a list of optional fields to be included with protocol elements.
    /// </summary>
    internal class OptionalFields : IEnumerable<OptionalField>, ISerializableCrate
    {
        #region Private fields

        /// <summary>
        /// The order of fields in this list is insertion order. Enumeration and GetField index both
        /// follow it, and duplicate field types are allowed.
        /// </summary>
        private readonly List<OptionalField> fields;
        /// <summary>
        /// This holds raw bytes injected by a serializer. It is independent of the fields list, so
        /// adding fields does not update it, and it stays null until injected.
        /// </summary>
        private byte[] serializedBytes;

        #endregion

        #region Public methods

        /// <summary>
        /// Instantiates the OptionalField class.
        /// </summary>
        public OptionalFields()
        {
            fields = new List<OptionalField>();
        }

        /// <summary>
        /// Gets the optional field of a given index in the list.
        /// </summary>
        /// <remarks>
        /// This property is present for compatibility with the used Newtonsoft JSON library only. 
        /// You should never call this property.
        /// </remarks>
        public object this[int index]
        {
            get
            {
                // The indexer returns object and forwards to GetField. An index out of range
                // throws the list's ArgumentOutOfRangeException.
                return this.GetField(index);
            }
        }

        /// <summary>
        /// Adds an optional field to the list.
        /// </summary>
        /// <param name="field">An optional field to be added.</param>
        public void AddField(OptionalField field)
        {
            fields.Add(field);
        }

        /// <summary>
        /// Gets an optional field by index.
        /// </summary>
        /// <param name="index">A 0-based index of the field to be retrieved.</param>
        /// <returns>An optional field</returns>
        public OptionalField GetField(int index)
        {
            return fields[index];
        }

        /// <summary>
        /// Gets the field enumerator.
        /// </summary>
        /// <returns>The field enumerator.</returns>
        public IEnumerator<OptionalField> GetEnumerator()
        {
            return fields.GetEnumerator();
        }

        /// <summary>
        /// Gets the field enumerator (non-generic).
        /// </summary>
        /// <returns>The field enumerator.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return fields.GetEnumerator();
        }

        #endregion

        #region ISerializeableCrate implementation for the purpose of Nancy body deserialization override

        /// <summary>
        /// Indicates if there is serialized/stored form of this object.
        /// </summary>
        /// <remarks>
        /// This property is present for compatibility with the used Newtonsoft JSON library only. 
        /// You should never call this property.
        /// </remarks>
        public bool IsSerialized
        {
            // This always throws NotSupportedException. Any caller that checks IsSerialized before
            // using SerializedBytes will fail here.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Provides serialized form of this object.  
        /// </summary>
        /// <remarks>
        /// This property is present for compatibility with the used Newtonsoft JSON library only. 
        /// You should never call this property.
        /// </remarks>
        public byte[] SerializedBytes
        {
            get { return serializedBytes; }
        }

        /// <summary>
        /// Injects serialized form of this object.
        /// </summary>
        /// <remarks>
        /// This method is present for compatibility with the used Newtonsoft JSON library only. 
        /// You should never call this method.
        /// </remarks>
        public void InjectSerializedBytes(byte[] serializedBytes)
        {
            // This stores the caller's array reference and does not copy it. Later changes to that
            // array are visible through SerializedBytes and ExtractSerializedBytes.
            this.serializedBytes = serializedBytes;
        }

        /// <summary>
        /// Provides serialized form of this object.
        /// </summary>
        /// <remarks>
        /// This method is present for compatibility with the used Newtonsoft JSON library only. 
        /// You should never call this method.
        /// </remarks>
        public byte[] ExtractSerializedBytes()
        {
            return this.serializedBytes;
        }
       #endregion
    }
}
