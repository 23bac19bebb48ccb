/*
 * Stream error message carrying an error code, a description and raw optional-field bytes. The
 * constructor presets empty values so that a message filled only partly has no null fields.
 */
using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp.Messages
{
    internal class StreamErrorMessage : StreamMessageBase
    {
        public StreamErrorMessage() : base(MessageType.StreamError)
        {
            InitializeFieldsWithEmptyValues();
        }

        public ApiErrorCode ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
        public byte[] OptionalFieldBytes { get; set; }

        private void InitializeFieldsWithEmptyValues()
        {
            // This is the SessionId inherited from the stream base; StreamId stays zero.
            SessionId = string.Empty;
            ErrorCode = ApiErrorCode.NoError;
            ErrorDescription = string.Empty;
            OptionalFieldBytes = new byte[0];
        }
    }
}
