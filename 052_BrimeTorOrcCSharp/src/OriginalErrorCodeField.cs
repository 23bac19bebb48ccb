namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class represents an optional field containing original error code.
    /// The concept of original error code refers to generic ORC error code. 
    /// The 'original' word is used to annotate the fact that the server can be mapping non-ORC
    /// internal error code into ORC error code, but if needed to do a good job at troubleshooting
    /// we may want to see what that original error code was.
    /// </summary>
    /// <remarks>
    /// This class and its methods are thread-safe.
    /// </remarks>
    internal class OriginalErrorCodeField : OptionalField
    {
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="originalErrorCode">ORC error code.</param>
        public OriginalErrorCodeField(int originalErrorCode)
            : base(OptionalFieldType.OriginalErrorCode)
        {
            // The code is stored as given. Only the value 0 makes the field count as empty, so any
            // non-zero code, including a negative one, is kept.
            this.OriginalErrorCode = originalErrorCode;
        }

        /// <summary>
        /// Gets the original error code being represented.
        /// </summary>
        public int OriginalErrorCode { get; private set; }

        protected override bool GetIsEmpty()
        {
            // An original error code of 0 is treated as absent, the same rule as for the
            // application error code field.
            return (this.OriginalErrorCode == 0);
        }
    }

}
