/*
 * Turns a received byte array back into a typed Message. DeserializeMessage reads the first byte
 * as the message type, dispatches to a per-type routine, and wraps any failure in
 * MessageSerializationException that names the type. Each routine starts a BytesChopper at offset
 * 0 and reads the shared header through one of three layered helpers (plain, call or stream). It
 * then reads the type's own fields in the same order MessageSerializer stitches them, so the two
 * files must change together. Error-carrying messages treat a trailing optional-field byte array
 * as present only when bytes remain after the description.
 */
using System;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;


namespace BrimeTor.Orc.CSharp.Utilities
{
    static class MessageDeserializer {

        /// <summary>
        /// Entry point for raw frame content. Any exception from the type lookup or from a per-type
        /// routine leaves as MessageSerializationException with the original as inner exception, so
        /// callers have a single type to catch.
        /// </summary>
        internal static Message DeserializeMessage(byte[] bytes) {
            // A zero-length array has no type byte at bytes[0], so it is rejected before any
            // indexing.
            if (bytes == null || bytes.Length <= 0) {
                throw new MessageSerializationException("Null or empty byte array was passed to message deserialization routine.");
            }

            MessageType messageType;
            try {
                // The first byte is the type tag written by SerializeMessageHeader. Enum.ToObject
                // does not check that the value is a defined member, so an unknown byte such as
                // 0xFF still yields a MessageType and reaches the default case below instead of
                // failing here.
                messageType = MessageHelper.ByteToMessageType(bytes[0]);
            }
            catch(Exception e) {
                // The {0:X2} format prints the raw tag as two uppercase hex digits, for example
                // 0x0A for a tag byte of 10.
                string msg = string.Format("An error occurred when trying to resolve message type from byte value of 0x{0:X2}.", bytes[0]);
                throw new MessageSerializationException(msg, e);
            }

            // The switch and every per-type routine run inside this try. Running out of bytes, a
            // malformed string or the default case's own exception are all rewrapped with the
            // resolved type name.
            try {
                Message message = null;
                switch (messageType) {
                    case MessageType.CallRequest:
                        message = DeserializeCallRequestMessage(bytes);
                        break;
                    case MessageType.AsyncCallRequest:
                        message = DeserializeAsyncCallRequestMessage(bytes);
                        break;
                    case MessageType.CallResult:
                        message = DeserializeCallResultMessage(bytes);
                        break;
                    case MessageType.CallError:
                        message = DeserializeCallErrorMessage(bytes);
                        break;
                    case MessageType.CallFinish:
                        message = DeserializeCallFinishMessage(bytes);
                        break;
                    case MessageType.StreamOpenRequest:
                        message = DeserializeStreamOpenRequestMessage(bytes);
                        break;
                    case MessageType.StreamOpenResponse:
                        message = DeserializeStreamOpenResponseMessage(bytes);
                        break;
                    case MessageType.StreamError:
                        message = DeserializeStreamErrorMessage(bytes);
                        break;
                    case MessageType.StreamCloseRequest:
                        message = DeserializeStreamCloseRequestMessage(bytes);
                        break;
                    case MessageType.StreamCloseResponse:
                        message = DeserializeStreamCloseResponseMessage(bytes);
                        break;
                    case MessageType.StreamImpulse:
                        message = DeserializeStreamImpulseMessage(bytes);
                        break;
                    case MessageType.StreamConfirmation:
                        message = DeserializeStreamConfirmationMessage(bytes);
                        break;
                    case MessageType.SessionInquiry:
                        message = DeserializeSessionInquiryMessage(bytes);
                        break;
                    case MessageType.SessionOffer:
                        message = DeserializeSessionOfferMessage(bytes);
                        break;
                    case MessageType.SessionError:
                        message = DeserializeSessionErrorMessage(bytes);
                        break;
                    case MessageType.SessionJoinRequest:
                        message = DeserializeSessionJoinRequestMessage(bytes);
                        break;
                    case MessageType.SessionJoinResponse:
                        message = DeserializeSessionJoinResponseMessage(bytes);
                        break;
                    case MessageType.SessionEnd:
                        message = DeserializeSessionEndMessage(bytes);
                        break;
                    case MessageType.KeepAlive:
                        message = DeserializeKeepAliveMessage(bytes);
                        break;
                    // Reached by MessageType values that have no routine, including undefined byte
                    // values. The exception raised here is caught by the handler below and wrapped
                    // a second time, so its text ends up as the inner exception.
                    default:
                        {
                            string msg =
                                string.Format("Deserialization for message type of {0} is not implemented.",
                                    messageType);
                            throw new MessageSerializationException(msg);
                        }
                }

                return message;

            }
            catch(Exception e) {
                string msg = string.Format("An error occurred during deserialization of message of type {0}.", messageType);
                throw new MessageSerializationException(msg, e);
            }
        }


