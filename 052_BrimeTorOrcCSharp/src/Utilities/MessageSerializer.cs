/*
 * Turns a typed Message into the byte array sent on the wire, the inverse of MessageDeserializer.
 * SerializeMessage delegates to a switch on MessageType and wraps any failure in
 * MessageSerializationException that names the type. Each case builds a fresh BytesStitcher,
 * writes one of three header forms (plain, call or stream), then the type's own fields in the
 * order the deserializer reads them. Error messages append optional field bytes only when they are
 * non-null, and the reader detects this from the bytes left over.
 */
using System;
using System.Diagnostics;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Serialization.CSharp;


namespace BrimeTor.Orc.CSharp.Utilities
{
    static class MessageSerializer {

        /// <summary>
        /// Debug.Assert runs only in debug builds; it checks that at least the header was written.
        /// Any exception, including the ArgumentException for an unhandled type or an
        /// InvalidCastException when the object does not match its MessageType, leaves wrapped.
        /// </summary>
        internal static byte[] SerializeMessage(Message message) {
            try {
                var bytes = SerializeMessageHelper(message);
                Debug.Assert(bytes.Length > 0);
                return bytes;
            }   
            catch(Exception e) {
                string msg = string.Format("A message of type {0} failed to serialize.", message.MessageType);
                throw new MessageSerializationException(msg, e);
            }
        }


        /// <summary>
        /// The MessageType property, not the object's runtime class, picks the layout, so each case
        /// casts to the class that holds its fields.
        /// </summary>
        static byte[] SerializeMessageHelper(Message message) {
            switch(message.MessageType) {
                case MessageType.CallRequest: {
                        var m = (CallRequestMessage) message;
                        var b = new BytesStitcher();
                        SerializeCallMessageHeader(message, b);
                        // AttemptNumber comes first after the header and is read back with
                        // DeserializeByte, so the value stitched here must produce exactly one
                        // byte for both sides to agree.
                        b.Stitch(m.AttemptNumber);
                        b.Stitch(m.ObjectId);
                        b.Stitch(m.MethodName);
                        b.Stitch(m.ParameterBytes);
                        return b.ToBytes();
                    }
                case MessageType.AsyncCallRequest: {
                        var m = (AsyncCallRequestMessage) message;
                        var b = new BytesStitcher();
                        SerializeCallMessageHeader(message, b);
                        b.Stitch(m.AttemptNumber);
                        b.Stitch(m.ObjectId);
                        b.Stitch(m.MethodName);
                        b.Stitch(m.ParameterBytes);
                        return b.ToBytes();
                    }
                case MessageType.CallResult: {
                            var m = (CallResultMessage) message;
                            var b = new BytesStitcher();
                            SerializeCallMessageHeader(message, b);
                            b.Stitch(m.ResultBytes);
                            return b.ToBytes();
                        }
                case MessageType.CallError: {
                        var m = (CallErrorMessage) message;
                        var b = new BytesStitcher();
                        SerializeCallMessageHeader(message, b);
                        // The error code is cast to int so the Int32 form is written, matching
                        // DeserializeInt32 and ToEnum on the reading side.
                        b.Stitch((int)m.ErrorCode);
                        b.Stitch(m.ErrorDescription);
                        // Skipping null optional fields leaves nothing after the description. The
                        // reader checks BytesLeft to tell the two cases apart, so no field may be
                        // appended after this one.
                        if(m.OptionalFieldBytes != null) {
                            b.Stitch(m.OptionalFieldBytes);
                        }
                        return b.ToBytes();
                    }
                // No cast is needed because the call header helper casts to CallMessageBase
                // itself, and a finish message has no body.
                case MessageType.CallFinish: {
                        var b = new BytesStitcher();
                        SerializeCallMessageHeader(message, b);
                        return b.ToBytes();
                    }
                // Same shape as a call request, with OutletName written in the method-name slot.
                case MessageType.StreamOpenRequest: {
                        var m = (StreamOpenRequestMessage) message;
                        var b = new BytesStitcher();
                        SerializeStreamMessageHeader(message, b);
                        b.Stitch(m.AttemptNumber);
                        b.Stitch(m.ObjectId);
                        b.Stitch(m.OutletName);
                        b.Stitch(m.ParameterBytes);
                        return b.ToBytes();
                    }
                case MessageType.StreamOpenResponse: {
                        var b = new BytesStitcher();
                        SerializeStreamMessageHeader(message, b);
                        return b.ToBytes();
                    }
                // Stream error body matches the call error body: Int32 code, description, then
                // optional bytes only when non-null.
                case MessageType.StreamError: {
                        var m = (StreamErrorMessage) message;
                        var b = new BytesStitcher();
                        SerializeStreamMessageHeader(message, b);
                        b.Stitch((int)m.ErrorCode);
                        b.Stitch(m.ErrorDescription);
                        if(m.OptionalFieldBytes != null) {
                            b.Stitch(m.OptionalFieldBytes);
                        }
                        return b.ToBytes();
                    }
                case MessageType.StreamCloseRequest: {
                        var b = new BytesStitcher();
                        SerializeStreamMessageHeader(message, b);
                        return b.ToBytes();
                    }
                case MessageType.StreamCloseResponse: {
                        var b = new BytesStitcher();
                        SerializeStreamMessageHeader(message, b);
                        return b.ToBytes();
                    }
                // Sequence number first, then data bytes, matching the deserializer's read order.
                case MessageType.StreamImpulse: {
                        var m = (StreamImpulseMessage) message;
                        var b = new BytesStitcher();
                        SerializeStreamMessageHeader(message, b);
                        b.Stitch(m.SequenceNumber);
                        b.Stitch(m.DataBytes);
                        return b.ToBytes();
                    }
                case MessageType.StreamConfirmation: {
                            var m = (StreamConfirmationMessage) message;
                            var b = new BytesStitcher();
                            SerializeStreamMessageHeader(message, b);
                            b.Stitch(m.ReceivedSequenceNumber);
                            return b.ToBytes();
                        }
                // Session-level messages write only the plain header, with no session, call or
                // stream id.
                case MessageType.SessionInquiry: {
                            var b = new BytesStitcher();
                            SerializeMessageHeader(message, b);
                            return b.ToBytes();
                        }
                case MessageType.SessionOffer: {
                            var m = (SessionOfferMessage) message;
                            var b = new BytesStitcher();
                            SerializeMessageHeader(message, b);
                            b.Stitch(m.OfferedSessionId);
                            return b.ToBytes();
                        }
                case MessageType.SessionError: {
                        var m = (SessionErrorMessage) message;
                        var b = new BytesStitcher();
                        SerializeMessageHeader(message, b);
                        // SessionId is a body field here, written before the error code because
                        // the plain header carries none.
                        b.Stitch(m.SessionId);
                        b.Stitch((int)m.ErrorCode);
                        b.Stitch(m.ErrorDescription);
                        if(m.OptionalFieldBytes != null) {
                            b.Stitch(m.OptionalFieldBytes);
                        }
                        return b.ToBytes();
                    }
                case MessageType.SessionJoinRequest: {
                            var m = (SessionJoinRequestMessage) message;
                            var b = new BytesStitcher();
                            SerializeMessageHeader(message, b);
                            b.Stitch(m.DesiredSessionId);
                            return b.ToBytes();
                        }
                case MessageType.SessionJoinResponse: {
                            var m = (SessionJoinResponseMessage) message;
                            var b = new BytesStitcher();
                            SerializeMessageHeader(message, b);
                            b.Stitch(m.AssignedSessionId);
                            return b.ToBytes();
                        }
                case MessageType.SessionEnd: {
                            var b = new BytesStitcher();
                            SerializeMessageHeader(message, b);
                            return b.ToBytes();
                        }
                case MessageType.KeepAlive: {
                            var b = new BytesStitcher();
                            SerializeMessageHeader(message, b);
                            return b.ToBytes();
                        }
                // An undefined MessageType value lands here; SerializeMessage then rewraps this
                // ArgumentException.
                default: {
                        string msg =
                            string.Format("Don't know how to deserialize a message of type: '{0}'",
                                message.MessageType);
                        throw new ArgumentException(msg);
                    }
            }
        }


