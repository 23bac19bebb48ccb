/*
 * Client-side proxies for two remote objects of the microscope's optics, turning each property
 * read or write into a CallRequest sent through the shared TemMicroscopeClient. Each class
 * registers itself with the client's ObjectRegistrar under its Id when constructed. Each accessor
 * then builds a request that names that same object id and a method name, formed from the property
 * name plus a _GET or _SET suffix. The reply's Result.Value is cast straight to the declared type,
 * so the remote side must return exactly that type. ApertureMechanisms adds one step: the value
 * returned is a handle, which is wrapped in a new ApertureMechanism proxy bound to the same
 * client.
 */
namespace BrimeTor.Clients._TemMicroscope._Optics {
    using global::BrimeTor.Orc.Interfaces.CSharp;
    using global::BrimeTor.Common.CSharp;
    using global::BrimeTor.Clients.TemMicroscope;
    using global::BrimeTor.Libraries.TemMicroscope.Structures;
    using global::BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
    using global::BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Linq;
    /// <summary>
    /// Holds no value locally, so every read and every write of Value, and every read of Limits, is
    /// a separate remote call.
    /// </summary>
    internal class AccelerationVoltage : global::BrimeTor.Clients.TemMicroscope.ApplicationClientObjectBase, global::BrimeTor.Orc.Interfaces.CSharp.IStreamEngine, IAccelerationVoltage {
        /// <summary>
        /// The Id set here and the ObjectId literal in each accessor are written separately and
        /// must stay identical, since registration uses Id while calls use the literal.
        /// </summary>
        internal AccelerationVoltage(TemMicroscopeClient applicationClient) {
            Id = "TemMicroscope.Optics.AccelerationVoltage";
            this.applicationClient = applicationClient;
            // Registration comes last, after Id and the client field are set, because
            // RegisterObject receives both the Id and this object.
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }
        public double Value {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.AccelerationVoltage";
                // The method name is the property name plus _GET; the setter below uses the same
                // base with _SET.
                callRequest.MethodName = "Value_GET";
                CallParameters callParameters = new CallParameters();
                // Getters attach an empty CallParameters rather than leaving Parameters unset.
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // This is an unboxing cast: a reply holding anything other than a boxed double,
                // such as a boxed int or float, throws InvalidCastException, and a null Value
                // throws NullReferenceException.
                return (double)callResponse.Result.Value;
            }
            set {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.AccelerationVoltage";
                callRequest.MethodName = "Value_SET";
                CallParameters callParameters = new CallParameters();
                // The new value travels as the only parameter, tagged DataType.Double; the reply
                // to the set call is discarded, so nothing here confirms what value the remote
                // side kept.
                callParameters.AddParameter(DataType.Double, value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }
        public Limits Limits {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.AccelerationVoltage";
                callRequest.MethodName = "Limits_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // Limits has no setter and is only read from the remote object; this class does
                // not check Value against it before sending a set.
                return (Limits)callResponse.Result.Value;
            }
        }
    }
    /// <summary>
    /// Gives access to five aperture mechanisms, each resolved on the remote side to a handle that
    /// is wrapped locally.
    /// </summary>
    internal class ApertureMechanisms : global::BrimeTor.Clients.TemMicroscope.ApplicationClientObjectBase, global::BrimeTor.Orc.Interfaces.CSharp.IStreamEngine, IApertureMechanisms {
        internal ApertureMechanisms(TemMicroscopeClient applicationClient) {
            Id = "TemMicroscope.Optics.ApertureMechanisms";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }
        public global::BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism C1 {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.ApertureMechanisms";
                callRequest.MethodName = "C1_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // The reply carries a handle rather than a proxy; the cast throws
                // InvalidCastException if it holds any other type.
                global::BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle c1 = (global::BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle)callResponse.Result.Value;
                // A new proxy is made on every read, so two reads of C1 give two distinct proxy
                // objects sharing one client, each read costing a round trip; keep one if identity
                // or call count matters.
                return new global::BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism(applicationClient, c1);
            }
        }
        public global::BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism C2 {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.ApertureMechanisms";
                callRequest.MethodName = "C2_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                global::BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle c2 = (global::BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle)callResponse.Result.Value;
                return new global::BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism(applicationClient, c2);
            }
        }
        public global::BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism C3 {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.ApertureMechanisms";
                callRequest.MethodName = "C3_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                global::BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle c3 = (global::BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle)callResponse.Result.Value;
                return new global::BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism(applicationClient, c3);
            }
        }
        /// <summary>
        /// Objective, SA and C2, C3 follow the C1 pattern exactly, differing only in the method
        /// name sent and the local variable.
        /// </summary>
        public global::BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism Objective {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.ApertureMechanisms";
                callRequest.MethodName = "Objective_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                global::BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle objective = (global::BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle)callResponse.Result.Value;
                return new global::BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism(applicationClient, objective);
            }
        }
        public global::BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism SA {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.ApertureMechanisms";
                callRequest.MethodName = "SA_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                global::BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle sa = (global::BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles.ApertureMechanismHandle)callResponse.Result.Value;
                return new global::BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism(applicationClient, sa);
            }
        }
    }
}
