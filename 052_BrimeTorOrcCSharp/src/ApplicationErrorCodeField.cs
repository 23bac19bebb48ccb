namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class represents an optional field containing application error code.
    /// </summary>
    /// <remarks>
    /// This class and its methods are thread-safe.
    /// </remarks>
    internal class ApplicationErrorCodeField : OptionalField
    {
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="applicationErrorCode">An application error code aka as 'application status code'.</param>
        public ApplicationErrorCodeField(int applicationErrorCode)
            : base(OptionalFieldType.ApplicationErrorCode)
        {
            this.ApplicationErrorCode = applicationErrorCode;
        }

        /// <summary>
        /// Gets the application error code being represented.
        /// </summary>
        public int ApplicationErrorCode { get; private set; }

        protected override bool GetIsEmpty()
        {
            // Zero is the empty value. An application error code of 0 is treated as absent.
            return (this.ApplicationErrorCode == 0);
        }
    }
}
