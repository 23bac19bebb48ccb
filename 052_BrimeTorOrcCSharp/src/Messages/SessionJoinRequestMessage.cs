/*
 * Join request with the client's desired session id; it is a new session when this equals the
 * offered id.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class SessionJoinRequestMessage : Message
    {
        public SessionJoinRequestMessage() : base(MessageType.SessionJoinRequest)
        {}

        public string DesiredSessionId { get; set; }
    }
}
