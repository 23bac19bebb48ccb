/*
 * Endpoint that serves as both server and client side with no transport behind it. It always
 * reports Running, has no clients and no server host, and its lifecycle and connection methods do
 * nothing. Calls and stream openings first get a fresh ID from a generator kept for that purpose,
 * then go straight to ApplicationServer. Stream impulses go to ApplicationClient instead. The
 * adapters must be assigned before use, and for stream work they must also implement
 * IStreamEngine, which TreatAsStreamEngine checks.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp
{
    public class PassthroughEndpoint : IServerEndpoint, IClientEndpoint, IStreamEngine
    {
        /// <summary>
        /// Every instance, this shared one included, has its own call and stream generators.
        /// </summary>
        public static PassthroughEndpoint Instance = new PassthroughEndpoint();

        public event EventHandler ClientSessionStopped;

        // SequenceNumberGenerator for the call purposes
        private readonly SequenceNumberGenerator callSequenceNumberGenerator;
        // SequenceNumberGenerator for the stream purposes
        private readonly SequenceNumberGenerator streamSequenceNumberGenerator;

        public PassthroughEndpoint()
        {
            // Calls and streams use separate generators, so call IDs and stream IDs are counted
            // independently.
            callSequenceNumberGenerator = new SequenceNumberGenerator();
            streamSequenceNumberGenerator = new SequenceNumberGenerator();
        }

        // -----------------------------------------------------------------------------------------
        // Properties
        // -----------------------------------------------------------------------------------------
        public EndpointState State { get { return EndpointState.Running; } }
        /// <summary>
        /// With no transport there are no clients, so the count is fixed at 0.
        /// </summary>
        public int NumberOfActiveClients { get { return 0; } }
        /// <summary>
        /// A new empty list is built on every read, so one caller changing it does not affect
        /// another.
        /// </summary>
        public IEnumerable<string> ActiveClientsSessionId { get { return new List<string>(); } }


        // -----------------------------------------------------------------------------------------
        // Properties - IServerEndpoint, IClientEndpoint
        // -----------------------------------------------------------------------------------------

        public IApplicationServerAdapter ApplicationServer
        {
            // Must be set before PerformCall, OpenStream or CloseStream, because each of them
            // dereferences it; if it is null they throw NullReferenceException.
            get;
            set;
        }

        public IApplicationClientAdapter ApplicationClient
        {
            // Read only by TransmitStreamImpulse, which also requires it to implement
            // IStreamEngine.
            get;
            set;
        }

        /// <summary>
        /// No transport host exists, so callers get null and must handle it.
        /// </summary>
        public TransportEndpointDefinition ServerHost { get { return null; } }

        // -----------------------------------------------------------------------------------------
        // Public methods - IServerEndpoint, IClientEndpoint
        // -----------------------------------------------------------------------------------------

        public void Start()
        {
            // Intentionally left empty
        }

        public void Stop()
        {
            // Intentionally left empty
        }

        public void DropConnections()
        {
            // Intentionally left empty
        }

        /// <summary>
        /// The server definition is ignored and no error is raised, so client code calling Connect
        /// carries on as usual.
        /// </summary>
        public void Connect(TransportEndpointDefinition serverTransportEndpoint)
        {
            // Note: intentionally left empty (i.e. no exception throwing!).
        }

        public void Disconnect()
        {
            // Intentionally left empty
        }

        // -----------------------------------------------------------------------------------------
        // Public methods - ICallEngine
        // -----------------------------------------------------------------------------------------

        public CallResponse PerformCall(CallRequest callRequest)
        {
            // Generate and set call ID
            callRequest.CallId = callSequenceNumberGenerator.GenerateSequenceNumber();

            // Perform the call using the local engine
            CallResponse callResponse = ApplicationServer.PerformCall(callRequest);

            // The request's CallId was overwritten before dispatch, so any ID the caller set is
            // lost. The server adapter's response is returned as is.
            return callResponse;
        }

        // -----------------------------------------------------------------------------------------
        // Public methods - IStreamEngine
        // -----------------------------------------------------------------------------------------
        public StreamOpenResponse OpenStream(StreamOpenRequest streamOpenRequest)
        {
            // Generate and set stream ID
            streamOpenRequest.StreamId = streamSequenceNumberGenerator.GenerateSequenceNumber();

            // Open stream using the local engine
            StreamOpenResponse streamOpenResponse = TreatAsStreamEngine(ApplicationServer).OpenStream(streamOpenRequest);

            // Same pattern as PerformCall: StreamId is replaced by the next stream number before
            // the server adapter sees the request.
            return streamOpenResponse;
        }

        /// <summary>
        /// No ID is generated on close; the request passes through with whatever StreamId it
        /// carries.
        /// </summary>
        public void CloseStream(StreamCloseRequest streamCloseRequest)
        {
            // Close stream using the local engine
            TreatAsStreamEngine(ApplicationServer).CloseStream(streamCloseRequest);
        }
        
        /// <summary>
        /// Unlike opening and closing, impulses go to the client adapter, not the server one.
        /// </summary>
        public void TransmitStreamImpulse(StreamImpulse streamImpulse)
        {
            // Transmit stream impulse using the local engine
            TreatAsStreamEngine(ApplicationClient).TransmitStreamImpulse(streamImpulse);
        }

        public IStreamEngine TreatAsStreamEngine(object o)
        {
            var streamEngine = o as IStreamEngine;
            if (streamEngine != null)
            {
                return streamEngine;
            }
            else
            {
                // If o is null, o.GetType() throws NullReferenceException before this message is
                // built. Otherwise the message names the adapter's type, for example an adapter
                // that lacks IStreamEngine.
                throw new Exception("Cannot use " + o.GetType().FullName + " instance as a stream engine.");
            }       
        }

        // -----------------------------------------------------------------------------------------
        // Public methods
        // -----------------------------------------------------------------------------------------
        
        public bool IsRunning()
        {
            // State is fixed at Running, so this always returns true.
            return State == EndpointState.Running;
        }
    }
}
