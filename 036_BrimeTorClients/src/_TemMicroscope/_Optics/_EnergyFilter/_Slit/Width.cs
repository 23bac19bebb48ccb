/*
 * Proxy for the slit width, a numeric setting with limits that the server reports. The constructor
 * registers it under its fixed id. Value reads and writes a double through Value_GET and
 * Value_SET, and Limits reads a Limits structure. Nothing here compares a new value with Limits
 * before sending it, so any range check happens outside this class.
 */
namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter._Slit {
    
                    internal class Width : BrimeTor.Clients.TemMicroscope.ApplicationClientObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine, IWidth {
            
                        internal Width(TemMicroscopeClient applicationClient) {
                            Id = "TemMicroscope.Optics.EnergyFilter.Slit.Width";
                            this.applicationClient = applicationClient;
                            // Id and the client are assigned before registering; Slit's
                            // constructor builds this object, so it is registered right after the
                            // slit.
                            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
                        }
                    
                public double Value {
                    get {
                        BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                        callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Slit.Width";
                        callRequest.MethodName = "Value_GET";
                        BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                        callRequest.Parameters = callParameters;
                        
                        BrimeTor.Orc.Interfaces.CSharp.CallResponse callResponse = applicationClient.PerformCall(callRequest);
                        // The server must send a double: a boxed int or float throws
                        // InvalidCastException on unboxing, and null throws
                        // NullReferenceException.
                        return (double)callResponse.Result.Value;
                    }
                    set {
                        BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                        callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Slit.Width";
                        callRequest.MethodName = "Value_SET";
                        BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                        // The setter's value is already a double, so the tag matches; for example,
                        // Width.Value = 20 converts the int 20 to 20.0 before it reaches this
                        // line.
                        callParameters.AddParameter(BrimeTor.Common.CSharp.DataType.Double, value);
                        callRequest.Parameters = callParameters;
                        
                        applicationClient.PerformCall(callRequest);
                        return;
                    }
                }
                                        
                public BrimeTor.Libraries.TemMicroscope.Structures.Limits Limits {
                    get {
                        BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                        callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Slit.Width";
                        callRequest.MethodName = "Limits_GET";
                        BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                        callRequest.Parameters = callParameters;
                        
                        BrimeTor.Orc.Interfaces.CSharp.CallResponse callResponse = applicationClient.PerformCall(callRequest);
                        // Each access makes a new call; to check several values against the
                        // limits, read Limits once and reuse the result.
                        return (BrimeTor.Libraries.TemMicroscope.Structures.Limits)callResponse.Result.Value;
                    }
                }
                }
}
