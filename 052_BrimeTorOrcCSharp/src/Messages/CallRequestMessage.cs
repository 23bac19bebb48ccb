/*
 * Synchronous call request naming target object, method, attempt number and serialized parameters;
 * all start unset.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class CallRequestMessage : CallMessageBase
    {
        public CallRequestMessage() : base(MessageType.CallRequest)
        {}

        public byte AttemptNumber { get; set; }
        public string ObjectId { get; set; }
        public string MethodName { get; set; }
        public byte[] ParameterBytes { get; set; }
    }
}
