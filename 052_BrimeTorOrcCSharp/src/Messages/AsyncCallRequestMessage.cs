/*
 * Asynchronous call request with the same target, attempt number and parameter fields as a call
 * request; these fields start unset.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class AsyncCallRequestMessage : CallMessageBase
    {
        public AsyncCallRequestMessage() : base(MessageType.AsyncCallRequest)
        {}

        public byte AttemptNumber { get; set; }
        public string ObjectId { get; set; }
        public string MethodName { get; set; }
        public byte[] ParameterBytes { get; set; }
    }
}
