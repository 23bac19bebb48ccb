/*
 * Session end message with no fields beyond type and id.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class SessionEndMessage : Message
    {
        public SessionEndMessage() : base(MessageType.SessionEnd)
        {}
    }
}
