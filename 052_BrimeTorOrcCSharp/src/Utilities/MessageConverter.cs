/*
 * Converts between the public ApiError and the wire-level SessionErrorMessage, copying code and
 * description directly and carrying optional fields as their serialized bytes.
 */
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.Interfaces.CSharp;


namespace BrimeTor.Orc.CSharp.Utilities
{
    static class MessageConverter {

        internal static ApiError SessionErrorMessageToSessionError(
            SessionErrorMessage sessionErrorMessage)
        {
            var sessionError = new ApiError {ErrorCode = sessionErrorMessage.ErrorCode, ErrorDescription = sessionErrorMessage.ErrorDescription};
            // Bytes are injected first so that DeserializeOptionalFields has raw input to parse
            // into the error's fields.
            sessionError.OptionalFields.InjectSerializedBytes(sessionErrorMessage.OptionalFieldBytes);
            OptionalFieldDeserializer.DeserializeOptionalFields(sessionError.OptionalFields);

            return sessionError;
        }


        internal static SessionErrorMessage SessionErrorToSessionErrorMessage(
            ApiError sessionError)
        {
            // Serializing first refreshes SerializedBytes from the current optional fields before
            // they are copied into the message.
            OptionalFieldSerializer.SerializeOptionalFields(sessionError.OptionalFields);

            var sessionErrorMessage = new SessionErrorMessage {ErrorCode = sessionError.ErrorCode, ErrorDescription = sessionError.ErrorDescription, OptionalFieldBytes = sessionError.OptionalFields.SerializedBytes};
            return sessionErrorMessage;
        }


    }
}