        #region SerializeHelpers

        /// <summary>
        /// Every message starts with its type as one byte followed by the Int32 Id, and the
        /// deserializer picks the layout from that first byte. The (byte) cast keeps only the low
        /// eight bits, so MessageType values must fit in a byte to round-trip.
        /// </summary>
        static void SerializeMessageHeader(Message message, BytesStitcher b) {
            b.Stitch((byte)message.MessageType);
            b.Stitch(message.Id);
        }


        /// <summary>
        /// Casts to CallMessageBase first, so a message whose MessageType names a call layout but
        /// whose class is not a call message fails before anything is written.
        /// </summary>
        static void SerializeCallMessageHeader(Message message, BytesStitcher b) {
            var callMessage = (CallMessageBase) message;

            SerializeMessageHeader(message, b);
            b.Stitch(callMessage.SessionId);
            b.Stitch(callMessage.CallId);
        }


        /// <summary>
        /// Same as the call header with StreamId instead of CallId; the cast to StreamMessageBase
        /// fails before any bytes are stitched if the class does not match.
        /// </summary>
        static void SerializeStreamMessageHeader(Message message, BytesStitcher b) {
            var streamMessage = (StreamMessageBase) message;

            SerializeMessageHeader(message, b);
            b.Stitch(streamMessage.SessionId);
            b.Stitch(streamMessage.StreamId);
        }


        #endregion
    }
}
