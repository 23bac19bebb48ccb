/*
 * Session error message with a session id and error details. The constructor presets empty
 * strings, NoError and an empty byte array, so an error sent with only ErrorCode set, as the
 * server handshake sends it, has no null fields.
 */
using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp.Messages
{
    internal class SessionErrorMessage : Message
    {
        public SessionErrorMessage() : base(MessageType.SessionError)
        {
            InitializeFieldsWithEmptyValues();
        }

        public string SessionId { get; set; }
        public ApiErrorCode ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
        public byte[] OptionalFieldBytes { get; set; }

        private void InitializeFieldsWithEmptyValues()
        {
            SessionId = string.Empty;
            ErrorCode = ApiErrorCode.NoError;
            ErrorDescription = string.Empty;
            OptionalFieldBytes = new byte[0];
        }
    }
}
