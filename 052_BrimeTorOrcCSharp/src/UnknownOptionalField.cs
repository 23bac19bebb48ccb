using System;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class represents an optional field of unknown type.
    /// </summary>
    /// <remarks>
    /// This class and its methods are thread-safe.
    /// </remarks>
    internal class UnknownOptionalField : OptionalField
    {
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="typeByte">Type byte of the optional field.</param>
        public UnknownOptionalField(byte typeByte)
            : base(OptionalFieldType.Unknown)
        {
            // The raw type byte is kept, although Type is always Unknown. This keeps which byte
            // was seen.
            this.TypeByte = typeByte;
        }

        /// <summary>
        /// Gets the type byte of the unknown optional field.
        /// </summary>
        public byte TypeByte { get; private set; }

        protected override bool GetIsEmpty()
        {
            // An unknown field always counts as empty, whatever its byte, so emptiness checks
            // treat it as carrying no usable value.
            return true;
        }
    }
}
