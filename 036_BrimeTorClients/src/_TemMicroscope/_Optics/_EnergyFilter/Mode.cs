/*
 * Proxy for the energy filter mode, a setting chosen by name from a list the server supplies. The
 * instance registers itself under its fixed id on construction. It reads AvailableValues and Value
 * through _GET calls and writes Value as a string through Value_SET. Nothing here checks that the
 * string written is one of the available values.
 */
namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter {
    
                    internal class Mode : BrimeTor.Clients.TemMicroscope.ApplicationClientObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine, IMode {
            
                        internal Mode(TemMicroscopeClient applicationClient) {
                            Id = "TemMicroscope.Optics.EnergyFilter.Mode";
                            this.applicationClient = applicationClient;
                            // The call goes through applicationClient and receives Id, so both
                            // must be assigned first, as they are above.
                            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
                        }
                    
                public System.Collections.Generic.List<string> AvailableValues {
                    get {
                        BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                        callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Mode";
                        callRequest.MethodName = "AvailableValues_GET";
                        BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                        callRequest.Parameters = callParameters;
                        
                        BrimeTor.Orc.Interfaces.CSharp.CallResponse callResponse = applicationClient.PerformCall(callRequest);
                        // A null result gives null through the null-conditional instead of an
                        // exception; to see later changes on the server, read the property again,
                        // which makes a new call.
                        return (System.Collections.Generic.List<string>)((BrimeTor.Serialization.CSharp.IListWrapper)callResponse.Result.Value)?.GetItems();
                    }
                }
                                        
                public string Value {
                    get {
                        BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                        callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Mode";
                        callRequest.MethodName = "Value_GET";
                        BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                        callRequest.Parameters = callParameters;
                        
                        BrimeTor.Orc.Interfaces.CSharp.CallResponse callResponse = applicationClient.PerformCall(callRequest);
                        // The string cast lets null through, so a missing value comes back as null
                        // rather than as an error.
                        return (string)callResponse.Result.Value;
                    }
                    // The value is sent tagged as DataType.String with no local check, so an empty
                    // string or null goes out as given; whether an unknown name is rejected is not
                    // decided here.
                    set {
                        BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                        callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Mode";
                        callRequest.MethodName = "Value_SET";
                        BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                        callParameters.AddParameter(BrimeTor.Common.CSharp.DataType.String, value);
                        callRequest.Parameters = callParameters;
                        
                        applicationClient.PerformCall(callRequest);
                        return;
                    }
                }
                }
}
