/*
 * Proxies a string-valued selection on the object id
 * "TemMicroscope.Optics.EnergyFilter.Apertures". AvailableValues lists strings and Value reads or
 * writes one string, each through a separate PerformCall on the shared client. Values travel as
 * plain DataType.String, not as structures. The constructor registers the instance under the same
 * id the requests carry.
 */
using System.Collections.Generic;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter
{
    internal class Apertures : ApplicationClientObjectBase, IStreamEngine, IApertures
    {
        internal Apertures(TemMicroscopeClient applicationClient)
        {
            Id = "TemMicroscope.Optics.EnergyFilter.Apertures";

            this.applicationClient = applicationClient;
            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
        }



        

        public List<string> AvailableValues
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Apertures";
                callRequest.MethodName = "AvailableValues_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                // A null result value gives null instead of an empty list. If GetItems returns
                // anything other than a List<string>, the cast throws InvalidCastException.
                return (List<string>)(((IListWrapper)response.Result.Value)?.GetItems()); 
            }
            
        }        
        public string Value
        { 
            get 
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Apertures";
                callRequest.MethodName = "Value_GET";
                CallParameters callParameters = new CallParameters();
                callRequest.Parameters = callParameters;
                CallResponse response = applicationClient.PerformCall(callRequest);
                return (string)(response.Result.Value); 
            }
            set
            {
                CallRequest callRequest = new CallRequest();
                callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Apertures";
                callRequest.MethodName = "Value_SET";
                CallParameters callParameters = new CallParameters();
                // Nothing here checks that value is one of AvailableValues; the string is passed
                // unchanged to AddParameter.
                callParameters.AddParameter(DataType.String, value);
                callRequest.Parameters = callParameters;
                applicationClient.PerformCall(callRequest);
            }
        }          
    }
}