        /// <summary>
        /// Call request layout after the call header: one attempt byte, the object id string, the
        /// method name string, then the parameter byte array. BytesChopper reads sequentially with
        /// no field tags, so these reads must stay in the order MessageSerializer writes them.
        /// </summary>
        static Message DeserializeCallRequestMessage(byte[] bytes) {
            var message = new CallRequestMessage();
            // Offset 0 means the chopper starts on the type byte again. DeserializeMessageHeader
            // consumes it so that Id and every later field are read from the right position.
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeCallMessageHeader(message, bytesChopper);

            message.AttemptNumber = bytesChopper.DeserializeByte();
            message.ObjectId = bytesChopper.DeserializeString();
            message.MethodName = bytesChopper.DeserializeString();
            message.ParameterBytes = bytesChopper.DeserializeByteArray();

            return message;
        }


        /// <summary>
        /// Same layout as a synchronous call request. Only the resulting message class differs, and
        /// that difference comes solely from the type byte.
        /// </summary>
        static Message DeserializeAsyncCallRequestMessage(byte[] bytes) {
            var message = new AsyncCallRequestMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeCallMessageHeader(message, bytesChopper);
            
            message.AttemptNumber = bytesChopper.DeserializeByte();
            message.ObjectId = bytesChopper.DeserializeString();
            message.MethodName = bytesChopper.DeserializeString();
            message.ParameterBytes = bytesChopper.DeserializeByteArray();

            return message;
        }


        /// <summary>
        /// A call result carries only the result bytes after the call header; they are kept as raw
        /// bytes here and not decoded.
        /// </summary>
        static Message DeserializeCallResultMessage(byte[] bytes) {
            var message = new CallResultMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeCallMessageHeader(message, bytesChopper);
            message.ResultBytes = bytesChopper.DeserializeByteArray();

            return message;
        }


        /// <summary>
        /// The error code travels as an Int32 and is mapped back with ToEnum, which does not reject
        /// codes outside ApiErrorCode.
        /// </summary>
        static Message DeserializeCallErrorMessage(byte[] bytes) {
            var message = new CallErrorMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeCallMessageHeader(message, bytesChopper);
            message.ErrorCode = bytesChopper.DeserializeInt32().ToEnum<ApiErrorCode>();
            message.ErrorDescription = bytesChopper.DeserializeString();
            // The serializer writes optional field bytes only when they are non-null, so their
            // presence is inferred from leftover bytes. If none remain, OptionalFieldBytes keeps
            // whatever the constructor gave it. This works only while the field stays last in the
            // layout.
            if(bytesChopper.BytesLeft > 0) {
                message.OptionalFieldBytes = bytesChopper.DeserializeByteArray();
            }

            return message;
        }


        /// <summary>
        /// A call finish message is only the call header: type byte, Id, SessionId and CallId.
        /// </summary>
        static Message DeserializeCallFinishMessage(byte[] bytes) {
            var message = new CallFinishMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeCallMessageHeader(message, bytesChopper);
            
            return message;
        }


        /// <summary>
        /// Mirrors the call request layout, with an outlet name read in the slot where a call
        /// request has its method name.
        /// </summary>
        static Message DeserializeStreamOpenRequestMessage(byte[] bytes) {
            var message = new StreamOpenRequestMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeStreamMessageHeader(message, bytesChopper);

            message.AttemptNumber = bytesChopper.DeserializeByte();
            message.ObjectId = bytesChopper.DeserializeString();
            message.OutletName = bytesChopper.DeserializeString();
            message.ParameterBytes = bytesChopper.DeserializeByteArray();

            return message;
        }


        /// <summary>
        /// Carries nothing beyond the stream header; SessionId and StreamId are its whole content.
        /// </summary>
        static Message DeserializeStreamOpenResponseMessage(byte[] bytes) {
            var message = new StreamOpenResponseMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeStreamMessageHeader(message, bytesChopper);
     
            return message;
        }


        /// <summary>
        /// Same error layout as the call error, but it follows the stream header, and the same
        /// trailing optional-field rule applies.
        /// </summary>
        static Message DeserializeStreamErrorMessage(byte[] bytes) {
            var message = new StreamErrorMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeStreamMessageHeader(message, bytesChopper);
            message.ErrorCode = bytesChopper.DeserializeInt32().ToEnum<ApiErrorCode>();
            message.ErrorDescription = bytesChopper.DeserializeString();
            if(bytesChopper.BytesLeft > 0) {
                message.OptionalFieldBytes = bytesChopper.DeserializeByteArray();
            }

            return message;
        }


        static Message DeserializeStreamCloseRequestMessage(byte[] bytes) {
            var message = new StreamCloseRequestMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeStreamMessageHeader(message, bytesChopper);

            return message;
        }


        static Message DeserializeStreamCloseResponseMessage(byte[] bytes) {
            var message = new StreamCloseResponseMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeStreamMessageHeader(message, bytesChopper);
            
            return message;
        }


