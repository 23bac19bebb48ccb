/*
 * Mirrors the Stigmators proxy but addresses the object id "TemMicroscope.Optics.StigmatorsRaw"
 * and adds a fifth Point property, XStigmator. Every accessor builds a fresh CallRequest with that
 * id and a "<Property>_GET" or "<Property>_SET" method name and passes it to the shared client's
 * PerformCall. It then either casts the result to Point or ignores the response. Registration in
 * the constructor uses the same id string, so the registered id and the ids in requests must stay
 * identical. The shared property names mean the two classes are told apart only by ObjectId, not
 * by method names.
 */
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    internal class StigmatorsRaw : ApplicationClientObjectBase, IStreamEngine, IStigmatorsRaw
    {
        internal StigmatorsRaw(TemMicroscopeClient applicationClient)
        {
            // Id is set before RegisterObject so the registrar receives this id, and the
            // assignment of applicationClient must precede the registrar access.
            Id = "TemMicroscope.Optics.StigmatorsRaw";

            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }




        public Point ObjectiveStigmator
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                // Unlike in Stigmators, every request here carries the "StigmatorsRaw" id. A
                // request sent with the Stigmators id would address that other object even though
                // the method names match.
                callRequest.ObjectId = "TemMicroscope.Optics.StigmatorsRaw";
                callRequest.MethodName = "ObjectiveStigmator_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (Point)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.StigmatorsRaw";
                callRequest.MethodName = "ObjectiveStigmator_SET";
                CallParameters callParameters = new CallParameters();
                // The value is tagged as structure "Point" through DataTypeDefinition with
                // DataType.StructurePrimaryId, the same encoding Stigmators uses. A Point read
                // from one class can therefore be passed to the other's setter without conversion.
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }        
        /// <summary>
        /// Properties here are ordered Objective, Condenser, Diffraction, Gun, X. The order has no
        /// effect, since each accessor is an independent call.
        /// </summary>
        public Point CondenserStigmator
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.StigmatorsRaw";
                callRequest.MethodName = "CondenserStigmator_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (Point)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.StigmatorsRaw";
                callRequest.MethodName = "CondenserStigmator_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }        
        public Point DiffractionStigmator
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.StigmatorsRaw";
                callRequest.MethodName = "DiffractionStigmator_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (Point)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.StigmatorsRaw";
                callRequest.MethodName = "DiffractionStigmator_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }        
        public Point GunStigmator
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.StigmatorsRaw";
                callRequest.MethodName = "GunStigmator_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (Point)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.StigmatorsRaw";
                callRequest.MethodName = "GunStigmator_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }        
        /// <summary>
        /// XStigmator has no counterpart in Stigmators. It follows the same pattern with the method
        /// names "XStigmator_GET" and "XStigmator_SET".
        /// </summary>
        public Point XStigmator
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.StigmatorsRaw";
                callRequest.MethodName = "XStigmator_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                // As in the other getters, a null Result throws NullReferenceException and a value
                // of another type throws InvalidCastException.
                return (Point)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.StigmatorsRaw";
                callRequest.MethodName = "XStigmator_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                callRequest.Parameters = callParameters;
                // The response is discarded, so a write is not followed by a read-back. Callers
                // needing the applied value must read XStigmator again, which is a second call.
                applicationClient.PerformCall(callRequest);
            }
        }          
    }
}
