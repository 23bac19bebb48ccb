/*
 * Base adding session and stream ids; its protected constructor lets only subclasses create it.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class StreamMessageBase : Message
    {
        protected StreamMessageBase(MessageType type) : base(type)
        {}

        public string SessionId { get; set; }
        public int StreamId { get; set; }
    }
}
