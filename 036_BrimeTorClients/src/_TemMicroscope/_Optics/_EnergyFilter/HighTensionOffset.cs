/*
 * Proxies a double Value and a read-only Limits structure on the object id
 * "TemMicroscope.Optics.EnergyFilter.HighTensionOffset", with the same request shape as the
 * EnergyShift proxy but a different id. Each getter sends an empty parameter list and casts the
 * result. The Value setter sends one DataType.Double parameter and ignores the response. The
 * constructor stores the client and registers the instance under this id.
 */
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;

namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter
{
    internal class HighTensionOffset : ApplicationClientObjectBase, IStreamEngine, IHighTensionOffset
    {
        internal HighTensionOffset(TemMicroscopeClient applicationClient)
        {
            Id = "TemMicroscope.Optics.EnergyFilter.HighTensionOffset";

            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }


        
        public double Value
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.HighTensionOffset";
                callRequest.MethodName = "Value_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                // This unboxing cast needs the result value to be a boxed double; a boxed int or
                // float throws InvalidCastException.
                return (double)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.HighTensionOffset";
                callRequest.MethodName = "Value_SET";
                CallParameters callParameters = new CallParameters();
                // The value is sent as given with no check against Limits, so a value outside the
                // reported range reaches the call unchanged.
                callParameters.AddParameter(DataType.Double, value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }          
        public Limits Limits
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.HighTensionOffset";
                callRequest.MethodName = "Limits_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                // A null Result throws NullReferenceException before the cast to Limits.
                return (Limits)(response.Result.Value); 
            }
        }          
    }
}
