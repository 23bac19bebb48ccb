/*
 * Client-side proxy for one camera detector. It keeps no detector state of its own, only a handle
 * and the client, and turns each method call and property read into a remote call. Every member
 * builds a CallRequest with the object id "TemMicroscope.DynamicObjects.CameraDetector" and a
 * method name. It puts the handle first in the parameters and passes the request to PerformCall on
 * the shared client. Property getters cast the returned Result.Value to their declared type, while
 * Insert and Retract do not read the response.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies
{
    /// <summary>
    /// The constructor is internal, so instances can only be built inside this assembly; outside
    /// code gets them through members such as IDetectors.GetCameraDetector, which declares this
    /// type as its result.
    /// </summary>
    public class CameraDetector
    {
        /// <summary>
        /// Client that carries every request from this proxy; it is assigned once in the
        /// constructor and not reassigned anywhere in this class.
        /// </summary>
        private TemMicroscopeClient applicationClient;

        //internal interface
        //#########################################################################################
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="applicationClient">the application proxy class</param>
        /// <param name="handle">the automatically generated handle with subsequent id</param>
        internal CameraDetector(TemMicroscopeClient applicationClient, CameraDetectorHandle handle)
        {
            // Neither argument is checked here; a null client only shows up as a
            // NullReferenceException at the first remote call made through it.
            this.applicationClient = applicationClient;
            this.handle = handle;
        }
        //#########################################################################################


        //user interface
        //#########################################################################################
        public void Insert()
        {
            // The CallResponse from PerformCall is not read, so whatever the remote side returns
            // for Insert is lost to the caller.
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.DynamicObjects.CameraDetector";
            callRequest.MethodName = "Insert";
            CallParameters callParameters = new CallParameters();
            // The handle is tagged as DynamicObjectHandlePrimaryId with the type name
            // "CameraDetector". Every member of this class uses the same tag and always puts the
            // handle first in the parameter list.
            callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "CameraDetector"), handle);
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        public void Retract()
        {
            // Same request shape as Insert, differing only in the method name. No local insertion
            // state is updated, so InsertionState must be read again to see the result.
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.DynamicObjects.CameraDetector";
            callRequest.MethodName = "Retract";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "CameraDetector"), handle);
            callRequest.Parameters = callParameters;
            applicationClient.PerformCall(callRequest);
        }
        // the automatically generated handle with subsequent id
        private CameraDetectorHandle handle;
        //#########################################################################################


        //generated methods & properties
        //#########################################################################################
public string Name
        {
            // Each read is a fresh round trip and nothing is cached. Two reads in a row cost two
            // calls and report whatever the remote side holds at each moment.
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.CameraDetector";
                callRequest.MethodName = "Name_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "CameraDetector"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // Reference cast: a null Result.Value gives null, while a value of another type
                // throws InvalidCastException.
                return (string)callResponse.Result.Value;

            }
        }
public string DisplayName
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.CameraDetector";
                callRequest.MethodName = "DisplayName_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "CameraDetector"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (string)callResponse.Result.Value;

            }
        }
/// <summary>
/// Returned as a string rather than an enum, so callers compare against the exact text the remote
/// side sends.
/// </summary>
public string InsertionState
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.CameraDetector";
                callRequest.MethodName = "InsertionState_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "CameraDetector"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (string)callResponse.Result.Value;

            }
        }
public bool IsInsertable
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.CameraDetector";
                callRequest.MethodName = "IsInsertable_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "CameraDetector"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // Unboxing cast: a null value throws NullReferenceException and a boxed non-bool
                // throws InvalidCastException, so a missing result fails here instead of reading
                // as false.
                return (bool)callResponse.Result.Value;

            }
        }
public bool IsDoseSensitive
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.CameraDetector";
                callRequest.MethodName = "IsDoseSensitive_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "CameraDetector"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (bool)callResponse.Result.Value;

            }
        }
public bool IsOperational
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.CameraDetector";
                callRequest.MethodName = "IsOperational_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "CameraDetector"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (bool)callResponse.Result.Value;

            }
        }
public Point PixelSize
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.CameraDetector";
                callRequest.MethodName = "PixelSize_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "CameraDetector"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // Cast straight to Point with no conversion, so the response must already carry a
                // Point value.
                return (Point)callResponse.Result.Value;

            }
        }
public Limits ExposureTimeLimits
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.CameraDetector";
                callRequest.MethodName = "ExposureTimeLimits_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "CameraDetector"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // Same direct cast as PixelSize, here to Limits; any other value type in the
                // response throws InvalidCastException.
                return (Limits)callResponse.Result.Value;

            }
        }

        //#########################################################################################

    }

}
