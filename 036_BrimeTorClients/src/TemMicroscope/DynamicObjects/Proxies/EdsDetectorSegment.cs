/*
 * Proxy for one segment of an Eds detector. It forwards every property access as a remote call
 * through the client, using the object id "TemMicroscope.DynamicObjects.EdsDetectorSegment". Each
 * access builds a CallRequest, places the segment's handle first in its parameters and sends it
 * with PerformCall. Getters cast Result.Value to the property type. The IsEnabled setter appends
 * the new value after the handle and does not read the response. No value is kept locally, so each
 * read is a separate call.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using System;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies
{
    /// <summary>
    /// The constructor is internal, so only code in this assembly can create segment proxies.
    /// </summary>
    public class EdsDetectorSegment
    {
        /// <summary>
        /// Client used for every call from this proxy; it is set once in the constructor.
        /// </summary>
        private TemMicroscopeClient applicationClient;

        //internal interface
        //#########################################################################################
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="applicationClient">the application proxy class</param>
        /// <param name="handle">the automatically generated handle with subsequent id</param>
        internal EdsDetectorSegment(TemMicroscopeClient applicationClient, EdsDetectorSegmentHandle handle)
        {
            // No argument is checked; a null client fails only at the first property access, with
            // a NullReferenceException.
            this.applicationClient = applicationClient;
            this.handle = handle;
        }
        //#########################################################################################


        //user interface
        //#########################################################################################
        // the automatically generated handle with subsequent id
        private EdsDetectorSegmentHandle handle;
        //#########################################################################################


        //generated methods & properties
        //#########################################################################################
public string Name
        {
            // One remote call per read; nothing is stored, so repeated reads repeat the call.
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.EdsDetectorSegment";
                callRequest.MethodName = "Name_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (string)callResponse.Result.Value;

            }
        }
/// <summary>
/// Read as a plain string; this proxy holds no reference to a detector object, only the name the
/// remote side reports.
/// </summary>
public string DetectorName
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.EdsDetectorSegment";
                callRequest.MethodName = "DetectorName_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (string)callResponse.Result.Value;

            }
        }
public bool IsEnabled
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.EdsDetectorSegment";
                callRequest.MethodName = "IsEnabled_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (bool)callResponse.Result.Value;

            }
            // The handle goes first and the new value second. The value is tagged with
            // DataType.Bool directly rather than a DataTypeDefinition, since it is a plain value
            // and not a handle.
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.EdsDetectorSegment";
                callRequest.MethodName = "IsEnabled_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment"), handle);
                callParameters.AddParameter(DataType.Bool, value);
                callRequest.Parameters = callParameters;
                // The response is dropped, so the setter gives no confirmation. Reading IsEnabled
                // afterwards makes a new call that shows what the remote side now reports.
                applicationClient.PerformCall(callRequest);
            }
        }
public double DeadTimeFraction
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.EdsDetectorSegment";
                callRequest.MethodName = "DeadTimeFraction_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // The (double) cast unboxes only a boxed double. A boxed float or int in
                // Result.Value throws InvalidCastException rather than being converted.
                return (double)callResponse.Result.Value;

            }
        }
public Int32 InputCountRate
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.EdsDetectorSegment";
                callRequest.MethodName = "InputCountRate_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // (Int32) unboxes only a boxed Int32; a boxed long, for example, throws
                // InvalidCastException, and a null value throws NullReferenceException.
                return (Int32)callResponse.Result.Value;

            }
        }
public Int32 OutputCountRate
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.EdsDetectorSegment";
                callRequest.MethodName = "OutputCountRate_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // Same exact-type unboxing as InputCountRate; the two rates are fetched by
                // separate calls, so they are not read at the same instant.
                return (Int32)callResponse.Result.Value;

            }
        }

        //#########################################################################################

    }

}
