/*
 * Base for every call message, adding the session id and call id.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal abstract class CallMessageBase : Message
    {
        protected CallMessageBase(MessageType type) : base(type)
        {}

        public string SessionId { get; set; }
        public int CallId { get; set; }
    }
}
