using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.FramedTransport.CSharp;

using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;


namespace BrimeTor.Orc.CSharp.Utilities
{
    internal abstract class HandshakeAgent
    {
        /// <summary>Returns the communication side with which this handshake agent is related.</summary>
        protected abstract CommunicationSide GetCommunicationSide();

        /// <value>Get the communication side with which this handshake agent is related.</value>
        public CommunicationSide CommunicationSide {
            get {
                // Evaluated on every access from the subclass override.
                return GetCommunicationSide();
            }
        }

        /// <summary>Covers generic message sending logic.</summary>
        /// <param name="message">Message to send.</param>
        /// <param name="socket">Socket to use to send the message.</param>
        protected void SendMessageCarefully(Message message, IFrameSocket socket)
        {
            try {
                // Only serialization errors become SessionJoinException. Socket errors pass
                // through unchanged.
                MessageHelper.SendMessageDirectly(message, socket);
                OrcLoggingHelper.LogNetworkMessageEvent(Logging.Loggers[LogDomain.Orc],
                                                        message,
                                                        NetworkMessageOperation.Send,
                                                        this.CommunicationSide,
                                                        "HandshakeAgent",
                                                        null,
                                                        LogEntrySeverity.Information);
            } catch (MessageSerializationException serializationException) {
                throw new SessionJoinException("An error occurred during session handshake message serialization.",
                                               serializationException);
            }
        }

        /// <summary>Covers generic message receiving logic.</summary>
        /// <param name="socket">Socket to use to receive the message.</param>
        /// <returns>Generic message object.</returns>
        protected Message ReceiveMessageCarefully(IFrameSocket socket)
        {
            try {
                // Only deserialization errors are wrapped. A failed read from the socket
                // propagates as it is.
                Message incomingMessage = MessageHelper.ReceiveMessageDirectly(socket);
                OrcLoggingHelper.LogNetworkMessageEvent(Logging.Loggers[LogDomain.Orc],
                                                        incomingMessage,
                                                        NetworkMessageOperation.Receive,
                                                        this.CommunicationSide,
                                                        "HandshakeAgent",
                                                        null,
                                                        LogEntrySeverity.Information);
                return incomingMessage;
            } catch (MessageSerializationException deserializationException) {
                throw new SessionJoinException("An error occurred during session handshake message deserialization.",
                                               deserializationException);
            }
        }

        /// <summary>Processes session error - throws appropriate exception based on session error message.</summary>
        /// <param name="sessionErrorMessage">Session error message.</param>
        protected void HandleSessionError(SessionErrorMessage sessionErrorMessage)
        {
            // Never returns. The peer's error becomes the inner exception, which is an
            // ApplicationServerException when the code is ApplicationServer.
            ApiError apiError = MessageConverter.SessionErrorMessageToSessionError(sessionErrorMessage);
            ApiException apiException = ErrorConverter.ApiErrorToApiException(apiError);
            throw new SessionJoinException("An error occurred during session handshake.", apiException);
        }
    }
}
