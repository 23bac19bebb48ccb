/*
 * Client-side proxies for the microscope's service objects: a BrimeTor container, detector and
 * blanking controls, an offline image source, simulator commands, system identity strings and a
 * template-matching toolkit. Each class registers itself with the shared TemMicroscopeClient under
 * its Id on construction. Each method or property getter becomes one CallRequest naming that
 * object and a method, with arguments added to CallParameters in order. Return values are cast
 * straight from Result.Value, while void methods discard the reply. Because classes here are named
 * BrimeTor and System, a plain reference to those namespaces would resolve to the classes, so the
 * using directives go through global::.
 */
namespace BrimeTor.Clients._TemMicroscope._Service {
    using global::BrimeTor.Orc.Interfaces.CSharp;
    using global::BrimeTor.Common.CSharp;
    using global::BrimeTor.Clients.TemMicroscope;
    using global::BrimeTor.Libraries.TemMicroscope.Structures;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Linq;
    /// <summary>
    /// Container with no remote calls of its own; it only groups the Server and Client proxies.
    /// </summary>
    internal class BrimeTor : ApplicationClientObjectBase, IStreamEngine, IBrimeTor {
        internal BrimeTor(TemMicroscopeClient applicationClient) {
            Id = "TemMicroscope.Service.BrimeTor";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
            // Child proxies are built after this object registers, and each registers itself under
            // its own Id, so constructing one BrimeTor registers it, then Server, then Server's
            // Configuration, then Client.
            this.Server = new _BrimeTor.Server(applicationClient);
            this.Client = new _BrimeTor.Client(applicationClient);
        }
        /// <summary>
        /// Assigned only in the constructor, so the same child instances are returned for this
        /// object's lifetime, unlike the per-read proxies of ApertureMechanisms.
        /// </summary>
        public _BrimeTor.IServer Server { get; private set; }
        public _BrimeTor.IClient Client { get; private set; }
    }
    internal class Internal : ApplicationClientObjectBase, IStreamEngine, IInternal {
        internal Internal(TemMicroscopeClient applicationClient) {
            Id = "TemMicroscope.Service.Internal";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }
        /// <summary>
        /// The detector is chosen by name, sent as a single String parameter; which names are
        /// accepted is decided remotely, not checked here.
        /// </summary>
        public void EnableScanningDetector(string detectorName) {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Internal";
            callRequest.MethodName = "EnableScanningDetector";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(DataType.String, detectorName);
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        /// <summary>
        /// Same shape as EnableScanningDetector: one String argument, a different method name,
        /// reply discarded.
        /// </summary>
        public void DisableScanningDetector(string detectorName) {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Internal";
            callRequest.MethodName = "DisableScanningDetector";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(DataType.String, detectorName);
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        /// <summary>
        /// Sends no arguments and returns nothing; control comes back to the caller only when
        /// PerformCall returns.
        /// </summary>
        public void WaitUntilCmosProtectorIsNotBlanked() {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Internal";
            callRequest.MethodName = "WaitUntilCmosProtectorIsNotBlanked";
            CallParameters callParameters = new CallParameters();
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
    }
    internal class Offline : ApplicationClientObjectBase, IStreamEngine, IOffline {
        internal Offline(TemMicroscopeClient applicationClient) {
            Id = "TemMicroscope.Service.Offline";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }
        /// <summary>
        /// The image is tagged with a DataTypeDefinition that pairs the StructurePrimaryId kind
        /// with the structure name AdornedImage, rather than a plain DataType as primitives use.
        /// </summary>
        public void SetImage(AdornedImage image) {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Offline";
            callRequest.MethodName = "SetImage";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage"), image);
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        /// <summary>
        /// A bare call with no parameters and no return value.
        /// </summary>
        public void ResetImage() {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Offline";
            callRequest.MethodName = "ResetImage";
            CallParameters callParameters = new CallParameters();
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
    }
    /// <summary>
    /// Each method is a parameterless remote command, except SetSpecimenHolder, which passes the
    /// holder type as a string, and IsStageInSelectHolderState, which reads a flag.
    /// </summary>
    internal class Simulator : ApplicationClientObjectBase, IStreamEngine, ISimulator {
        internal Simulator(TemMicroscopeClient applicationClient) {
            Id = "TemMicroscope.Service.Simulator";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }
        public void SetAllVacuum() {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Simulator";
            callRequest.MethodName = "SetAllVacuum";
            CallParameters callParameters = new CallParameters();
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        public void StartFeg() {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Simulator";
            callRequest.MethodName = "StartFeg";
            CallParameters callParameters = new CallParameters();
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        /// <summary>
        /// holderType is sent as one String parameter; its allowed values are not checked on this
        /// side.
        /// </summary>
        public void SetSpecimenHolder(string holderType) {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Simulator";
            callRequest.MethodName = "SetSpecimenHolder";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(DataType.String, holderType);
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        /// <summary>
        /// Switching the accelerator on and off uses two separate remote methods rather than one
        /// setter with a flag, so neither sends parameters.
        /// </summary>
        public void SetAcceleratorOn() {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Simulator";
            callRequest.MethodName = "SetAcceleratorOn";
            CallParameters callParameters = new CallParameters();
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        public void SetAcceleratorOff() {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Simulator";
            callRequest.MethodName = "SetAcceleratorOff";
            CallParameters callParameters = new CallParameters();
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        public void RetractBeamMaskAperture() {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Simulator";
            callRequest.MethodName = "RetractBeamMaskAperture";
            CallParameters callParameters = new CallParameters();
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        public void EnableStage() {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Simulator";
            callRequest.MethodName = "EnableStage";
            CallParameters callParameters = new CallParameters();
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        /// <summary>
        /// Read-only flag fetched fresh on each access; the cast throws InvalidCastException unless
        /// the reply holds a boxed bool.
        /// </summary>
        public bool IsStageInSelectHolderState {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Service.Simulator";
                callRequest.MethodName = "IsStageInSelectHolderState_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (bool)callResponse.Result.Value;
            }
        }
    }
    /// <summary>
    /// Exposes three read-only strings; each getter is a separate remote call, so reading all three
    /// costs three round trips.
    /// </summary>
    internal class System : ApplicationClientObjectBase, IStreamEngine, ISystem {
        internal System(TemMicroscopeClient applicationClient) {
            Id = "TemMicroscope.Service.System";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }
        public string Name {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Service.System";
                callRequest.MethodName = "Name_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // Casting to string lets a null Value through as null, so callers must handle a
                // missing name; a non-string value throws InvalidCastException.
                return (string)callResponse.Result.Value;
            }
        }
        public string SerialNumber {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Service.System";
                callRequest.MethodName = "SerialNumber_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (string)callResponse.Result.Value;
            }
        }
        public string Version {
            get {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Service.System";
                callRequest.MethodName = "Version_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (string)callResponse.Result.Value;
            }
        }
    }
    /// <summary>
    /// Wraps one remote image operation; no image processing happens on this side.
    /// </summary>
    internal class Toolkit : ApplicationClientObjectBase, IStreamEngine, IToolkit {
        internal Toolkit(TemMicroscopeClient applicationClient) {
            Id = "TemMicroscope.Service.Toolkit";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }
        public ImageMatch MatchTemplate(AdornedImage image, AdornedImage templateImage) {
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Service.Toolkit";
            callRequest.MethodName = "MatchTemplate";
            CallParameters callParameters = new CallParameters();
            // Parameters are positional: image first, then templateImage; swapping the arguments
            // would send them to the remote method in opposite roles.
            callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage"), image);
            callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage"), templateImage);
            callRequest.Parameters = callParameters;
            CallResponse callResponse = applicationClient.PerformCall(callRequest);
            // The result structure is cast straight from the reply; InvalidCastException follows
            // if the remote side returns a different type.
            return (ImageMatch)callResponse.Result.Value;
        }
    }
}
