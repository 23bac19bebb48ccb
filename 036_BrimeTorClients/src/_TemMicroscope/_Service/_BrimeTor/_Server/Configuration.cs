/*
 * Proxy for the server's configuration store, registered with the shared TemMicroscopeClient under
 * its Id; GetValue sends the key as a single String parameter in a GetValue CallRequest and
 * returns the reply as a string.
 */
namespace BrimeTor.Clients._TemMicroscope._Service._BrimeTor._Server {
    using global::BrimeTor.Orc.Interfaces.CSharp;
    using global::BrimeTor.Common.CSharp;
    using global::BrimeTor.Clients.TemMicroscope;
    using global::BrimeTor.Libraries.TemMicroscope.Structures;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Linq;
    internal class Configuration : ApplicationClientObjectBase, IStreamEngine, IConfiguration {
        internal Configuration(TemMicroscopeClient applicationClient) {
            Id = "TemMicroscope.Service.BrimeTor.Server.Configuration";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }
        public string GetValue(string key) {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.BrimeTor.Server.Configuration";
            callRequest.MethodName = "GetValue";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(DataType.String, key);
            callRequest.Parameters = callParameters;
            CallResponse callResponse = applicationClient.PerformCall(callRequest);
            // The cast passes a null Value through as null, so a caller may receive null for a
            // key; any non-string value throws InvalidCastException.
            return (string)callResponse.Result.Value;
        }
    }
}
