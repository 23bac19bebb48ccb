/*
 * Small conversions and transport glue shared by the message code. The enum helpers cast raw
 * integers and bytes to enum types through Enum.ToObject without checking that the value is
 * defined. SendMessageDirectly and ReceiveMessageDirectly join MessageSerializer and
 * MessageDeserializer to an IFrameSocket, one message per frame. The static constructor caches
 * each MessageType name so ToStringQuickly can return a stored string.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.FramedTransport.CSharp;


namespace BrimeTor.Orc.CSharp.Utilities
{
    static class MessageHelper {
        /// <summary>
        /// Enum.ToObject boxes the value and the cast unboxes it. An out-of-range value such as 999
        /// becomes an undefined enum value instead of raising an exception.
        /// </summary>
        internal static T IntToEnum<T>(int value) {
            return (T)Enum.ToObject(typeof(T), value);
        }


        internal static T ToEnum<T>(this int value) {
            return IntToEnum<T>(value);
        }


        internal static OptionalFieldType ByteToOptionalFieldType(byte value) {
            return (OptionalFieldType)Enum.ToObject(typeof(OptionalFieldType), value);
        }


        internal static MessageType ByteToMessageType(byte value) {
            return (MessageType)Enum.ToObject(typeof(MessageType), value);
        }


        internal static byte ToByte(this MessageType messageType) {
            return (byte)messageType;
        }


        internal static int ToInt(this ApiErrorCode apiErrorCode) {
            return (int)apiErrorCode;
        }


        internal static
        void   SendMessageDirectly(Message message, IFrameSocket socket) {
            // The whole serialized message becomes exactly one frame's content, which
            // ReceiveMessageDirectly relies on when it deserializes a single frame.
            var serializedBytes = MessageSerializer.SerializeMessage(message);
            var frame = new Frame(serializedBytes);
            socket.SendFrame(frame);
        }


        internal static
        Message ReceiveMessageDirectly(IFrameSocket socket) {
            var frame = socket.ReceiveFrame();
            var message = MessageDeserializer.DeserializeMessage(frame.Content);
            return message;
        }


        // Since calls to ToString() newly allocates a string for each call,
        // and heavy caching at receiving message seems to have a significant
        // impact on GC.
        static readonly Dictionary<MessageType, string> messageTypeStringDictionary;

        static MessageHelper() {
            messageTypeStringDictionary = new Dictionary<MessageType, string>();
            foreach(MessageType x in Enum.GetValues(typeof(MessageType))) {
                messageTypeStringDictionary.Add(x, x.ToString());
            }
        }


        /// <summary>
        /// Throws KeyNotFoundException for a value that is not a defined MessageType member, since
        /// only defined members were cached.
        /// </summary>
        internal static string ToStringQuickly(this MessageType messageType) {
            return messageTypeStringDictionary[messageType];
        }
    }
}
