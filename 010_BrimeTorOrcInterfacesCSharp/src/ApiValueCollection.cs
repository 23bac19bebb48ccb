/*
 * Keeps an ordered list of values, each paired with a data type definition, and can be switched
 * into a serialized state that holds only a byte array. The two states exclude each other. While
 * serialized, AddValue, Clear, Count and all value and type readers throw
 * InvalidOperationException. InjectSerializedBytes enters that state and ExtractSerializedBytes
 * leaves it. CallParameters, CallResult and StreamImpulseData build on this class.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Serialization.CSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BrimeTor.Orc.Interfaces.CSharp
{
    public class ApiValueCollection : ISerializableValueCollection
    {
        #region Construction
        public ApiValueCollection()
        {
            this.dataTypes = new List<DataTypeDefinition>();
            this.values = new List<Object>();
            this.isSerialized = false;
        }
        #endregion
        #region ISerializableCrate implementation
        public int               Count           { get { return this.GetLength(); } }
        public bool              IsSerialized    { get { return this.isSerialized; } }
        public Byte[]            SerializedBytes { get { return this.serializedBytes; } }
        #endregion
        #region ISerializableValueCollection implementation
        /// <summary>
        /// Virtual so subclasses can restrict what is added. The type and value go to the same
        /// index in the two parallel lists, and every reader relies on that pairing. Nulls and
        /// duplicates are accepted as given.
        /// </summary>
        public virtual void AddValue(DataTypeDefinition dataType, Object value)
        {
            if (this.isSerialized)
                throw new InvalidOperationException("Cannot add value into a serialized value collection.");

            this.dataTypes.Add(dataType);
            this.values.Add(value);
        }

        /// <summary>
        /// Backs the Count property, so even reading Count on a serialized collection throws.
        /// </summary>
        protected int GetLength()
        {
            if (this.isSerialized)
                throw new InvalidOperationException("Cannot tell number of values in a serialized value collection.");

            return this.values.Count;
        }

        /// <summary>
        /// Returns a read-only wrapper over the live list, not a snapshot, so values added later
        /// show through it.
        /// </summary>
        public IList<DataTypeDefinition> GetDataTypes()
        {
            if (this.isSerialized)
                throw new InvalidOperationException("Cannot read data types from a serialized value collection.");

            return new ReadOnlyCollection<DataTypeDefinition>(this.dataTypes);
        }

        /// <summary>
        /// The index goes straight to the list, so an out-of-range index throws
        /// ArgumentOutOfRangeException once the serialized check has passed.
        /// </summary>
        public DataTypeDefinition GetDataType(int index)
        {
            if (this.isSerialized)
                throw new InvalidOperationException("Cannot read data types from a serialized value collection.");

            return this.dataTypes[index];
        }

        /// <summary>
        /// Same index rule as GetDataType: out of range throws ArgumentOutOfRangeException after
        /// the serialized check.
        /// </summary>
        public Object GetValue(int index)
        {
            if (this.isSerialized)
                throw new InvalidOperationException("Cannot read values from a serialized value collection.");

            return this.values[index];
        }

        public void Clear()
        {
            if (this.isSerialized)
                throw new InvalidOperationException("Cannot clear values from a serialized value collection.");

            this.dataTypes.Clear();
            this.values.Clear();
        }

        /// <summary>
        /// Only stores the bytes and flips the state. The type and value lists are left as they
        /// were, so anything added before injection is visible again once the bytes are extracted.
        /// </summary>
        public void InjectSerializedBytes(Byte[] bytes)
        {
            if (this.isSerialized)
                throw new InvalidOperationException("Cannot inject serialized bytes into a serialized value collection.");

            this.serializedBytes = bytes;
            this.isSerialized = true;
        }

        /// <summary>
        /// Hands the bytes over and forgets them, so a second call throws. Example: Inject(b) then
        /// Extract() returns b, SerializedBytes becomes null, and AddValue works again.
        /// </summary>
        public Byte[] ExtractSerializedBytes()
        {
            if (!this.isSerialized)
                throw new InvalidOperationException("Cannot extract serialized bytes from a value collection which is not serialized.");

            Byte[] bytes = this.serializedBytes;
            this.serializedBytes = null;
            this.isSerialized = false;

            return bytes;
        }
        #endregion
        #region Data
        protected List<DataTypeDefinition> dataTypes;
        protected List<Object>             values;
        /// <summary>
        /// True from InjectSerializedBytes until ExtractSerializedBytes; the gate checked by all
        /// list-related members.
        /// </summary>
        protected bool                     isSerialized;
        protected Byte[]                   serializedBytes;
        #endregion
    }
}
