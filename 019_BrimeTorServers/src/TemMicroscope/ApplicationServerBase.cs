/*
 * Routes incoming calls and stream requests to registered server objects. A call is looked up by
 * object id in the registrar, and that object's PerformCall produces the response. Opening a
 * stream looks up a stream target, opens it through its stream engine, then records that engine in
 * the tracker under the wide stream id. Closing takes the engine back out by the same id, so each
 * close needs a matching recorded open. Start and stop hooks do nothing unless a subclass
 * overrides them.
 */
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Presentation.CSharp;

namespace BrimeTor.Servers.TemMicroscope
{
    public abstract class ApplicationServerBase
    {
        protected readonly ApplicationServerObjectRegistrar objectRegistrar;

        protected readonly StreamTracker streamTracker;

        /// <summary>
        /// Each server instance gets its own registrar, stream tracker and context, so nothing here
        /// is shared between instances.
        /// </summary>
        protected ApplicationServerBase()
        {
            objectRegistrar = new ApplicationServerObjectRegistrar();
            streamTracker = new StreamTracker();
            Context = new ApplicationServerContext();
        }
        
        internal ApplicationServerObjectRegistrar ObjectRegistrar
        {
            get { return objectRegistrar; }
        }

        public ApplicationServerContext Context { get; protected set; }

        protected virtual void StartImplementation()
        {
        }

        protected virtual void StopImplementation()
        {
        }

        protected virtual CallResponse PerformCallImplementation(CallRequest callRequest)
        {
            IApplicationServerObject callTarget = objectRegistrar.LookupCallTarget(callRequest.ObjectId);
            CallResponse callResponse = callTarget.PerformCall(callRequest);
            return callResponse;
        }

        /// <summary>
        /// Asynchronous calls are dispatched as synchronous ones, through PerformCallImplementation.
        /// </summary>
        protected virtual CallResponse PerformAsyncCallImplementation(CallRequest callRequest)
        {
            return PerformCallImplementation(callRequest);
        }

        protected virtual StreamOpenResponse OpenStreamImplementation(StreamOpenRequest streamOpenRequest)
        {
            IApplicationServerObject streamTarget = objectRegistrar.LookupStreamTarget(streamOpenRequest.ObjectId);
            StreamOpenResponse streamOpenResponse = streamTarget.AsStreamEngine().OpenStream(streamOpenRequest);
            // The association is recorded only after OpenStream returns, so a stream whose open
            // throws is never tracked.
            streamTracker.AssociateStreamEngine(streamOpenRequest.WideStreamId, streamTarget.AsStreamEngine());
            return streamOpenResponse;
        }

        protected virtual void CloseStreamImplementation(StreamCloseRequest streamCloseRequest)
        {
            // The engine returned is the one recorded at open time, so the close reaches the
            // engine that opened the stream.
            IStreamEngine closedStreamEngine = streamTracker.DissociateStreamEngine(streamCloseRequest.WideStreamId);
            closedStreamEngine.CloseStream(streamCloseRequest);
        }
    }
}
