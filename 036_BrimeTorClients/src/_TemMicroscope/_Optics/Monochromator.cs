/*
 * Forwards two properties, a Point and a double, to the object id
 * "TemMicroscope.Optics.Monochromator" through the client's PerformCall. Each uses the property
 * name with a "_GET" or "_SET" suffix as the method name. The constructor registers the instance
 * with the client's ObjectRegistrar under the same id that each request carries. Reads cast the
 * response result directly, and writes ignore whatever PerformCall returns.
 */
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;

namespace BrimeTor.Clients._TemMicroscope._Optics
{
    internal class Monochromator : ApplicationClientObjectBase, IStreamEngine, IMonochromator
    {
        internal Monochromator(TemMicroscopeClient applicationClient)
        {
            Id = "TemMicroscope.Optics.Monochromator";

            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }




        public Point Shift
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                // This literal repeats Id. If one is changed the other must follow, or requests
                // would target a different id than the one registered.
                callRequest.ObjectId = "TemMicroscope.Optics.Monochromator";
                callRequest.MethodName = "Shift_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (Point)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Monochromator";
                callRequest.MethodName = "Shift_SET";
                CallParameters callParameters = new CallParameters();
                // Point values go as a structure tagged "Point" via DataTypeDefinition, whereas
                // Focus below passes DataType.Double directly.
                callParameters.AddParameter(new DataTypeDefinition(DataType.StructurePrimaryId, "Point"), value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }        
        public double Focus
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Monochromator";
                callRequest.MethodName = "Focus_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                // This is an unboxing cast, so the result value must be a boxed double. A boxed
                // float or int here throws InvalidCastException.
                return (double)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.Monochromator";
                callRequest.MethodName = "Focus_SET";
                CallParameters callParameters = new CallParameters();
                callParameters.AddParameter(DataType.Double, value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }          
    }
}
