/*
 * Represents a server-side application failure, always tagged ApplicationServerError. Besides an
 * optional numeric application error code, it copies three details from the inner exception at
 * construction: the short type name, the HRESULT from Marshal.GetHRForException, and the message.
 * ProvideSummary appends these four values to the base summary, so they appear in ToString output.
 */
namespace BrimeTor.Orc.Interfaces.CSharp.Exceptions
{
    public class ApplicationServerException : ApiException
    {
        #region Construction
        public ApplicationServerException(string message)
            : base(ApiErrorCode.ApplicationServerError, message)
        {
        }

        public ApplicationServerException(string message, System.Exception innerException)
            : base(ApiErrorCode.ApplicationServerError, message, innerException)
        {
            if (innerException != null)
                this.SetupAccordingToInnerException(innerException);
        }

        public ApplicationServerException(string message, int applicationErrorCode)
            : base(ApiErrorCode.ApplicationServerError, message)
        {
            this.ApplicationErrorCode = applicationErrorCode;
        }

        public ApplicationServerException(string message, int applicationErrorCode, System.Exception innerException)
            : base(ApiErrorCode.ApplicationServerError, message, innerException)
        {
            this.ApplicationErrorCode = applicationErrorCode;

            if (innerException != null)
                this.SetupAccordingToInnerException(innerException);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Zero when a constructor without it is used. All four properties stay writable after
        /// construction.
        /// </summary>
        public int     ApplicationErrorCode {get; set; }
        public string   OriginalErrorType   {get; set; }
        public int      OriginalErrorCode   {get; set; }
        public string   OriginalErrorDescription { get; set; }
        #endregion
        #region Private operations
        /// <summary>
        /// Uses GetType().Name, not FullName, so only the simple class name is recorded.
        /// </summary>
        private void SetupAccordingToInnerException(System.Exception innerException)
        {
            this.OriginalErrorType  = innerException.GetType().Name;
            this.OriginalErrorCode  = System.Runtime.InteropServices.Marshal.GetHRForException(innerException);
            this.OriginalErrorDescription = innerException.Message;
        }
        #endregion
        #region Protected operations
        protected override string ProvideSummary()
        {
            string                      baseSummary = base.ProvideSummary();
            System.Text.StringBuilder   builder     = new System.Text.StringBuilder(baseSummary);
            
            // The uint cast prints negative codes as their 32-bit two's complement, so -1 shows as
            // 0xFFFFFFFF.
            builder.Append("Application error code: "       + string.Format("0x{0:X8}", (uint)this.ApplicationErrorCode)).AppendLine();
            builder.Append("Original error type: "          + (string.IsNullOrEmpty(this.OriginalErrorType)         ? "<none>" : this.OriginalErrorType)).AppendLine();
            builder.Append("Original error code: "          + string.Format("0x{0:X8}", (uint)this.OriginalErrorCode)).AppendLine();
            builder.Append("Original error description: "   + (string.IsNullOrEmpty(this.OriginalErrorDescription)  ? "<none>" : this.OriginalErrorDescription)).AppendLine();
            
            return builder.ToString();
        }
        #endregion
    }
}
