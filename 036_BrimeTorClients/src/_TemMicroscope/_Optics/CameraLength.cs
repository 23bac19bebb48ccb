/*
 * Client-side proxy for the microscope's camera length. Each member puts the object id and a
 * method name into a CallRequest, sends it through the owning TemMicroscopeClient's PerformCall,
 * and casts the result it gets back. The constructor has to run first, because it sets Id, stores
 * the client and registers this instance under that Id. Nothing is cached, so every read makes a
 * new round trip, and two reads in a row may return different values.
 */
using System.Collections.Generic;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// Every request below repeats the same object id string that Id holds, so if the id is
    /// renamed, each literal must change with it.
    /// </summary>
    internal class CameraLength : ApplicationClientObjectBase, IStreamEngine, ICameraLength
    {
        // ====================================================================================================
        internal CameraLength(TemMicroscopeClient applicationClient)
        {
            Id = "TemMicroscope.Optics.CameraLength";
            this.applicationClient = applicationClient;
            // RegisterObject reads Id, so Id must be assigned before this line.
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }
        // ====================================================================================================		
        public CameraLengthData Increase(int steps)
        {
            CallRequest request = new CallRequest();
            request.ObjectId = "TemMicroscope.Optics.CameraLength";
            request.MethodName = "Increase";
            CallParameters parameters = new CallParameters();
            // steps is sent as one Int32 argument, and the client does not check its range or
            // sign.
            parameters.AddParameter(DataType.Int32, steps);
            request.Parameters = parameters;
            CallResponse response = applicationClient.PerformCall(request);
            return (CameraLengthData)response.Result.Value;
        }

        public List<CameraLengthData> AvailableValues
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.CameraLength";
                request.MethodName = "AvailableValues_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                // If the result value is null, the ?. gives null and the property returns null
                // instead of throwing. A non-null value that is not an IListWrapper makes the cast
                // throw.
                return (List<CameraLengthData>)((IListWrapper)response.Result.Value)?.GetItems();
            }
        }

        public CameraLengthData Value
        {
            get
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.CameraLength";
                request.MethodName = "Value_GET";
                CallParameters parameters = new CallParameters();
                request.Parameters = parameters;
                CallResponse response = applicationClient.PerformCall(request);
                return (CameraLengthData)response.Result.Value;
            }

            set
            {
                CallRequest request = new CallRequest();
                request.ObjectId = "TemMicroscope.Optics.CameraLength";
                request.MethodName = "Value_SET";
                CallParameters parameters = new CallParameters();
                // The value is tagged with the structure name CameraLengthData. The response is
                // thrown away, so the setter gives the caller no result to check.
                parameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "CameraLengthData"), value);
                request.Parameters = parameters;
                applicationClient.PerformCall(request);
            }
        }

    }
}
