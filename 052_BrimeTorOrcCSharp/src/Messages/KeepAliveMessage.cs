/*
 * Keep-alive message with no fields; the logging helper skips it entirely.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class KeepAliveMessage : Message
    {
        public KeepAliveMessage() : base(MessageType.KeepAlive)
        {}
    }
}
