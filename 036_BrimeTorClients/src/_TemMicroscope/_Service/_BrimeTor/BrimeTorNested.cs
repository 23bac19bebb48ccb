/*
 * Proxies for the BrimeTor client and server service objects, both registered with the shared
 * TemMicroscopeClient under their own Ids. Client answers version, stop and pause queries by
 * handing itself to static helpers in TemMicroscopeClientExtensions instead of building
 * CallRequests. Server sends CallRequests like the other proxies and owns a Configuration child
 * created during its construction.
 */
namespace BrimeTor.Clients._TemMicroscope._Service._BrimeTor {
    using global::BrimeTor.Orc.Interfaces.CSharp;
    using global::BrimeTor.Common.CSharp;
    using global::BrimeTor.Clients.TemMicroscope;
    using global::BrimeTor.Libraries.TemMicroscope.Structures;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Linq;
    internal class Client : ApplicationClientObjectBase, IStreamEngine, IClient {
        internal Client(TemMicroscopeClient applicationClient) {
            Id = "TemMicroscope.Service.BrimeTor.Client";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }
        /// <summary>
        /// Delegates to the extension helper with this object; what happens when a stop has been
        /// requested is decided there.
        /// </summary>
        public void CheckStopRequested() {
            TemMicroscopeClientExtensions.CheckStopRequested(this);
        }
        public void CheckPauseRequested() {
            TemMicroscopeClientExtensions.CheckPauseRequested(this);
        }
        /// <summary>
        /// Version here comes from TemMicroscopeClientExtensions.Version_GET, not from a remote
        /// Version_GET call as on Server, so the client and server versions are fetched by
        /// different routes.
        /// </summary>
        public string Version {
            get {
                return TemMicroscopeClientExtensions.Version_GET(this);
            }
        }
        public bool IsStopRequested {
            get {
                return TemMicroscopeClientExtensions.IsStopRequested_GET(this);
            }
        }
        public bool IsPauseRequested {
            get {
                return TemMicroscopeClientExtensions.IsPauseRequested_GET(this);
            }
        }
    }
    internal class Server : ApplicationClientObjectBase, IStreamEngine, IServer {
        internal Server(TemMicroscopeClient applicationClient) {
            Id = "TemMicroscope.Service.BrimeTor.Server";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
            // Configuration is created after this object registers and registers itself in turn;
            // it is never replaced, since the setter is private and used only here.
            this.Configuration = new _Server.Configuration(applicationClient);
        }
        public _Server.IConfiguration Configuration { get; private set; }
        public string Version {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Service.BrimeTor.Server";
                callRequest.MethodName = "Version_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (string)callResponse.Result.Value;
            }
        }
        public bool IsOffline {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Service.BrimeTor.Server";
                callRequest.MethodName = "IsOffline_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // Unboxing cast: throws InvalidCastException if the reply is not a boxed bool, and
                // NullReferenceException if Value is null.
                return (bool)callResponse.Result.Value;
            }
        }
    }
}
