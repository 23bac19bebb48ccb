/*
 * Stream close response carrying only the session and stream ids.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class StreamCloseResponseMessage : StreamMessageBase
    {
        public StreamCloseResponseMessage() : base(MessageType.StreamCloseResponse)
        {}
    }
}
