/*
 * Turns a Message into a byte array by dispatching on its Type to one builder method per message
 * kind. SerializeMessage rejects null, casts the message to the class matching its Type, and hands
 * it to that method. Each method starts a fresh BytesBuilder, writes a header, appends its own
 * fields in a fixed order, and closes the builder to get the result. Headers nest: the call and
 * stream headers first write the shared type-and-Id header, then a SessionId string and a CallId
 * or StreamId. Any exception raised after the null check is rewrapped as a
 * MessageSerializationException that names the message type.
 */
using System;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Orc.CSharp.Utilities
{
    /// <summary>
    /// Provides methods for message serialization.
    /// </summary>
    internal static class MessageSerializer
    {
        #region Public methods

        internal static byte[] SerializeMessage(Message message)
        {
            // This check sits outside the try block, so a null message gets this exception
            // directly rather than the wrapped one from the catch below.
            if (message == null)
            {
                throw new MessageSerializationException("Null reference was passed to message serialization routine.");
            }

            try
            {
                // Each case casts with 'as', so the Type value must agree with the runtime class.
                // If it does not, the cast gives null, and the header writer throws when it reads
                // Type from it. The catch below then wraps that exception.
                switch (message.Type)
                {
                    // Each case returns immediately, so no case falls through and nothing runs
                    // after the switch.
                    case MessageType.CallRequest:
                        {
                            var callRequestMessage = message as CallRequestMessage;
                            return SerializeCallRequestMessage(callRequestMessage);
                        }
                    case MessageType.AsyncCallRequest:
                        {
                            var asyncCallRequestMessage = message as AsyncCallRequestMessage;
                            return SerializeAsyncCallRequestMessage(asyncCallRequestMessage);
                        }
                    case MessageType.CallResult:
                        {
                            var callResultMessage = message as CallResultMessage;
                            return SerializeCallResultMessage(callResultMessage);
                        }
                    case MessageType.CallError:
                        {
                            var callErrorMessage = message as CallErrorMessage;
                            return SerializeCallErrorMessage(callErrorMessage);
                        }
                    case MessageType.CallFinish:
                        {
                            var callFinishMessage = message as CallFinishMessage;
                            return SerializeCallFinishMessage(callFinishMessage);
                        }
                    case MessageType.StreamOpenRequest:
                        {
                            var streamOpenRequestMessage = message as StreamOpenRequestMessage;
                            return SerializeStreamOpenRequestMessage(streamOpenRequestMessage);
                        }
                    case MessageType.StreamOpenResponse:
                        {
                            var streamOpenResponseMessage = message as StreamOpenResponseMessage;
                            return SerializeStreamOpenResponseMessage(streamOpenResponseMessage);
                        }
                    case MessageType.StreamError:
                        {
                            var streamErrorMessage = message as StreamErrorMessage;
                            return SerializeStreamErrorMessage(streamErrorMessage);
                        }
                    case MessageType.StreamCloseRequest:
                        {
                            var streamCloseRequestMessage = message as StreamCloseRequestMessage;
                            return SerializeStreamCloseRequestMessage(streamCloseRequestMessage);
                        }
                    case MessageType.StreamCloseResponse:
                        {
                            var streamCloseResponseMessage = message as StreamCloseResponseMessage;
                            return SerializeStreamCloseResponseMessage(streamCloseResponseMessage);
                        }
                    case MessageType.StreamImpulse:
                        {
                            var streamImpulseMessage = message as StreamImpulseMessage;
                            return SerializeStreamImpulseMessage(streamImpulseMessage);
                        }
                    case MessageType.StreamConfirmation:
                        {
                            var streamConfirmationMessage = message as StreamConfirmationMessage;
                            return SerializeStreamConfirmationMessage(streamConfirmationMessage);
                        }
                    case MessageType.SessionInquiry:
                        {
                            var sessionInquiryMessage = message as SessionInquiryMessage;
                            return SerializeSessionInquiryMessage(sessionInquiryMessage);
                        }
                    case MessageType.SessionOffer:
                        {
                            var sessionOfferMessage = message as SessionOfferMessage;
                            return SerializeSessionOfferMessage(sessionOfferMessage);
                        }
                    case MessageType.SessionError:
                        {
                            var sessionErrorMessage = message as SessionErrorMessage;
                            return SerializeSessionErrorMessage(sessionErrorMessage);
                        }
                    case MessageType.SessionJoinRequest:
                        {
                            var sessionJoinRequestMessage = message as SessionJoinRequestMessage;
                            return SerializeSessionJoinRequestMessage(sessionJoinRequestMessage);
                        }
                    case MessageType.SessionJoinResponse:
                        {
                            var sessionJoinResponseMessage = message as SessionJoinResponseMessage;
                            return SerializeSessionJoinResponseMessage(sessionJoinResponseMessage);
                        }
                    case MessageType.SessionEnd:
                        {
                            var sessionEndMessage = message as SessionEndMessage;
                            return SerializeSessionEndMessage(sessionEndMessage);
                        }
                    case MessageType.KeepAlive:
                        {
                            var keepAliveMessage = message as KeepAliveMessage;
                            return SerializeKeepAliveMessage(keepAliveMessage);
                        }
                    // This exception is thrown inside the try block, so the catch below wraps it
                    // again. Callers see the generic "error occurred" text, with this message as
                    // the InnerException.
                    default:
                        {
                            string message2 = string.Format("Serialization for message type of {0} is not implemented.", message.Type);
                            throw new MessageSerializationException(message2);
                        }
                }
            }
            catch (Exception ex)
            {
                // Catching Exception gives callers one exception type for every failure here,
                // including errors from BytesBuilder and BasicValueSerializer. The original
                // exception is kept as InnerException.
                string message2 = string.Format("An error occurred during serialization of message of type {0}.", message.Type);
                throw new MessageSerializationException(message2, ex);
            }
        }

        /// <summary>
        /// The layout is the call header, then the attempt number as one byte, the object id and
        /// method name as strings, and the parameter bytes as a byte array. A reader must consume
        /// these in the same order.
        /// </summary>
        private static byte[] SerializeCallRequestMessage(CallRequestMessage callRequestMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeCallMessageHeader(callRequestMessage, bytesBuilder);
            BasicValueSerializer.SerializeByte(callRequestMessage.AttemptNumber, bytesBuilder);
            BasicValueSerializer.SerializeString(callRequestMessage.ObjectId, bytesBuilder);
            BasicValueSerializer.SerializeString(callRequestMessage.MethodName, bytesBuilder);
            BasicValueSerializer.SerializeByteArray(callRequestMessage.ParameterBytes, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Writes exactly the same fields in the same order as SerializeCallRequestMessage. On the
        /// wire, the two kinds differ only in the type byte written by the header.
        /// </summary>
        private static byte[] SerializeAsyncCallRequestMessage(AsyncCallRequestMessage callRequestMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeCallMessageHeader(callRequestMessage, bytesBuilder);
            BasicValueSerializer.SerializeByte(callRequestMessage.AttemptNumber, bytesBuilder);
            BasicValueSerializer.SerializeString(callRequestMessage.ObjectId, bytesBuilder);
            BasicValueSerializer.SerializeString(callRequestMessage.MethodName, bytesBuilder);
            BasicValueSerializer.SerializeByteArray(callRequestMessage.ParameterBytes, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// The call header is followed by a single byte-array field that holds the result.
        /// </summary>
        private static byte[] SerializeCallResultMessage(CallResultMessage callResultMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeCallMessageHeader(callResultMessage, bytesBuilder);
            BasicValueSerializer.SerializeByteArray(callResultMessage.ResultBytes, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// The error code is converted with ToInt and written as an Int32. It is followed by the
        /// description string and then the optional-field bytes as a byte array.
        /// </summary>
        private static byte[] SerializeCallErrorMessage(CallErrorMessage callErrorMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeCallMessageHeader(callErrorMessage, bytesBuilder);
            BasicValueSerializer.SerializeInt32(callErrorMessage.ErrorCode.ToInt(), bytesBuilder);
            BasicValueSerializer.SerializeString(callErrorMessage.ErrorDescription, bytesBuilder);
            BasicValueSerializer.SerializeByteArray(callErrorMessage.OptionalFieldBytes, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Has no body, so the output is just the call header: type byte, Id, SessionId and CallId.
        /// </summary>
        private static byte[] SerializeCallFinishMessage(CallFinishMessage callFinishMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeCallMessageHeader(callFinishMessage, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Mirrors the call request layout under a stream header: attempt byte, object id, outlet
        /// name in place of the method name, then parameter bytes.
        /// </summary>
        private static byte[] SerializeStreamOpenRequestMessage(StreamOpenRequestMessage streamOpenRequestMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeStreamMessageHeader(streamOpenRequestMessage, bytesBuilder);
            BasicValueSerializer.SerializeByte(streamOpenRequestMessage.AttemptNumber, bytesBuilder);
            BasicValueSerializer.SerializeString(streamOpenRequestMessage.ObjectId, bytesBuilder);
            BasicValueSerializer.SerializeString(streamOpenRequestMessage.OutletName, bytesBuilder);
            BasicValueSerializer.SerializeByteArray(streamOpenRequestMessage.ParameterBytes, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Has no body beyond the stream header: type byte, Id, SessionId and StreamId.
        /// </summary>
        private static byte[] SerializeStreamOpenResponseMessage(StreamOpenResponseMessage streamOpenResponseMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeStreamMessageHeader(streamOpenResponseMessage, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Uses the same error body as call errors (Int32 code, description string, optional-field
        /// bytes), but after a stream header instead.
        /// </summary>
        private static byte[] SerializeStreamErrorMessage(StreamErrorMessage streamErrorMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeStreamMessageHeader(streamErrorMessage, bytesBuilder);
            BasicValueSerializer.SerializeInt32(streamErrorMessage.ErrorCode.ToInt(), bytesBuilder);
            BasicValueSerializer.SerializeString(streamErrorMessage.ErrorDescription, bytesBuilder);
            BasicValueSerializer.SerializeByteArray(streamErrorMessage.OptionalFieldBytes, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Header only. It matches the open response and close response in size, so only the type
        /// byte distinguishes the three.
        /// </summary>
        private static byte[] SerializeStreamCloseRequestMessage(StreamCloseRequestMessage streamCloseRequestMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeStreamMessageHeader(streamCloseRequestMessage, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Header only, like the close request. The type byte written by the header is the only
        /// difference on the wire.
        /// </summary>
        private static byte[] SerializeStreamCloseResponseMessage(StreamCloseResponseMessage streamCloseResponseMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeStreamMessageHeader(streamCloseResponseMessage, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// After the stream header come the sequence number as an Int32 and then the payload as a
        /// byte array.
        /// </summary>
        private static byte[] SerializeStreamImpulseMessage(StreamImpulseMessage streamImpulseMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeStreamMessageHeader(streamImpulseMessage, bytesBuilder);
            BasicValueSerializer.SerializeInt32(streamImpulseMessage.SequenceNumber, bytesBuilder);
            BasicValueSerializer.SerializeByteArray(streamImpulseMessage.DataBytes, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// The stream header is followed by one Int32, the received sequence number. It is the
        /// counterpart of the impulse message's sequence number.
        /// </summary>
        private static byte[] SerializeStreamConfirmationMessage(StreamConfirmationMessage streamConfirmationMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeStreamMessageHeader(streamConfirmationMessage, bytesBuilder);
            BasicValueSerializer.SerializeInt32(streamConfirmationMessage.ReceivedSequenceNumber, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Session messages use only the base header (type byte and Id), with no session or call
        /// id. An inquiry adds nothing more.
        /// </summary>
        private static byte[] SerializeSessionInquiryMessage(SessionInquiryMessage sessionInquiryMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeMessageHeader(sessionInquiryMessage, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// The base header is followed by a single string, the offered session id.
        /// </summary>
        private static byte[] SerializeSessionOfferMessage(SessionOfferMessage sessionOfferMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeMessageHeader(sessionOfferMessage, bytesBuilder);
            BasicValueSerializer.SerializeString(sessionOfferMessage.OfferedSessionId, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Because the base header carries no session id, this method writes SessionId itself as
        /// the first body field. The code, description and optional-field bytes follow in the same
        /// order as the other error messages.
        /// </summary>
        private static byte[] SerializeSessionErrorMessage(SessionErrorMessage sessionErrorMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeMessageHeader(sessionErrorMessage, bytesBuilder);
            BasicValueSerializer.SerializeString(sessionErrorMessage.SessionId, bytesBuilder);
            BasicValueSerializer.SerializeInt32(sessionErrorMessage.ErrorCode.ToInt(), bytesBuilder);
            BasicValueSerializer.SerializeString(sessionErrorMessage.ErrorDescription, bytesBuilder);
            BasicValueSerializer.SerializeByteArray(sessionErrorMessage.OptionalFieldBytes, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// The base header is followed by one string, the session id the sender asks to join.
        /// </summary>
        private static byte[] SerializeSessionJoinRequestMessage(SessionJoinRequestMessage sessionJoinRequestMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeMessageHeader(sessionJoinRequestMessage, bytesBuilder);
            BasicValueSerializer.SerializeString(sessionJoinRequestMessage.DesiredSessionId, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// The base header is followed by one string, the session id that was assigned.
        /// </summary>
        private static byte[] SerializeSessionJoinResponseMessage(SessionJoinResponseMessage sessionJoinResponseMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeMessageHeader(sessionJoinResponseMessage, bytesBuilder);
            BasicValueSerializer.SerializeString(sessionJoinResponseMessage.AssignedSessionId, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Header only: the type byte and Id.
        /// </summary>
        private static byte[] SerializeSessionEndMessage(SessionEndMessage sessionEndMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeMessageHeader(sessionEndMessage, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Header only, so the only thing that tells it apart from a session end is the type byte.
        /// </summary>
        private static byte[] SerializeKeepAliveMessage(KeepAliveMessage keepAliveMessage)
        {
            var bytesBuilder = new BytesBuilder();
            SerializeMessageHeader(keepAliveMessage, bytesBuilder);
            byte[] messageBytes = bytesBuilder.CloseAndGetBytes();
            return messageBytes;
        }

        /// <summary>
        /// Every message begins with these two values, type first, so a reader can take the first
        /// byte to decide how to parse the rest. It is public so that other code can write the same
        /// prefix.
        /// </summary>
        public static void SerializeMessageHeader(Message message, BytesBuilder bytesBuilder)
        {
            // Serialize message type.
            BasicValueSerializer.SerializeByte(message.Type.ToByte(), bytesBuilder);
            // Serialize message ID.
            BasicValueSerializer.SerializeInt32(message.Id, bytesBuilder);
        }

        /// <summary>
        /// Writes the base header, then SessionId and CallId, in that order. This prefix is shared
        /// by the call request, async call request, call result, call error and call finish
        /// messages.
        /// </summary>
        public static void SerializeCallMessageHeader(CallMessageBase callMessage, BytesBuilder bytesBuilder)
        {
            SerializeMessageHeader(callMessage, bytesBuilder);
            BasicValueSerializer.SerializeString(callMessage.SessionId, bytesBuilder);
            BasicValueSerializer.SerializeInt32(callMessage.CallId, bytesBuilder);
        }

        /// <summary>
        /// Has the same shape as the call header, but with StreamId in place of CallId. It is the
        /// prefix for every stream message kind.
        /// </summary>
        public static void SerializeStreamMessageHeader(StreamMessageBase streamMessage, BytesBuilder bytesBuilder)
        {
            SerializeMessageHeader(streamMessage, bytesBuilder);
            BasicValueSerializer.SerializeString(streamMessage.SessionId, bytesBuilder);
            BasicValueSerializer.SerializeInt32(streamMessage.StreamId, bytesBuilder);
        }

        #endregion
    }
}
