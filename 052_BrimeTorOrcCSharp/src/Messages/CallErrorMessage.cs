/*
 * Call error message carrying an error code, a description and raw optional-field bytes. The
 * constructor presets empty values so none of these stays null when only some are filled.
 */
using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp.Messages
{
    internal class CallErrorMessage : CallMessageBase
    {
        public CallErrorMessage() : base(MessageType.CallError)
        {
            InitializeFieldsWithEmptyValues();
        }

        public ApiErrorCode ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
        public byte[] OptionalFieldBytes { get; set; }

        /// <summary>
        /// CallId is left at zero; only the session id and the error fields are reset here.
        /// </summary>
        private void InitializeFieldsWithEmptyValues()
        {
            SessionId = string.Empty;
            ErrorCode = ApiErrorCode.NoError;
            ErrorDescription = string.Empty;
            OptionalFieldBytes = new byte[0];
        }
    }
}
