/*
 * Exposes the microscope's detector list and lookups to client code, and forwards each request
 * over the application client's remote-call channel. Every member builds a CallRequest that names
 * the object id, a method name and its parameters, then sends it with PerformCall and casts the
 * returned value. The three Get methods send a detector name and wrap the returned handle in a
 * local proxy that shares the same client. The list properties send no parameters and unwrap the
 * returned list wrapper. No result is cached, so each read is a fresh call.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Clients._TemMicroscope._Detectors;

namespace BrimeTor.Clients._TemMicroscope
{
    internal class Detectors : ApplicationClientObjectBase, IStreamEngine, IDetectors
    {
        /// <summary>
        /// Stores the client, registers this object under its id, and then creates the Screen
        /// child, which uses the same client.
        /// </summary>
        internal Detectors(TemMicroscopeClient applicationClient)
        {
            // Id must be set before RegisterObject, because registration reads it. The request
            // literals below repeat this value, so a rename has to change both places or requests
            // will go out under a different id than the one registered.
            Id = "TemMicroscope.Detectors";
            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
            Screen = new Screen(applicationClient);
        }

        public IScreen Screen { get; private set; }

        /// <summary>
        /// Sends the name as the call's only string parameter and turns the returned
        /// ScanningDetectorHandle into a proxy bound to this client. A result of another type
        /// throws InvalidCastException at the cast.
        /// </summary>
        public ScanningDetector GetScanningDetector(string detectorName)
        {
            CallRequest request = new CallRequest();
            {
                request.ObjectId = "TemMicroscope.Detectors";
                request.MethodName = "GetScanningDetector";
                CallParameters parameters = new CallParameters();
                {
                    parameters.AddParameter(DataType.String, detectorName);
                }
                request.Parameters = parameters;
            }
            CallResponse response = applicationClient.PerformCall(request);
            ScanningDetectorHandle results = (ScanningDetectorHandle)response.Result.Value;
            return new ScanningDetector(applicationClient, results);
        }

        /// <summary>
        /// Same request shape as GetScanningDetector, but asks for GetCameraDetector and expects a
        /// CameraDetectorHandle back.
        /// </summary>
        public CameraDetector GetCameraDetector(string detectorName)
        {
            CallRequest request = new CallRequest();
            {
                request.ObjectId = "TemMicroscope.Detectors";
                request.MethodName = "GetCameraDetector";
                CallParameters parameters = new CallParameters();
                {
                    parameters.AddParameter(DataType.String, detectorName);
                }
                request.Parameters = parameters;
            }
            CallResponse response = applicationClient.PerformCall(request);
            CameraDetectorHandle results = (CameraDetectorHandle)response.Result.Value;
            return new CameraDetector(applicationClient, results);
        }

        /// <summary>
        /// Same request shape again, with GetEdsDetector and an EdsDetectorHandle result.
        /// </summary>
        public EdsDetector GetEdsDetector(string detectorName)
        {
            CallRequest request = new CallRequest();
            {
                request.ObjectId = "TemMicroscope.Detectors";
                request.MethodName = "GetEdsDetector";
                CallParameters parameters = new CallParameters();
                {
                    parameters.AddParameter(DataType.String, detectorName);
                }
                request.Parameters = parameters;
            }
            CallResponse response = applicationClient.PerformCall(request);
            EdsDetectorHandle results = (EdsDetectorHandle)response.Result.Value;
            return new EdsDetector(applicationClient, results);
        }

        /// <summary>
        /// The getter maps to a remote method named with the _GET suffix and sends an empty
        /// parameter set.
        /// </summary>
        public List<string> ScanningDetectors
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Detectors";
                    request.MethodName = "ScanningDetectors_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                // When the result value is null, the ?. operator returns null instead of calling
                // GetItems, so the property gives null rather than an empty list. A non-null value
                // must implement IListWrapper, and its items must be a List<string>, or a cast
                // throws.
                return (List<string>)((IListWrapper)response.Result.Value)?.GetItems();
            }
        }

        public List<string> CameraDetectors
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Detectors";
                    request.MethodName = "CameraDetectors_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (List<string>)((IListWrapper)response.Result.Value)?.GetItems();
            }
        }

        public List<string> EdsDetectors
        {
            get
            {
                CallRequest request = new CallRequest();
                {
                    request.ObjectId = "TemMicroscope.Detectors";
                    request.MethodName = "EdsDetectors_GET";
                    CallParameters parameters = new CallParameters();
                    request.Parameters = parameters;
                }
                CallResponse response = applicationClient.PerformCall(request);
                return (List<string>)((IListWrapper)response.Result.Value)?.GetItems();
            }
        }

    }
}
