using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BrimeTor.Common.CSharp;
using BrimeTor.FramedTransport.CSharp;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;

namespace BrimeTor.Orc.CSharp {
	internal class ClientEndpoint : EndpointBase, IClientEndpoint {
		public const int StreamConfirmationInterval = 1;

		private readonly IApplicationClientAdapter applicationAdapter;
		private readonly ClientConfiguration configuration;


		protected ISessionManager sessionManager;

		protected readonly ConcurrentQueue<Call> callQueue;

		private readonly SequenceNumberGenerator callSequenceNumberGenerator;
		private bool sendCallFinishNotifications;

		protected IClientStreamManager streamManager;

		private readonly object streamControlLock;

		protected readonly ConcurrentQueue<StreamImpulse> streamImpulseQueue;

		private Gear streamTransmissionGear;

		private Gear streamConfirmationGear;

		private readonly SequenceNumberGenerator streamSequenceNumberGenerator;
		private TransportEndpointDefinition serverTransportEndpoint;


		[Obsolete("Please use overload accepting an application client adapter.")]
		internal ClientEndpoint(ClientConfiguration configuration = null)
			: base(CommunicationSide.Client) {
			this.configuration = configuration;

			LastShutdownReason = EndpointShutdownReason.None;

			callQueue = new ConcurrentQueue<Call>();
			callSequenceNumberGenerator = new SequenceNumberGenerator();

			streamManager = new ClientStreamManager();

			streamControlLock = new object();
			streamImpulseQueue = new ConcurrentQueue<StreamImpulse>();
			streamSequenceNumberGenerator = new SequenceNumberGenerator();

			InitializeDefaultSettings();
			ProcessConfiguration();
		}

		internal ClientEndpoint(IApplicationClientAdapter applicationAdapter, ClientConfiguration configuration = null)
			: this(configuration) {
			this.applicationAdapter = applicationAdapter;
		}

		public EndpointShutdownReason LastShutdownReason { get; private set; }

		public void Connect(TransportEndpointDefinition serverTransportEndpoint) {
			// ensure that endpoint is currently idle
			lock (stateLock) {
				if (state != EndpointState.Idle) {
					string message = "Endpoint cannot be started in a state of '" + State + "'.";
					OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Client, "Endpoint", message);

					throw new EndpointException(message, EndpointExceptionCause.State);
				}
			}

			// connect to server and perform handshake
			try {
				IClientFrameSocket frameSocket = CreateClientFrameSocket();

				frameSocket.Connect(serverTransportEndpoint);

				var handshakeEnvironment = new ClientHandshakeEnvironment(frameSocket);

				try {
					IClientHandshakeAgent handshakeAgent = CreateClientHandshakeAgent();
					handshakeAgent.PerformHandshake(this, handshakeEnvironment);
				}
				catch (SessionJoinException sessionJoinException) {
					string message = "Cannot connect to the server at " + serverTransportEndpoint + " because of session layer issues.";
					OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Client, "Endpoint", message, sessionJoinException);

					throw new EndpointException(message, EndpointExceptionCause.L5Networking, sessionJoinException);
				}

				// Stored only after a successful handshake, so ServerHost stays unchanged when
				// Connect throws.
				this.serverTransportEndpoint = serverTransportEndpoint;
			}
			catch (FrameSocketException frameSocketException) {
				string message = "Cannot connect to the server at " + serverTransportEndpoint + " because of transport layer issues.";
				OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Client, "Endpoint", message, frameSocketException);

