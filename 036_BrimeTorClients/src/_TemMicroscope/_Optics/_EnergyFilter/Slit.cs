/*
 * Proxy for the energy filter slit, addressed by a fixed id. The constructor registers the slit
 * and then builds a Width proxy, which registers itself under its own id with the same client, so
 * one Slit construction leaves two registered objects. Insert and Retract send parameterless
 * calls, and IsInserted reads the state back with a separate call.
 */
namespace BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter {
    
                    internal class Slit : BrimeTor.Clients.TemMicroscope.ApplicationClientObjectBase, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine, ISlit {
            
                        internal Slit(TemMicroscopeClient applicationClient) {
                            Id = "TemMicroscope.Optics.EnergyFilter.Slit";
                            this.applicationClient = applicationClient;
                            this.applicationClient.ObjectRegistrar.RegisterObject(Id, this);
                        // The Width is created after the slit's own registration and on the same
                        // client. It is assigned only here, so every read of the property returns
                        // this one instance.
                        Width = new BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter._Slit.Width(applicationClient);
                        }
                    
                    /// <summary>
                    /// The private setter keeps the nested proxy from being replaced from outside;
                    /// callers see it only through IWidth.
                    /// </summary>
                    public BrimeTor.Clients._TemMicroscope._Optics._EnergyFilter._Slit.IWidth Width { get; private set; }
                /// <summary>
                /// Only the object id is sent; to see whether the slit went in, read IsInserted
                /// afterwards.
                /// </summary>
                public void Insert() {
                    BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                    callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Slit";
                    callRequest.MethodName = "Insert";
                    BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                    callRequest.Parameters = callParameters;
                    
                    applicationClient.PerformCall(callRequest);
                    return;
                }
                
                public void Retract() {
                    BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                    callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Slit";
                    callRequest.MethodName = "Retract";
                    BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                    callRequest.Parameters = callParameters;
                    
                    applicationClient.PerformCall(callRequest);
                    return;
                }
                                        
                public bool IsInserted {
                    get {
                        BrimeTor.Orc.Interfaces.CSharp.CallRequest callRequest = new BrimeTor.Orc.Interfaces.CSharp.CallRequest();
                        callRequest.ObjectId = "TemMicroscope.Optics.EnergyFilter.Slit";
                        callRequest.MethodName = "IsInserted_GET";
                        BrimeTor.Orc.Interfaces.CSharp.CallParameters callParameters = new BrimeTor.Orc.Interfaces.CSharp.CallParameters();
                        callRequest.Parameters = callParameters;
                        
                        BrimeTor.Orc.Interfaces.CSharp.CallResponse callResponse = applicationClient.PerformCall(callRequest);
                        // Unboxing needs a boxed bool: a null result throws
                        // NullReferenceException, and any other type throws InvalidCastException.
                        return (bool)callResponse.Result.Value;
                    }
                }
                }
}
