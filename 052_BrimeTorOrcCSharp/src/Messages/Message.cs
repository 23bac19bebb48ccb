/*
 * Root of all messages: the type is fixed by each subclass constructor, and the id can be set.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal abstract class Message
    {
        protected Message(MessageType type)
        {
            Type = type;
        }

        public MessageType Type { get; private set; }
        public int Id { get; set; }
    }
}
