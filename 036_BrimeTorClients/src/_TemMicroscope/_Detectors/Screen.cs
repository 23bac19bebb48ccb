/*
 * Proxy for the single screen object, addressed by a fixed id rather than a handle. The
 * constructor registers the instance with the client's object registrar under that id. Each member
 * then sends a parameterless call to the same id and, where a result is expected, casts the
 * returned value. Stream opening, closing and impulse routing come from
 * ApplicationClientObjectBase.
 */
namespace BrimeTor.Clients._TemMicroscope._Detectors {
    
                    internal class Screen : BrimeTor.Clients.TemMicroscope.ApplicationClientObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine, IScreen {
            
                        internal Screen(TemMicroscopeClient applicationClient) {
                            // Id must be set before RegisterObject, which receives it; registering
                            // first would register this object under a null id.
                            Id = "TemMicroscope.Detectors.Screen";
                            this.applicationClient = applicationClient;
                            // Registration runs on every construction, so a second Screen built on
                            // the same client registers another object under the same id; how a
                            // duplicate is handled is up to the registrar.
                            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
                        }
                    
                /// <summary>
                /// No parameters are sent: the fixed object id alone selects the screen, unlike the
                /// handle-based proxies.
                /// </summary>
                public void Insert() {
                    BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                    callRequest.ObjectId = "TemMicroscope.Detectors.Screen";
                    callRequest.MethodName = "Insert";
                    BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                    callRequest.Parameters = callParameters;
                    
                    applicationClient.PerformCall(callRequest);
                    return;
                }
                public void Retract() {
                    BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                    callRequest.ObjectId = "TemMicroscope.Detectors.Screen";
                    callRequest.MethodName = "Retract";
                    BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                    callRequest.Parameters = callParameters;
                    
                    applicationClient.PerformCall(callRequest);
                    return;
                }
                /// <summary>
                /// Each call is a new measurement request. The result must be a boxed double:
                /// unboxing a boxed int or float to double throws InvalidCastException, and a null
                /// result throws NullReferenceException.
                /// </summary>
                public double MeasureCurrent() {
                    BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                    callRequest.ObjectId = "TemMicroscope.Detectors.Screen";
                    callRequest.MethodName = "MeasureCurrent";
                    BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                    callRequest.Parameters = callParameters;
                    
                    BrimeTor.Orc.Interfaces.CSharp.CallResponse callResponse = applicationClient.PerformCall(callRequest);
                    return (double)callResponse.Result.Value;
                }
                                        
                /// <summary>
                /// Read-only; the string cast passes a null result through unchanged, so callers
                /// may see null here.
                /// </summary>
                public string Position {
                    get {
                        BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                        callRequest.ObjectId = "TemMicroscope.Detectors.Screen";
                        callRequest.MethodName = "Position_GET";
                        BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                        callRequest.Parameters = callParameters;
                        
                        BrimeTor.Orc.Interfaces.CSharp.CallResponse callResponse = applicationClient.PerformCall(callRequest);
                        return (string)callResponse.Result.Value;
                    }
                }
                }
}
