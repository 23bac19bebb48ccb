/*
 * Base class for client objects that pass stream opening and closing on to the client's stream
 * engine. Each instance keeps its own map from stream id to the local engine for that stream.
 * OpenStream records the pairing, TransmitStreamImpulse uses it to route incoming impulses, and
 * CloseStream removes it. A subclass must assign applicationClient before any stream call, as the
 * shown subclasses do in their constructors.
 */
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Clients.TemMicroscope
{
    public class ApplicationClientObjectBase : IApplicationClientObject, IApplicationObject
    {
        protected internal TemMicroscopeClient applicationClient;
        
        protected readonly OutletRegistrar outletRegistrar;
        protected readonly StreamTracker streamTracker;

        public ApplicationClientObjectBase()
        {
            outletRegistrar = new OutletRegistrar(this);
            streamTracker = new StreamTracker();
        }
        
        #region IApplicationClientObject, IApplicationObject Members
        
        public string Id { get; protected set; }

        public StreamOpenResponse OpenStream(StreamOpenRequest streamOpenRequest)
        {
            // The engine is resolved before the stream is opened, so the id in the response can be
            // paired with it at once.
            IStreamEngine streamEngine = outletRegistrar.LookupOutlet(streamOpenRequest.OutletName);
            
            StreamOpenResponse streamOpenResponse = StreamingHelper.AsStreamEngine(applicationClient).OpenStream(streamOpenRequest);
            streamTracker.AssociateStreamEngine(streamOpenResponse.WideStreamId, streamEngine);
            return streamOpenResponse;
        }
        
        public void CloseStream(StreamCloseRequest streamCloseRequest)
        {
            streamTracker.DissociateStreamEngine(streamCloseRequest.WideStreamId);
            StreamingHelper.AsStreamEngine(applicationClient).CloseStream(streamCloseRequest);
        }
        
        public void TransmitStreamImpulse(StreamImpulse streamImpulse)
        {
            IStreamEngine streamEngine = streamTracker.LookupStreamEngine(streamImpulse.WideStreamId);
            streamEngine.TransmitStreamImpulse(streamImpulse);
        }

        #endregion
    }
}
