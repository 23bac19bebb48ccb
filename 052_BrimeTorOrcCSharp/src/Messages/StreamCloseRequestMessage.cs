/*
 * Stream close request carrying only the session and stream ids.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class StreamCloseRequestMessage : StreamMessageBase
    {
        public StreamCloseRequestMessage() : base(MessageType.StreamCloseRequest)
        {}
    }
}
