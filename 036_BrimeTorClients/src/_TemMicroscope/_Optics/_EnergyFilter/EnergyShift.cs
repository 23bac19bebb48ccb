/*
 * Proxies a double Value and a read-only Limits structure on the object id
 * "TemMicroscope.Optics.EnergyFilter.EnergyShift" through the shared client's PerformCall. Value
 * uses "Value_GET" and "Value_SET" with a DataType.Double parameter, and Limits has only a getter,
 * "Limits_GET". The constructor registers this instance under the same id carried by each request.
 */
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;

namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter
{
    internal class EnergyShift : ApplicationClientObjectBase, IStreamEngine, IEnergyShift
    {
        internal EnergyShift(TemMicroscopeClient applicationClient)
        {
            Id = "TemMicroscope.Optics.EnergyFilter.EnergyShift";

            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }


        
        public double Value
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.EnergyShift";
                callRequest.MethodName = "Value_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (double)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.EnergyShift";
                callRequest.MethodName = "Value_SET";
                CallParameters callParameters = new CallParameters();
                // The setter does not compare value with Limits before sending it; the double goes
                // out as given.
                callParameters.AddParameter(DataType.Double, value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }          
        /// <summary>
        /// Limits has no setter, so no "Limits_SET" call is ever built. Reading it is a separate
        /// call from reading Value, so the two results come from two separate calls.
        /// </summary>
        public Limits Limits
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.EnergyShift";
                callRequest.MethodName = "Limits_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (Limits)(response.Result.Value); 
            }
        }          
    }
}
