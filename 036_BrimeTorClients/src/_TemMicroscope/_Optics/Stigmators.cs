/*
 * Proxies four Point-valued properties on the object id "TemMicroscope.Optics.Stigmators" through
 * TemMicroscopeClient.PerformCall. Each getter sends an empty parameter list under
 * "<Property>_GET" and casts the result to Point. Each setter sends the value as one structure
 * parameter tagged "Point" under "<Property>_SET" and discards the response. The constructor
 * stores the client and registers this instance under the same id. Every access is its own round
 * trip with nothing cached, so reading a property twice makes two calls and can return different
 * values.
 */
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    internal class Stigmators : ApplicationClientObjectBase, IStreamEngine, IStigmators
    {
        /// <summary>
        /// Id is assigned first because RegisterObject receives it, and the client field is set
        /// before the registrar is reached through it.
        /// </summary>
        internal Stigmators(TemMicroscopeClient applicationClient)
        {
            Id = "TemMicroscope.Optics.Stigmators";

            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }




        /// <summary>
        /// For example, setting ObjectiveStigmator to p produces a request with ObjectId
        /// "TemMicroscope.Optics.Stigmators", MethodName "ObjectiveStigmator_SET" and one parameter
        /// of structure type "Point" holding p.
        /// </summary>
        public Point ObjectiveStigmator
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Stigmators";
                callRequest.MethodName = "ObjectiveStigmator_GET";
                // An empty CallParameters is attached rather than leaving Parameters unset, as in
                // every getter in this class.
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                // Casting throws NullReferenceException if response.Result is null, and
                // InvalidCastException if its value is of some other type.
                return (Point)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Stigmators";
                callRequest.MethodName = "ObjectiveStigmator_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }        
        /// <summary>
        /// Apart from the method name, DiffractionStigmator, CondenserStigmator and GunStigmator
        /// repeat ObjectiveStigmator's request shape. A change to the parameter encoding must
        /// therefore be made in all four setters.
        /// </summary>
        public Point DiffractionStigmator
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Stigmators";
                callRequest.MethodName = "DiffractionStigmator_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (Point)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Stigmators";
                callRequest.MethodName = "DiffractionStigmator_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }        
        public Point CondenserStigmator
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Stigmators";
                callRequest.MethodName = "CondenserStigmator_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (Point)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Stigmators";
                callRequest.MethodName = "CondenserStigmator_SET";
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
                callRequest.ObjectId = "TemMicroscope.Optics.Stigmators";
                callRequest.MethodName = "GunStigmator_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (Point)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Stigmators";
                callRequest.MethodName = "GunStigmator_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                callRequest.Parameters = callParameters;
                // The CallResponse is not read, so a setter reports nothing beyond what
                // PerformCall itself throws.
                applicationClient.PerformCall(callRequest);
            }
        }          
    }
}
