/*
 * Proxy for one lens, reached by the handle it was built with. Every property access becomes a
 * CallRequest to "TemMicroscope.DynamicObjects.Lens" sent through the shared client. Getters read
 * and cast Result.Value, while setters append a Double after the handle and do not read the
 * response. Value and ValueRaw are separate remote properties, each with its own get and set, and
 * LimitsRaw is read-only. Nothing is cached or checked locally.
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
    /// The constructor is internal, so lens proxies are created only within this assembly.
    /// </summary>
    public class Lens
    {
        /// <summary>
        /// Client carrying all of this lens's calls; it is set once in the constructor.
        /// </summary>
        private TemMicroscopeClient applicationClient;

        //internal interface
        //#########################################################################################
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="applicationClient">the application proxy class</param>
        /// <param name="handle">the automatically generated handle with subsequent id</param>
        internal Lens(TemMicroscopeClient applicationClient, LensHandle handle)
        {
            // No null checks; a null client surfaces only at the first property access.
            this.applicationClient = applicationClient;
            this.handle = handle;
        }
        //#########################################################################################


        //user interface
        //#########################################################################################
        // the automatically generated handle with subsequent id
        private LensHandle handle;
        //#########################################################################################


        //generated methods & properties
        //#########################################################################################
public string Name
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.Lens";
                callRequest.MethodName = "Name_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (string)callResponse.Result.Value;

            }
        }
/// <summary>
/// Each get or set is one round trip. A read right after a write makes a new call and returns what
/// the remote side reports, which need not equal the value just sent.
/// </summary>
public double Value
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.Lens";
                callRequest.MethodName = "Value_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (double)callResponse.Result.Value;

            }
            // No local range check; whether an out-of-range value is refused or adjusted is left
            // to the remote side.
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.Lens";
                callRequest.MethodName = "Value_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens"), handle);
                callParameters.AddParameter(DataType.Double, value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }
public double ValueRaw
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.Lens";
                callRequest.MethodName = "ValueRaw_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                return (double)callResponse.Result.Value;

            }
            // Not compared with LimitsRaw here. A caller who wants to stay within range must read
            // LimitsRaw first and check the value itself, at the cost of one more call.
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.Lens";
                callRequest.MethodName = "ValueRaw_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens"), handle);
                callParameters.AddParameter(DataType.Double, value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }
/// <summary>
/// Get only, and no member here ties it to ValueRaw; it is a separate read.
/// </summary>
public Limits LimitsRaw
        {
            get
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.DynamicObjects.Lens";
                callRequest.MethodName = "LimitsRaw_GET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "Lens"), handle);
                callRequest.Parameters = callParameters;
                CallResponse callResponse = applicationClient.PerformCall(callRequest);
                // Direct cast to Limits; any other value type in the response throws
                // InvalidCastException.
                return (Limits)callResponse.Result.Value;

            }
        }

        //#########################################################################################

    }

}
