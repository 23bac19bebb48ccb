/*
 * Exposes a client-side proxy whose members each build a CallRequest addressed to the object id
 * "TemMicroscope.Optics.Magnification", hand it to the shared TemMicroscopeClient through
 * PerformCall, and cast the returned result to the member's type. Construction registers the proxy
 * with the client's ObjectRegistrar under that same id. No value is cached: every read and every
 * write is a separate call, and the setter discards the response.
 */
using System.Collections.Generic;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    internal class Magnification : ApplicationClientObjectBase, IStreamEngine, IMagnification
    {
        /// <summary>
        /// Order matters: Id must be set before RegisterObject receives it, and the client field
        /// must be assigned before its ObjectRegistrar is reached through it.
        /// </summary>
        internal Magnification(TemMicroscopeClient applicationClient)
        {
            Id = "TemMicroscope.Optics.Magnification";

            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }



        
        /// <summary>
        /// Sends steps as one Int32 parameter under the method name "Increase", which has no
        /// suffix, unlike the property accessors. It returns the result cast to MagnificationData;
        /// a null Result throws NullReferenceException before the cast.
        /// </summary>
        public MagnificationData Increase(int steps) 
        { 
            CallRequest callRequest = new CallRequest();
            callRequest.ObjectId = "TemMicroscope.Optics.Magnification";
            callRequest.MethodName = "Increase";
            CallParameters callParameters = new CallParameters();
            callParameters.AddParameter(DataType.Int32, steps);
            callRequest.Parameters = callParameters;
            CallResponse response = applicationClient.PerformCall(callRequest);
           return (MagnificationData)(response.Result.Value); 
        }
          

        public List<MagnificationData> AvailableValues
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Magnification";
                callRequest.MethodName = "AvailableValues_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                // The result is unwrapped through IListWrapper.GetItems. A null result value
                // yields null rather than an empty list, and a value that is not an IListWrapper
                // throws InvalidCastException.
                return (List<MagnificationData>)(((IListWrapper)response.Result.Value)?.GetItems()); 
            }
            
        }        
        public MagnificationData Value
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Magnification";
                callRequest.MethodName = "Value_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (MagnificationData)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Magnification";
                callRequest.MethodName = "Value_SET";
                CallParameters callParameters = new CallParameters();
                // The value is tagged as a structure named "MagnificationData" through
                // DataTypeDefinition rather than as a primitive DataType.
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "MagnificationData"), value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }          
    }
}
