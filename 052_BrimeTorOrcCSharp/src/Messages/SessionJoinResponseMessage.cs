/*
 * Join response carrying the session id that the server assigned to the client.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class SessionJoinResponseMessage : Message
    {
        public SessionJoinResponseMessage() : base(MessageType.SessionJoinResponse)
        {}

        public string AssignedSessionId { get; set; }
    }
}
