/*
 * Builds and recognizes the reserved call requests used for infrastructure operations, all
 * addressed to the "#Infra" object id. ConstructRequest turns an InfrastructureCallMethod into a
 * CallRequest, and Classify maps a CallRequest back by matching both its object id and its method
 * name.
 */
using BrimeTor.Orc.Interfaces.CSharp;


namespace BrimeTor.Orc.CSharp.Utilities
{
    public static class InfrastructureCall {
        private const string InfrastructureObjectId = "#Infra";
        private const string MethodName_TryAbortPendingCall = "#TryAbortPendingCall";


        public static CallRequest ConstructRequest(InfrastructureCallMethod method) {
            var callRequest = new CallRequest();

            callRequest.ObjectId = InfrastructureObjectId;

            // Only TryAbortPendingCall can be built. It is sent as an async call with an empty
            // CallParameters, and any other enum value, Unknown included, throws
            // ArgumentException.
            if (method == InfrastructureCallMethod.TryAbortPendingCall) {
                callRequest.MethodName = MethodName_TryAbortPendingCall;
                callRequest.Parameters = new CallParameters();
                callRequest.IsAsync = true;
            }
            else {
                throw new System.ArgumentException("Unknown infrastructure method name");
            }
            return callRequest;
        }


        public static InfrastructureCallMethod Classify(CallRequest callRequest) {
            if (callRequest.ObjectId == InfrastructureObjectId &&
                callRequest.MethodName == MethodName_TryAbortPendingCall) {
                return InfrastructureCallMethod.TryAbortPendingCall;
            }

            // A request that uses the reserved object id with any other method name is still
            // classified as Unknown.
            return InfrastructureCallMethod.Unknown;
        }

    }
}