				throw new EndpointException(message, EndpointExceptionCause.L4Networking, frameSocketException);
			}

			// start
			StartGears();
		}

		public void Disconnect() {
			// change state to "Stopped"
			lock (stateLock) {
				if (state == EndpointState.Idle) {
					string message = "Client cannot disconnect because it is not connected.";
					OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Client, "Endpoint", message);

					throw new EndpointException(message, EndpointExceptionCause.State);
				}

				// The server endpoint is cleared before the Stopped check, so even a second
				// Disconnect that throws leaves ServerHost null.
				serverTransportEndpoint = null;

				if (state == EndpointState.Stopped) {
					string message = "Client is already disconnected.";
					OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Client, "Endpoint", message);

					throw new EndpointException(message, EndpointExceptionCause.State);
				}

				LastShutdownReason = EndpointShutdownReason.ApplicationRequest;

				// Setting Stopped and pulsing wakes every caller blocked in PerformCall,
				// OpenStream or CloseStream; each then throws an interrupt exception instead of
				// waiting for a reply.
				state = EndpointState.Stopped;

				Monitor.PulseAll(stateLock);
			}

			// end session and stop internal elements
			if (sessionManager != null) {
				// Unsubscribe before ending the session so the manager's own Stopped event does
				// not overwrite LastShutdownReason with SessionManagerSignal.
				UnregisterSessionManagerEvents();

				sessionManager.EndSession();
			}

			StopGears();
		}

		public override void PrepareForSessionJoin(HandshakeEnvironment handshakeEnvironment) {
			// An existing session manager means this handshake resumes a session; the manager is
			// kept, and so are its queued calls and tracked streams.
			if (sessionManager != null)
				// the recovered session join is happening, so we use the existing session manager to resume the session
				sessionManager.PrepareForRecoveredSessionJoin();
			else if (handshakeEnvironment.IsNewSession) {
				// the new session is started, so we create a new session manager for it
				sessionManager = new ClientSessionManager(this, handshakeEnvironment.DesiredSessionId);
				RegisterSessionManagerEvents();

				sessionManager.PrepareForNewSessionJoin(handshakeEnvironment.DesiredSessionId);
			}
			else {
				// session recovery has either failed (because the server cannot recognize the client) or the server declined to accept the recovered session
				throw new SessionJoinException("Session join failed because an error was encountered during session join preparation.");
			}
		}

		public TransportEndpointDefinition ServerHost {
			get {
				lock (stateLock) {
					return serverTransportEndpoint;
				}
			}
		}

		public bool IsRunning() {
			lock (stateLock) {
				return state == EndpointState.Running;
			}
		}
		public override void FinishSessionJoin(HandshakeEnvironment handshakeEnvironment) {
			// update the state of the client if it's about to join a new session (rather than resuming an existing one)
			lock (stateLock) {
				// Disconnect may have run while the handshake was in progress; joining now would
				// restart a stopped endpoint, so the join is refused.
				if (state == EndpointState.Stopped)
					throw new SessionJoinException("Cannot finish session join because the endpoint was stopped.");

				// Only a new session moves the endpoint to Running; on recovery the state is left
				// as it was, so it is never changed from Stopped back to Running here.
				if (handshakeEnvironment.IsNewSession) {
					state = EndpointState.Running;
					Monitor.PulseAll(stateLock);
				}
			}

			// finish the process of joining the session
			if (sessionManager == null)
				throw new SessionJoinException("An attempt was made to finish session join for a session which has no manager.");

			sessionManager.FinishSessionJoin(handshakeEnvironment.Socket);

			// if session join was done as part of recovery, repeat unsettled requests (since they have no settlements received in the old session)
			bool wasSessionJoinDoneAsSessionRecovery = !handshakeEnvironment.IsNewSession;
			// A new session skips this, because a new session manager is only created when none
			// exists, so no earlier calls belong to it.
			if (wasSessionJoinDoneAsSessionRecovery) {
				RepeatAllUnsettledCallRequests();
				RepeatAllUnsettledStreamControlRequests();
			}
		}

		public CallResponse PerformCall(CallRequest callRequest) {
			// validate and populate call request
			if (callRequest == null || callRequest.Parameters == null || !callRequest.Parameters.IsSerialized)
				throw new ArgumentException("Cannot perform call because the given request does not have proper form.");

			// With no session yet the ID is "NONE"; such a call is then refused by
			// CanDispatchRequest below, because dispatch needs a session manager.
			callRequest.SessionId = sessionManager != null ? sessionManager.SessionId : "NONE";
			// The call ID is taken even when the call is refused, so refused calls leave gaps in
			// the sequence.
			callRequest.CallId = callSequenceNumberGenerator.GenerateSequenceNumber();

			OrcLoggingHelper.LogCallNotification(Logger, callRequest.WideCallId, "ENTER", CommunicationSide.Client, "Call entered client ORC, " + OrcLoggingHelper.FormatCallTarget(callRequest));

			// prepare call for processing
			string dispatchingIssuesExplanation;
			bool endpointIsConnected = CanDispatchRequest("Call", out dispatchingIssuesExplanation);

			if (endpointIsConnected == false) {
				var exception = new ApiException(ApiErrorCode.CallDispatchError, dispatchingIssuesExplanation);

				OrcLoggingHelper.LogCallError(Logger, callRequest.WideCallId, CommunicationSide.Client, exception);

				throw exception;
			}

			var call = new Call(callRequest);
			// The call is queued before sending, so a reply arriving quickly on another thread can
			// already find it by ID.
			callQueue.Enqueue(call);

			OrcLoggingHelper.LogCallNotification(Logger, callRequest.WideCallId, "QUE", CommunicationSide.Client, "Call queued for processing");

			call.State = CallState.BeingProcessed;

			// send application request to the server
			call.Request.AttemptNumber = (byte)call.GenerateRequestAttemptNumber();

			if (callRequest.IsAsync)
				SendAsyncCallRequest(call);
			else
				SendCallRequest(call);

			// wait while event happens: either we get the response, or our session gets lost
			bool callFinished, callInterrupted;

			// The loop re-checks its condition after every wake-up, because stateLock is pulsed
			// for any change (other calls, streams, impulses), not only for this call.
			lock (stateLock) {
				// Waiting on stateLock releases it, so response handlers and shutdown can take it
				// and pulse; each of them takes stateLock only to pulse, after updating the call
				// or stream.
				while (!CanPerformCallProceed(call, out callFinished, out callInterrupted))
					Monitor.Wait(stateLock);
			}

			// now the event has happened - process it

			// if our session has been lost, signal caller about that
			if (callInterrupted) {
				string explanation = ProvideInterruptExplanation("Call");
				var exception = new CallInterruptException(explanation);

				OrcLoggingHelper.LogCallError(Logger, call.WideId, CommunicationSide.Client, exception);

				throw exception;
			}

			OrcLoggingHelper.LogCallNotification(Logger, callRequest.WideCallId, "REPRCV", CommunicationSide.Client, "Call response received from server");

			// send the call finish notification to the server in order to mark the operation as completed
			if (sendCallFinishNotifications) {
				SendCallFinishNotification(call);

				OrcLoggingHelper.LogCallNotification(Logger, callRequest.WideCallId, "FINSND", CommunicationSide.Client, "Call finish notification sent");
			}

			// remove all fully processed requests from the queue head (to perform an optimization)
			RemoveFinishedCallsFromQueue();

			// return the result or signal about error
			if (call.State == CallState.ProcessedWithError) {
				ApiException exception = ErrorConverter.ApiErrorToApiException(call.Error);

				OrcLoggingHelper.LogCallError(Logger, callRequest.WideCallId, CommunicationSide.Client, exception);

				throw exception;
			}

			OrcLoggingHelper.LogCallNotification(Logger, callRequest.WideCallId, "LEAVE", CommunicationSide.Client, "Call left client ORC");

			return call.Response;
		}

		public StreamOpenResponse OpenStream(StreamOpenRequest streamOpenRequest) {
			if (streamOpenRequest == null)
				throw new ArgumentException("Cannot perform stream control operation because the given request does not have proper form.");

			// streamControlLock serializes all stream open and close operations, including their
			// wait for the server reply, so only one stream control request is outstanding at a
			// time.
			lock (streamControlLock) {
				// populate request
				streamOpenRequest.SessionId = sessionManager != null ? sessionManager.SessionId : "NONE";
				streamOpenRequest.StreamId = streamSequenceNumberGenerator.GenerateSequenceNumber();

				// prepare for processing
				string dispatchingIssuesExplanation;
				bool endpointIsConnected = CanDispatchRequest("Stream control operation", out dispatchingIssuesExplanation);

				if (endpointIsConnected == false) {
					var exception = new StreamManipulationException(dispatchingIssuesExplanation);

					OrcLoggingHelper.LogStreamControlError(Logger, streamOpenRequest.WideStreamId, CommunicationSide.Client, exception);

					throw exception;
				}

				var stream = new Stream(streamOpenRequest);
				// Tracking begins before sending so the open response can be matched by its wide
				// stream ID.
				streamManager.StartTrackingStream(stream);

				lock (stream.StateLock)
					stream.State = StreamState.BeingOpened;

				OrcLoggingHelper.LogStreamNotification(Logger, stream.WideId, "ONSTA", CommunicationSide.Client, "Stream control operation (open) started in client ORC, Target=" + stream.OpenRequest.ObjectId + "." + stream.OpenRequest.OutletName);

				// send application request to the server
				stream.OpenRequest.AttemptNumber = (byte)stream.GenerateOpenRequestAttemptNumber();

				SendStreamOpenRequest(stream);

				// wait while event happens: either we get the response, or our session gets lost
				bool operationFinished, operationInterrupted;

				lock (stateLock) {
					while (!CanOpenStreamProceed(stream, out operationFinished, out operationInterrupted))
						Monitor.Wait(stateLock);
				}

				// now the event has happened - process it

				// if our session has been lost, signal caller about that
				if (operationInterrupted) {
					string explanation = ProvideInterruptExplanation("Stream control operation");
					var exception = new StreamInterruptException(explanation);

					OrcLoggingHelper.LogStreamControlError(Logger, stream.WideId, CommunicationSide.Client, exception);

					throw exception;
				}

				// return the result or signal about error
				if (stream.State == StreamState.OpenedWithError) {
					// A stream whose open failed is no longer tracked, so later impulses or
					// confirmations never refer to it.
					streamManager.StopTrackingStream(stream);

					ApiException exception = ErrorConverter.ApiErrorToApiException(stream.Error);

					OrcLoggingHelper.LogStreamControlError(Logger, stream.WideId, CommunicationSide.Client, exception);

					throw exception;
				}

				OrcLoggingHelper.LogStreamNotification(Logger, stream.WideId, "ONFIN", CommunicationSide.Client, "Stream control operation (open) finished in client ORC");

				return stream.OpenResponse;
			}
		}

		public void CloseStream(StreamCloseRequest streamCloseRequest) {
			if (streamCloseRequest == null)
				throw new ArgumentException("Cannot perform stream control operation because the given request does not have proper form.");

			lock (streamControlLock) {
				// prepare for processing
				string dispatchingIssuesExplanation;
				bool endpointIsConnected = CanDispatchRequest("Stream control operation", out dispatchingIssuesExplanation);

				if (endpointIsConnected == false) {
					var exception = new StreamManipulationException(dispatchingIssuesExplanation);

					OrcLoggingHelper.LogStreamControlError(Logger, streamCloseRequest.WideStreamId, CommunicationSide.Client, exception);

					throw exception;
				}

				// check that we know such stream and it's currently opened
				Stream stream = streamManager.LookupStream(streamCloseRequest.WideStreamId);
				if (stream == null)
					throw new StreamManipulationException($"Cannot find a stream with the given ID of {streamCloseRequest.WideStreamId}.");

				// populate request
				stream.CloseRequest = streamCloseRequest;

				lock (stream.StateLock) {
					// Only an opened stream may be closed; a stream that is still opening, or is
					// already closing or closed, is rejected.
					if (stream.State != StreamState.OpenedSuccessfully)
						throw new StreamManipulationException($"Cannot close stream {stream.WideId} because it is not opened.");

					stream.State = StreamState.BeingClosed;
				}

				OrcLoggingHelper.LogStreamNotification(Logger, stream.WideId, "CLSTA", CommunicationSide.Client, "Stream control operation (close) started in client ORC");

				// send application request to the server
				SendStreamCloseRequest(stream);

				// wait while event happens: either we get the response, or our session gets lost
				bool streamClosed, streamClosingInterrupted;

				lock (stateLock) {
					while (!CanCloseStreamProceed(stream, out streamClosed, out streamClosingInterrupted))
						Monitor.Wait(stateLock);
				}

				// now the event has happened - process it
				streamManager.StopTrackingStream(stream);

				// if our session has been lost, signal caller about that
				if (streamClosingInterrupted) {
					string explanation = ProvideInterruptExplanation("Stream control operation");
					var exception = new StreamInterruptException(explanation);

					OrcLoggingHelper.LogStreamControlError(Logger, stream.WideId, CommunicationSide.Client, exception);

					throw exception;
				}

				// signal error if received
				if (stream.State == StreamState.ClosedWithError) {
					ApiException exception = ErrorConverter.ApiErrorToApiException(stream.Error);

					OrcLoggingHelper.LogStreamControlError(Logger, stream.WideId, CommunicationSide.Client, exception);

					throw exception;
				}

				OrcLoggingHelper.LogStreamNotification(Logger, stream.WideId, "CLFIN", CommunicationSide.Client, "Stream control operation (close) finished in client ORC");

				// otherwise we simply return
			}
		}

		/// <summary>
		/// The client only receives impulses; they reach the application through
		/// ProcessStreamImpulseSynchronously, so this entry point always throws.
		/// </summary>
		public void TransmitStreamImpulse(StreamImpulse streamImpulse) {
			// this method should never be called for client, because it uses TransmitStreamImpulse() to provide impulses to the client application
			// TransmitStreamImpulse() method is called on the endpoint for sending data, but client (as a whole ORC-level entity) is always receiving data (and sending confirmations as an exception)
			throw new InvalidOperationException("ClientEndpoint class is not designed to transmit stream impulses via TransmitStreamImpulse() method.");
		}

		/// <summary>
		/// Returns false for message types the client does not handle, leaving them to the caller.
		/// </summary>
		public override bool HandleReceivedMessage(Message message) {
			// identify the message type and process it accordingly
			var callResult = message as CallResultMessage;
			if (callResult != null) {
				var wideCallId = new WideCallId(callResult.SessionId, callResult.CallId);
				var result = new CallResult();
				result.InjectSerializedBytes(callResult.ResultBytes);
				var callResponse = new CallResponse(result) { WideCallId = wideCallId };

				HandleCallResponse(callResponse);

				return true;
			}

			var callError = message as CallErrorMessage;
			if (callError != null) {
				var wideCallId = new WideCallId(callError.SessionId, callError.CallId);
				var apiError = new ApiError { ErrorCode = callError.ErrorCode, ErrorDescription = callError.ErrorDescription };
				apiError.OptionalFields.InjectSerializedBytes(callError.OptionalFieldBytes);

				OptionalFieldDeserializer.DeserializeOptionalFields(apiError.OptionalFields);

				HandleCallError(wideCallId, apiError);

				return true;
			}

			var streamOpenResponse = message as StreamOpenResponseMessage;
			if (streamOpenResponse != null) {
				var wideStreamId = new WideStreamId(streamOpenResponse.SessionId, streamOpenResponse.StreamId);
				var openResponse = new StreamOpenResponse { WideStreamId = wideStreamId };

				HandleStreamOpenResponse(openResponse);

				return true;
			}

			var streamCloseResponse = message as StreamCloseResponseMessage;
			if (streamCloseResponse != null) {
				var wideStreamId = new WideStreamId(streamCloseResponse.SessionId, streamCloseResponse.StreamId);
				HandleStreamCloseResponse(wideStreamId);

				return true;
			}

			var streamError = message as StreamErrorMessage;
			if (streamError != null) {
				var wideStreamId = new WideStreamId(streamError.SessionId, streamError.StreamId);
				var apiError = new ApiError { ErrorCode = streamError.ErrorCode, ErrorDescription = streamError.ErrorDescription };
				apiError.OptionalFields.InjectSerializedBytes(streamError.OptionalFieldBytes);

				OptionalFieldDeserializer.DeserializeOptionalFields(apiError.OptionalFields);

				HandleStreamError(wideStreamId, apiError);

				return true;
			}

			var streamImpulse = message as StreamImpulseMessage;
			if (streamImpulse != null) {
				var wideStreamId = new WideStreamId(streamImpulse.SessionId, streamImpulse.StreamId);

				var data = new StreamImpulseData();
				data.InjectSerializedBytes(streamImpulse.DataBytes);

				var impulse = new StreamImpulse {
					WideStreamId = wideStreamId,
					SequenceNumber = streamImpulse.SequenceNumber,
					Data = data
				};

				HandleStreamImpulse(impulse);

				return true;
			}

			// didn't happen
			return false;
		}

		/// <summary>
		/// Finish notifications are off unless a CallFinishNotificationOption in the configuration
		/// enables them.
		/// </summary>
		private void InitializeDefaultSettings() {
			sendCallFinishNotifications = false;
		}

		private void ProcessConfiguration() {
			if (configuration == null)
				return;

			// Any matching option set to true turns notifications on; a null configuration leaves
			// the default.
			sendCallFinishNotifications = configuration.Options
				.OfType<CallFinishNotificationOption>()
				.Any(o => o.SendCallFinishNotifications);
		}

		protected virtual void StartGears() {
			// The transmission gear runs only while Running and impulses are queued; both checks
			// share stateLock with the pulses sent when an impulse is enqueued.
			streamTransmissionGear = new Gear(ProcessNextStreamImpulse,
				() => state == EndpointState.Running && !streamImpulseQueue.IsEmpty,
				stateLock, null) { Name = "ClientEndpoint.StreamTransmissionGear" };
			streamTransmissionGear.Start();

			streamConfirmationGear = new Gear(SendStreamConfirmations,
				() => state == EndpointState.Running,
				stateLock, null) { Name = "ClientEndpoint.StreamConfirmationGear", DelayBetweenTurns = 1000 };
			streamConfirmationGear.Start();
		}

		protected virtual void StopGears() {
			streamTransmissionGear.Stop();
			streamConfirmationGear.Stop();
		}

		// in next methods we handle receiving messages and processing them

		private void RegisterSessionManagerEvents() {
			sessionManager.StateChanged += SessionManager_StateChanged;
		}

		private void UnregisterSessionManagerEvents() {
			sessionManager.StateChanged -= SessionManager_StateChanged;
		}

		private void SessionManager_StateChanged(object sender, SessionManagerStateChangeEventArgs e) {
			if (e.State == SessionManagerState.Stopped) {
				// change the endpoint state, unless it's already stopped (which may happen when client is Disconnect()-ed while session manager is shutting down)
				lock (stateLock) {
					// If Disconnect already stopped the endpoint, returning here keeps
					// ApplicationRequest as the reason and avoids stopping the gears twice from
					// this handler.
					if (state == EndpointState.Stopped)
						return;

					LastShutdownReason = EndpointShutdownReason.SessionManagerSignal;

					state = EndpointState.Stopped;

					Monitor.PulseAll(stateLock);
				}

				StopGears();
			}
		}

		protected virtual IClientFrameSocket CreateClientFrameSocket() {
			IClientFrameSocket frameSocket = new ClientFrameSocket();

			return frameSocket;
		}

		protected virtual IClientHandshakeAgent CreateClientHandshakeAgent() {
			var handshakeAgent = new ClientHandshakeAgent();
			return handshakeAgent;
		}

		// in the next methods we check whether the awaited event has happened

		protected virtual bool CanPerformCallProceed(Call call, out bool callFinished, out bool callInterrupted) {
			callFinished = call.IsProcessed;
			// Interruption is judged from the endpoint state alone, so a session that is only
			// recovering (endpoint still Running) keeps the caller waiting until the repeated
			// request is answered or the endpoint stops.
			callInterrupted = state == EndpointState.Stopped;

			// Non-short-circuit OR: both out values must be assigned before returning, and both
			// are read by the caller.
			return callFinished | callInterrupted;
		}

		protected virtual bool CanOpenStreamProceed(Stream stream, out bool operationFinished, out bool operationInterrupted) {
			operationFinished = stream.State == StreamState.OpenedSuccessfully || stream.State == StreamState.OpenedWithError;
			operationInterrupted = state == EndpointState.Stopped;

			return operationFinished | operationInterrupted;
		}

		protected virtual bool CanCloseStreamProceed(Stream stream, out bool operationFinished, out bool operationInterrupted) {
			operationFinished = stream.State == StreamState.ClosedSuccessfully || stream.State == StreamState.ClosedWithError;
			operationInterrupted = state == EndpointState.Stopped;

			return operationFinished | operationInterrupted;
		}

		// in the next method we process receiving particular messages

		private void HandleCallResponse(CallResponse callResponse) {
			// find the request for response with such ID
			Call call = callQueue.FirstOrDefault(c => c.Id == callResponse.WideCallId.CallId);

			if (call != null) {
				// update the request object with the result
				lock (call.StateLock) {
					// The state check makes duplicate or late responses harmless: a call already
					// finished (for example by an error) keeps its first outcome.
					if (call.State == CallState.BeingProcessed) {
						call.Response = callResponse;
						call.State = CallState.ProcessedSuccessfully;
					}
				}

				// inform about change
				lock (stateLock)
					Monitor.PulseAll(stateLock);
			}
			else {
				// this is an interesting situation: the call has completed successfully, but there's no request in the queue - probably we received a duplicate
				Logger.LogEvent($"EVT @ CLNT Endpoint - Call response to call {callResponse.WideCallId} was omitted because there was no such call in queue", LogEntrySeverity.Information);
			}
		}

		private void HandleCallError(WideCallId wideCallId, ApiError callError) {
			// find the request for response with such ID
			Call call = callQueue.FirstOrDefault(c => c.Id == wideCallId.CallId);

			if (call != null) {
				// report this call is finished
				call.ReflectErrorOccurred(callError);

				// inform about change
				lock (stateLock)
					Monitor.PulseAll(stateLock);
			}
			else {
				// this is an interesting situation: the call has failed, but it's not in the queue - probably we received a duplicate error
				Logger.LogEvent($"EVT @ CLNT Endpoint - Error reported for call {wideCallId} was omitted because there was no such call in queue", LogEntrySeverity.Information);
			}
		}

		private void HandleStreamOpenResponse(StreamOpenResponse streamOpenResponse) {
			// find the request for response with such ID
			Stream stream = streamManager.LookupStream(streamOpenResponse.WideStreamId);

			if (stream != null) {
				// update the stream object with the response
				lock (stream.StateLock) {
					// Only a stream still being opened accepts the response, so a repeated open
					// response after recovery does not change a stream that is already settled.
					if (stream.State == StreamState.BeingOpened) {
						stream.OpenResponse = streamOpenResponse;
						stream.State = StreamState.OpenedSuccessfully;
					}
				}

				// inform about change
				lock (stateLock)
					Monitor.PulseAll(stateLock);
			}
			else {
				// did not find the request - just report about it, can't do anything without it (or can we?)
				Logger.LogEvent($"EVT @ CLNT Endpoint - Stream control response (open) for stream {streamOpenResponse.WideStreamId} was omitted because no such stream is being tracked", LogEntrySeverity.Information);
			}
		}

		private void HandleStreamCloseResponse(WideStreamId wideStreamId) {
			// find the request for response with such ID
			Stream stream = streamManager.LookupStream(wideStreamId);

			if (stream != null) {
				// mark the stream as closed
				lock (stream.StateLock) {
					if (stream.State == StreamState.BeingClosed) {
						stream.State = StreamState.ClosedSuccessfully;
					}
				}

				// inform about change
				lock (stateLock)
					Monitor.PulseAll(stateLock);
			}
			else {
				// did not find the request - just report about it, can't do anything without it (or can we?)
				Logger.LogEvent($"EVT @ CLNT Endpoint - Stream control response (close) for stream {wideStreamId} was omitted because no such stream is being tracked", LogEntrySeverity.Information);
			}
		}

		private void HandleStreamError(WideStreamId wideStreamId, ApiError streamError) {
			// find the stream with such ID
			Stream stream = streamManager.LookupStream(wideStreamId);

			if (stream != null) {
				// report error occurred in the stream
				stream.ReflectErrorOccurred(streamError);

				// inform about change
				lock (stateLock)
					Monitor.PulseAll(stateLock);
			}
			else {
				// the stream has failed, but it's not in the queue - probably we received a duplicate error
				Logger.LogEvent($"EVT @ CLNT Endpoint - Error reported for stream {wideStreamId} was omitted because no such stream is being tracked", LogEntrySeverity.Information);
			}
		}

		private void HandleStreamImpulse(StreamImpulse streamImpulse) {
			OrcLoggingHelper.LogStreamEvent(Logger, streamImpulse.WideStreamId, "IMPRCV", CommunicationSide.Client, "Impulse received from server, SequenceNumber=" + streamImpulse.SequenceNumber,
				LogEntrySeverity.Information, LogEntryCategory.MajorData);

			Stream stream = streamManager.LookupStream(streamImpulse.WideStreamId);

			if (stream != null) {
				// Only the next impulse in sequence is accepted; duplicates and out-of-order
				// impulses are dropped silently, with the received count unchanged so the server
				// can resend them. For example, with last received 4 only 5 is taken.
				if (streamImpulse.SequenceNumber == stream.LastReceivedSequenceNumber + 1) {
					// report stream updated
					stream.ReflectImpulseReceived(streamImpulse);

					// process the impulse
					if (stream.State == StreamState.OpenedSuccessfully) {
						streamImpulseQueue.Enqueue(streamImpulse);

						// inform about change
						lock (stateLock)
							Monitor.PulseAll(stateLock);
					}
					else
						OrcLoggingHelper.LogStreamEvent(Logger, streamImpulse.WideStreamId, "ERR", CommunicationSide.Client, "Stream impulse could not be processed because the stream is not opened",
							LogEntrySeverity.Error, LogEntryCategory.MajorData);
				}
			}
			else
				Logger.LogEvent($"EVT @ CLNT Endpoint - Stream impulse for stream {streamImpulse.WideStreamId} was omitted because no such stream is being tracked",
					LogEntrySeverity.Information, LogEntryCategory.MajorData);
		}

		private void SendMessage(Message message, out int messageId) {
			// Every message sent through this method gets a fresh ID from the shared message
			// counter; SendStreamConfirmation bypasses it and assigns none.
			messageId = messageSequenceNumberGenerator.GenerateSequenceNumber();

			message.Id = messageId;

			sessionManager.SendMessage(message);
		}

		protected virtual void SendCallRequest(Call call) {
			var message = new CallRequestMessage {
				SessionId = call.SessionId,
				CallId = call.Id,
				AttemptNumber = call.Request.AttemptNumber,
				ObjectId = call.Request.ObjectId,
				MethodName = call.Request.MethodName,
				ParameterBytes = call.Request.Parameters.SerializedBytes
			};

			int messageId;
			SendMessage(message, out messageId);

			OrcLoggingHelper.LogCallNotification(Logger, call.WideId, "REQSND", CommunicationSide.Client, "Call request sent to server, " + OrcLoggingHelper.FormatCarrierParameter(messageId));
		}

		protected virtual void SendAsyncCallRequest(Call call) {
			var message = new AsyncCallRequestMessage {
				SessionId = call.SessionId,
				CallId = call.Id,
				AttemptNumber = call.Request.AttemptNumber,
				ObjectId = call.Request.ObjectId,
				MethodName = call.Request.MethodName,
				ParameterBytes = call.Request.Parameters.SerializedBytes
			};

			int messageId;
			SendMessage(message, out messageId);

			OrcLoggingHelper.LogCallNotification(Logger, call.WideId, "REQSND", CommunicationSide.Client, "Async call request sent to server, " + OrcLoggingHelper.FormatCarrierParameter(messageId));

		}

		private void SendCallFinishNotification(Call call) {
			var message = new CallFinishMessage {
				SessionId = call.SessionId,
				CallId = call.Id
			};

			int messageId;
			SendMessage(message, out messageId);
		}

		protected virtual void SendStreamOpenRequest(Stream stream) {
			var message = new StreamOpenRequestMessage {
				SessionId = stream.OpenRequest.SessionId,
				StreamId = stream.OpenRequest.StreamId,
				AttemptNumber = stream.OpenRequest.AttemptNumber,
				ObjectId = stream.OpenRequest.ObjectId,
				OutletName = stream.OpenRequest.OutletName
			};

			int messageId;
			SendMessage(message, out messageId);
		}

		protected virtual void SendStreamCloseRequest(Stream stream) {
			var message = new StreamCloseRequestMessage {
				SessionId = stream.CloseRequest.WideStreamId.SessionId,
				StreamId = stream.CloseRequest.WideStreamId.StreamId
			};

			int messageId;
			SendMessage(message, out messageId);
		}

		private void SendStreamConfirmation(Stream stream) {
			// The number is read once so the message and the recorded confirmation agree even if
			// impulses arrive meanwhile.
			int receivedSequenceNumber = stream.LastReceivedSequenceNumber;

			var message = new StreamConfirmationMessage {
				SessionId = stream.SessionId,
				StreamId = stream.Id,
				ReceivedSequenceNumber = receivedSequenceNumber
			};

			sessionManager.SendMessage(message);

			stream.ReflectConfirmationSent(receivedSequenceNumber);
		}

		private bool CanDispatchRequest(string subject, out string explanation) {
			// if endpoint is not running, we cannot request anything
			lock (stateLock) {
				if (state != EndpointState.Running) {
					explanation = subject + " cannot proceed because the endpoint is not running.";
					return false;
				}
			}

			// if session hasn't been opened yet, we cannot request anything either
			if (sessionManager == null) {
				explanation = subject + " cannot proceed because no session has been established yet.";
				return false;
			}

			// this is OK
			explanation = null;
			return true;
		}

		private string ProvideInterruptExplanation(string subject) {
			string explanation = subject + " was interrupted.";

			if (LastShutdownReason == EndpointShutdownReason.ApplicationRequest)
				explanation = subject + " was interrupted because the client was stopped.";
			else if (LastShutdownReason == EndpointShutdownReason.SessionManagerSignal) {
				// Only reached for SessionManagerSignal, which is set only while a session manager
				// is registered; other reasons keep the generic text.
				switch (sessionManager.LastShutdownReason) {
					case SessionManagerShutdownReason.PeerRequest:
						explanation = subject + " was interrupted because server ended the session.";
						break;

					case SessionManagerShutdownReason.PeerError:
					case SessionManagerShutdownReason.MessageProcessingFailure:
						explanation = subject + " was interrupted because of unrecoverable communication issues.";
						break;

					case SessionManagerShutdownReason.RecoveryFailure:
						explanation = subject + " was interrupted because connection to server has been lost and could not be recovered.";
						break;
				}
			}

			return explanation;
		}

		//endpoint's 'module' for passing impulses to the application
		private void ProcessNextStreamImpulse(object context) {
			StreamImpulse streamImpulse;

			if (streamImpulseQueue.TryDequeue(out streamImpulse))
				ProcessStreamImpulseSynchronously(streamImpulse);
		}

		/// <summary>
		/// If the application adapter is not an IStreamEngine the impulse is dropped without
		/// logging; exceptions from the application are logged so the gear keeps running.
		/// </summary>
		private void ProcessStreamImpulseSynchronously(StreamImpulse streamImpulse) {
			var applicationImpulseTransmitter = applicationAdapter as IStreamEngine;
			if (applicationImpulseTransmitter != null) {
				OrcLoggingHelper.LogStreamEvent(Logger, streamImpulse.WideStreamId, "IMPPASS", CommunicationSide.Client, "Impulse passed to application client, SequenceNumber=" + streamImpulse.SequenceNumber, LogEntrySeverity.Information, LogEntryCategory.MajorData);

				try {
					applicationImpulseTransmitter.TransmitStreamImpulse(streamImpulse);
				}
				catch (StreamRoutingException) {
					OrcLoggingHelper.LogStreamEvent(Logger, streamImpulse.WideStreamId, "ERR", CommunicationSide.Client, "Stream impulse could not be routed to target", LogEntrySeverity.Error, LogEntryCategory.MajorData);
				}
				catch (Exception exception) {
					OrcLoggingHelper.LogStreamTransmissionError(Logger, streamImpulse.WideStreamId, CommunicationSide.Client, exception);
				}
			}
		}

		#region Acknowledgment gear
		protected void SendStreamConfirmations(object context) {
			IEnumerable<Stream> streams = streamManager.RetrieveCurrentStreams();

			foreach (Stream stream in streams) {
				if (stream.IsConfirmationNecessary)
					SendStreamConfirmation(stream);
			}
		}
		#endregion

		private void RepeatAllUnsettledCallRequests() {
			// Iterating a ConcurrentQueue works on a snapshot, so calls enqueued during the resend
			// are not repeated here; they are sent normally.
			foreach (Call call in callQueue) {
				if (call.IsProcessed == false) {
					call.Request.AttemptNumber = (byte)call.GenerateRequestAttemptNumber();
					SendCallRequest(call);
				}
			}
		}

		private void RepeatAllUnsettledStreamControlRequests() {
			IEnumerable<Stream> streams = streamManager.RetrieveCurrentStreams();

			foreach (Stream stream in streams) {
				if (stream.State == StreamState.BeingOpened) {
					stream.OpenRequest.AttemptNumber = (byte)stream.GenerateOpenRequestAttemptNumber();
					SendStreamOpenRequest(stream);
				}
				else if (stream.State == StreamState.BeingClosed)
					SendStreamCloseRequest(stream);
			}
		}

		private void RemoveFinishedCallsFromQueue() {
			Call request;

			// Peek then dequeue is not atomic, so removal is serialized on the queue; only
			// this method dequeues, so the peeked head is the one removed.
			lock (callQueue) {
				while (callQueue.TryPeek(out request)) {
					if (request.IsProcessed == false)
						break;

					callQueue.TryDequeue(out request);
				}
			}
		}
	}
}
