/*
 * One stream data packet, with a sequence number and payload bytes; it is logged under flow
 * control.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class StreamImpulseMessage : StreamMessageBase
    {
        public StreamImpulseMessage() : base(MessageType.StreamImpulse)
        {}

        public int SequenceNumber { get; set; }
        public byte[] DataBytes { get; set; }
    }
}
