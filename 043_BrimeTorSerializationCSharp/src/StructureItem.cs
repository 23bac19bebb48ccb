/*
 * Holds one declared structure item: its id, type, optional flag and a value that can be absent,
 * which is different from holding null.
 */
using System;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Serialization.CSharp
{
    internal class StructureItem
    {
        private object value;

        public StructureItem(int id, DataTypeDefinition dataType, object value, bool isOptional)
        {
            Id = id;
            DataType = dataType;
            HasValue = true;
            Value = value;
            IsOptional = isOptional;
        }

        public int Id { get; private set; }

        public DataTypeDefinition DataType { get; private set; }

        public bool IsOptional { get; private set; }

        public bool HasValue { get; private set; }

        /// <summary>
        /// Reading while HasValue is false throws. The private setter does no check, which is what
        /// lets Clear store null.
        /// </summary>
        public object Value
        {
            get
            {
                if (!HasValue)
                {
                    throw new InvalidOperationException("Structure item " + Id + " does not have any value.");
                }
                return value;
            }
            private set { this.value = value; }
        }

        /// <summary>
        /// Marks the item as holding a value again after a Clear, with null allowed.
        /// </summary>
        public void SetValue(object value)
        {
            HasValue = true;
            Value = value;
        }

        public void Clear()
        {
            HasValue = false;
            Value = null;
        }
    }
}
