/*
 * Call finish message carrying only the session id and call id.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class CallFinishMessage : CallMessageBase
    {
        public CallFinishMessage() : base(MessageType.CallFinish)
        {}
    }
}
