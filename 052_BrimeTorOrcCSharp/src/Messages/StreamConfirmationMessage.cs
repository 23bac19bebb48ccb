/*
 * Reports the sequence number of a received stream impulse; it is logged under flow control.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class StreamConfirmationMessage : StreamMessageBase
    {
        public StreamConfirmationMessage() : base(MessageType.StreamConfirmation)
        {}

        public int ReceivedSequenceNumber { get; set; }
    }
}
