/*
 * Serves calls and streams for one object by name. PerformCall picks a method from the method
 * registrar by name and parameter data types, invokes it with the parameters and wraps the result.
 * OpenStream finds an outlet by name, opens it and records it in this object's own tracker under
 * the wide stream id. CloseStream removes it and closes it. Impulses are forwarded to
 * applicationServer, which is not assigned here, so a subclass sets it.
 */
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;

namespace BrimeTor.Servers.TemMicroscope
{
    public class ApplicationServerObjectBase : IApplicationServerObject
    {
        protected TemMicroscopeServer applicationServer;
        protected MethodRegistrar methodRegistrar;

        protected readonly OutletRegistrar outletRegistrar;
        protected readonly StreamTracker streamTracker;

        public string Id { get; protected set; }

        public ApplicationServerObjectBase()
        {
            methodRegistrar = new MethodRegistrar(this);
            outletRegistrar = new OutletRegistrar(this);
            streamTracker = new StreamTracker();
        }

        public virtual CallResponse PerformCall(CallRequest callRequest)
        {
            // Matching on data types as well as name lets a method be chosen by its parameter
            // types.
            var method = methodRegistrar.GetMethod(callRequest.MethodName, callRequest.Parameters.DataTypes);
            CallResult result = method(callRequest.Parameters);

            CallResponse response = new CallResponse(result);
            return response;
        }

        public StreamOpenResponse OpenStream(StreamOpenRequest streamOpenRequest)
        {
            IStreamEngine outlet = outletRegistrar.LookupOutlet(streamOpenRequest.OutletName);

            StreamOpenResponse openStreamResult = outlet.OpenStream(streamOpenRequest);
            streamTracker.AssociateStreamEngine(streamOpenRequest.WideStreamId, outlet);

            return openStreamResult;
        }

        public void CloseStream(StreamCloseRequest streamCloseRequest)
        {
            IStreamEngine closedStream = streamTracker.DissociateStreamEngine(streamCloseRequest.WideStreamId);
            closedStream.CloseStream(streamCloseRequest);
        }

        public void TransmitStreamImpulse(StreamImpulse streamImpulse)
        {
            applicationServer.TransmitStreamImpulse(streamImpulse);
        }
    }
}