        /// <summary>
        /// An impulse carries an Int32 sequence number followed by the data byte array, in that
        /// order.
        /// </summary>
        static Message DeserializeStreamImpulseMessage(byte[] bytes) {
            var message = new StreamImpulseMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeStreamMessageHeader(message, bytesChopper);
            message.SequenceNumber = bytesChopper.DeserializeInt32();
            message.DataBytes = bytesChopper.DeserializeByteArray();

            return message;
        }


        /// <summary>
        /// A confirmation holds only the received sequence number, read as an Int32 after the
        /// stream header.
        /// </summary>
        static Message DeserializeStreamConfirmationMessage(byte[] bytes) {
            var message = new StreamConfirmationMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeStreamMessageHeader(message, bytesChopper);
            message.ReceivedSequenceNumber = bytesChopper.DeserializeInt32();

            return message;
        }


        /// <summary>
        /// Session-level messages use only the plain header (type byte and Id), with no SessionId,
        /// CallId or StreamId; an inquiry has nothing more.
        /// </summary>
        static Message DeserializeSessionInquiryMessage(byte[] bytes) {
            var message = new SessionInquiryMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeMessageHeader(message, bytesChopper);

            return message;
        }


        static Message DeserializeSessionOfferMessage(byte[] bytes) {
            var message = new SessionOfferMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeMessageHeader(message, bytesChopper);
            message.OfferedSessionId = bytesChopper.DeserializeString();
            
            return message;
        }


        /// <summary>
        /// Unlike call and stream errors, the session id here is a body field read before the error
        /// code, because the plain header has no session id. The optional bytes again count as
        /// present only if bytes remain.
        /// </summary>
        static Message DeserializeSessionErrorMessage(byte[] bytes) {
            var message = new SessionErrorMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeMessageHeader(message, bytesChopper);
            message.SessionId = bytesChopper.DeserializeString();
            message.ErrorCode = bytesChopper.DeserializeInt32().ToEnum<ApiErrorCode>();
            message.ErrorDescription = bytesChopper.DeserializeString();
            if(bytesChopper.BytesLeft > 0) {
                message.OptionalFieldBytes = bytesChopper.DeserializeByteArray();
            }

            return message;
        }


        /// <summary>
        /// The requested session id is the only body field after the plain header.
        /// </summary>
        static Message DeserializeSessionJoinRequestMessage(byte[] bytes) {
            var message = new SessionJoinRequestMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeMessageHeader(message, bytesChopper);
            message.DesiredSessionId = bytesChopper.DeserializeString();

            return message;
        }


        /// <summary>
        /// The assigned session id is the only body field after the plain header.
        /// </summary>
        static Message DeserializeSessionJoinResponseMessage(byte[] bytes) {
            var message = new SessionJoinResponseMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeMessageHeader(message, bytesChopper);
            message.AssignedSessionId = bytesChopper.DeserializeString();

            return message;
        }


        static Message DeserializeSessionEndMessage(byte[] bytes) {
            var message = new SessionEndMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeMessageHeader(message, bytesChopper);

            return message;
        }

        
        /// <summary>
        /// A keep-alive is the bare plain header, five reads in total: the type byte and the Int32
        /// Id.
        /// </summary>
        static Message DeserializeKeepAliveMessage(byte[] bytes) {
            var message = new KeepAliveMessage();
            var bytesChopper = new BytesChopper(bytes, 0);

            DeserializeMessageHeader(message, bytesChopper);

            return message;
        }


        #region DeserializeHelpers

        /// <summary>
        /// Reads the byte the dispatcher already inspected at bytes[0] only to move past it, then
        /// reads the Int32 message Id. Every per-type routine relies on this to line up its
        /// remaining reads.
        /// </summary>
        static void DeserializeMessageHeader(Message message, BytesChopper bytesChopper) {
            byte eatenByte = bytesChopper.DeserializeByte();
            message.Id = bytesChopper.DeserializeInt32();
        }

        
        /// <summary>
        /// Layered on the plain header: SessionId string, then CallId Int32, the order
        /// SerializeCallMessageHeader writes them in.
        /// </summary>
        static void DeserializeCallMessageHeader(CallMessageBase callMessage, BytesChopper bytesChopper) {
            DeserializeMessageHeader(callMessage, bytesChopper);
            callMessage.SessionId = bytesChopper.DeserializeString();
            callMessage.CallId = bytesChopper.DeserializeInt32();
        }


        /// <summary>
        /// Same as the call header with StreamId in place of CallId. Call and stream messages
        /// differ on the wire only by their type byte, not by header shape.
        /// </summary>
        static void DeserializeStreamMessageHeader(StreamMessageBase streamMessage, BytesChopper bytesChopper) {
            DeserializeMessageHeader(streamMessage, bytesChopper);
            streamMessage.SessionId = bytesChopper.DeserializeString();
            streamMessage.StreamId = bytesChopper.DeserializeInt32();
        }


        #endregion
    }
}
