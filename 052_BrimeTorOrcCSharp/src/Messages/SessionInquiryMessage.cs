/*
 * Field-less inquiry that the server handshake expects as the client's first message.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class SessionInquiryMessage : Message
    {
        public SessionInquiryMessage() : base(MessageType.SessionInquiry)
        {}
    }
}
