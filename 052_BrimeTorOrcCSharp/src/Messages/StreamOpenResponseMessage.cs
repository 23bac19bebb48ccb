/*
 * Stream open response carrying only the session and stream ids.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class StreamOpenResponseMessage : StreamMessageBase
    {
        public StreamOpenResponseMessage() : base(MessageType.StreamOpenResponse)
        {}
    }
}
