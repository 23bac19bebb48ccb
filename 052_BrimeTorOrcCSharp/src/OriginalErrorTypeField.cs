using System;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class represents an optional field containing original error type.
    /// The concept of original error type refers to generic ORC error code. 
    /// The 'original' word is used to annotate the fact that the server can be mapping non-ORC
    /// internal error type into ORC error type, but if needed to do a good job at troubleshooting
    /// we may want to see what that original error type was.
    /// </summary>
    /// <remarks>
    /// This class and its methods are thread-safe.
    /// </remarks>
    internal class OriginalErrorTypeField : OptionalField
    {
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="originalErrorType">ORC error type.</param>
        public OriginalErrorTypeField(string originalErrorType)
            : base(OptionalFieldType.OriginalErrorType)
        {
            // The type text is stored unchanged. Null or "" marks the field as empty, by the same
            // rule as the description field.
            this.OriginalErrorType = originalErrorType;
        }

        /// <summary>
        /// Gets the original error type being represented.
        /// </summary>
        public string OriginalErrorType { get; private set; }

        protected override bool GetIsEmpty()
        {
            // Whitespace-only type strings count as present here, because only null and "" are
            // empty.
            return (String.IsNullOrEmpty(this.OriginalErrorType));
        }
    }
}
