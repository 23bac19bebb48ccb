/*
 * Call result message adding the raw result bytes to the call ids.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class CallResultMessage : CallMessageBase
    {
        public CallResultMessage() : base(MessageType.CallResult)
        {}

        public byte[] ResultBytes { get; set; }
    }
}
