#region Namespace & Imports
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.FramedTransport.CSharp;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
#endregion

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	///		OrcBus server-side endpoint implementation.
	/// </summary>
	internal partial class ServerEndpoint : EndpointBase, IServerEndpoint
	{
		#region Public Events

		/// <summary>
		///		Occurs when a client session is stopped by the endpoint.
		/// </summary>
		public event EventHandler ClientSessionStopped;
		#endregion

		#region Constants, Internal
		const int SessionHandshakeTimeout = 30000;
		const int MaxNumberOfProcessingThreads = 10;
		const int CleanupInterval = 5;
		#endregion

		#region Fields

		/// <summary>
		///		Application server adapter.
		///	</summary>
		private readonly IApplicationServerAdapter applicationAdapter;

		/// <summary>
		///		Physical transport layer endpoint to listen for connections on.
		/// </summary>
		private readonly TransportEndpointDefinition transportEndpoint;

		/// <summary>
		///		Configuration to apply to this endpoint.
		/// </summary>
		private readonly ConfigurationBase configuration;

		/// <summary>
		///		Number of processing threads.
		/// </summary>
		private int numberOfProcessingThreads;

		/// <summary>
		///		Physical server transport layer gate.
		///	</summary>
		protected IServerGate serverGate;

		/// <summary>
		///		Accept ServerEndpoint Gear.
		/// </summary>
		private Gear acceptGear;

		/// <summary>
		///		Session Managers to track active sessions and their status.
		/// </summary>
		protected ConcurrentDictionary<string, ISessionManager> sessionManagers;

		/// <summary>
		/// Generator of sequence numbers for sessions.
		///	</summary>
		private readonly SequenceNumberGenerator sessionSequenceNumberGenerator;

		/// <summary>
		///		Last time component for a session ID.
		///	</summary>
		private string lastSessionIdTimeComponent;

		/// <summary>
		///		Call manager for tracking active calls.
		/// </summary>
		protected IServerCallManager callManager;

		/// <summary>
		///		Stream manager for tracking active streams.
		/// </summary>
		protected IServerStreamManager streamManager;

		/// <summary>
		///		Call Processing Gears.
		///	</summary>
		private readonly ConcurrentDictionary<int, Gear> callProcessingGears;

		/// <summary>
		///		Stream Control Gear.
		///	</summary>
		private Gear streamControlGear;

		/// <summary>
		///		CleanUp Gear.
		/// </summary>
		private Gear cleanUpGear;

		#endregion

		#region Constructors

		/// <summary>
		///		Initializes a new instance of the ServerEndpoint class
		///		
		/// </summary>
		/// <param name="applicationAdapter">
		///		An application adapter.
		/// </param>
		/// <param name="transportEndpoint">
		///		A physical transport layer endpoint to listen for connections on.
		/// </param>
		/// <param name="configuration">
		///		A configuration to apply to this endpoint.
		/// </param>
		internal ServerEndpoint(IApplicationServerAdapter applicationAdapter,
			TransportEndpointDefinition transportEndpoint,
			ServerConfiguration configuration = null)
			: base(CommunicationSide.Server)
		{
			// configuration may be null, because the parameter defaults to null.
			this.applicationAdapter = applicationAdapter;
			this.transportEndpoint = transportEndpoint;
			this.configuration = configuration;

			serverGate = new ServerGate();
			sessionManagers = new ConcurrentDictionary<string, ISessionManager>();
			sessionSequenceNumberGenerator = new SequenceNumberGenerator();
			callManager = new ServerCallManager();
			callProcessingGears = new ConcurrentDictionary<int, Gear>();
			streamManager = new ServerStreamManager();

			InitializeDefaultSettings();
			ProcessConfiguration();
		}

		#endregion

		#region Properties

		/// <summary>
		///		Gets the number of active (established) clients.
		/// </summary>
		public int NumberOfActiveClients
		{
			get
			{
				// Recovering sessions count as active, as do Operative ones. Stopped sessions and
				// sessions still joining do not.
				var count = RetrieveCurrentSessionManagers()
					.Count(m => m.State == SessionManagerState.Operative || m.State == SessionManagerState.Recovering);
				return count;
			}
		}

		/// <summary>
		///		Gets the sequence of active clients session IDs.
		/// </summary>
		public IEnumerable<string> ActiveClientsSessionId
		{
			get
			{
				// The query is lazy. Each enumeration takes a new snapshot of the session
				// managers.
				return RetrieveCurrentSessionManagers()
					.Where(x => x.State == SessionManagerState.Operative || x.State == SessionManagerState.Recovering)
					.Select(x => x.SessionId);
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		///		Starts the endpoint.
		/// </summary>
		public void Start()
		{
			lock (stateLock)
			{
				// Start is allowed only from Idle. Stop and a failed Open both leave the endpoint
				// Stopped, so an instance can be started only once.
				if (state != EndpointState.Idle)
				{
					string message = "Endpoint cannot be started in a state of '" + State + "'.";
					OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Server, "Endpoint", message);
					throw new EndpointException(message, EndpointExceptionCause.State);
				}

				// Running is set before the gate opens, under the lock. A failed Open then moves
				// the state to Stopped, not back to Idle.
				state = EndpointState.Running;

				// Pulse the stateLock object in the case one of the call processing Gears waits for a state change
				System.Threading.Monitor.PulseAll(stateLock);
			}

			// Okay, the endpoint is in a clean state, go start everything!
			try
			{
				serverGate.Open(transportEndpoint);
			}
			catch (FrameSocketException fsex)
			{
				string message = "Cannot bind to transport endpoint of " + transportEndpoint + ".";
				OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Server, "Endpoint", message, fsex);

				// Pulse the stateLock object in the case one of the call processing Gears waits for a state change
				lock (stateLock)
				{
					state = EndpointState.Stopped;
					System.Threading.Monitor.PulseAll(stateLock);
				}

				throw new EndpointException(message, EndpointExceptionCause.L4Networking, fsex);
			}

			// The gears are started only after the gate opened. On a bind failure the exception
			// above skips this.
			StartGears();
		}

		/// <summary>
		///		Stops the endpoint.
		/// </summary>
		public void Stop()
		{
			lock (stateLock)
			{
				// Stopping an endpoint that was never started is an error, but stopping it twice
				// is not.
				if (state == EndpointState.Idle)
				{
					string message = "Cannot stop endpoint which has not been started before.";
					OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Server, "Endpoint", message);
					throw new EndpointException(message, EndpointExceptionCause.State);
				}

				if (state == EndpointState.Stopped)
				{
					return;
				}

				state = EndpointState.Stopped;

				// Pulse the stateLock object in the case one of the call processing Gears waits for a state change
				System.Threading.Monitor.PulseAll(stateLock);
			}

			// Okay, the endpoint is in a dirty state, go terminate everything!
			serverGate.Close();

			// End active sessions (silently)
			var sessionManagers = RetrieveCurrentSessionManagers();
			// The gate is closed first, then every tracked session is ended, and the gears are
			// stopped last.
			foreach (ISessionManager sessionManager in sessionManagers)
			{
				sessionManager.EndSession();
			}

			StopGears();
		}

		/// <summary>
		///		Disconnects all clients from the endpoint.
		/// </summary>
		public void DropConnections()
		{
			Logger.LogEvent("Dropping all server-side connections on explicit request...", LogEntrySeverity.Information);

			try
			{
				// Only Operative sessions are dropped. An exception from one manager is logged and
				// skips the remaining managers.
				var operativeManagers = RetrieveCurrentSessionManagers()
					.Where(m => m.State == SessionManagerState.Operative);

				foreach (ISessionManager sessionManager in operativeManagers)
				{
					sessionManager.DropConnections();
				}
			}
			catch (Exception ex)
			{
				Logger.LogError("An error occurred when dropping server-side connections", ex);
			}

			Logger.LogEvent("All server-side connections were dropped on explicit request", LogEntrySeverity.Information);
		}

		/// <summary>
		///		This method has been disabled on this specific implementation and 
		///		will throw an exception when called.
		/// </summary>
		/// <param name="streamOpenRequest">
		///		Stream open request.
		///	</param>
		/// <returns>
		///		Nothing.
		/// </returns>
		public StreamOpenResponse OpenStream(StreamOpenRequest streamOpenRequest)
		{
			throw new InvalidOperationException("ServerEndpoint class is not designed to open streams via OpenStream() method.");
		}

		/// <summary>
		///		This method has been disabled on this specific implementation and 
		///		will throw an exception when called.
		/// </summary>
		/// <param name="streamCloseRequest">
		///		Stream close request.
		///	</param>
		/// <returns>
		///		Nothing.
		/// </returns>
		public void CloseStream(StreamCloseRequest streamCloseRequest)
		{
			throw new InvalidOperationException("ServerEndpoint class is not designed to close streams via CloseStream() method.");
		}

		/// <summary>
		///		Transmits a stream impulse.
		/// </summary>
		/// <param name="streamImpulse">
		///		Stream impulse.
		///	</param>
		public void TransmitStreamImpulse(StreamImpulse streamImpulse)
		{
			// Malformed input throws even when the endpoint is not running. A well-formed impulse
			// sent while not running is dropped silently.
			if (streamImpulse == null || streamImpulse.Data == null || !streamImpulse.Data.IsSerialized)
			{
				throw new ArgumentException(
					"Cannot transmit the given stream impulse because it is not in proper form.");
			}

			if (state != EndpointState.Running)
				return;

			Stream stream = streamManager.LookupStream(streamImpulse.WideStreamId);
			if (stream != null)
			{
				if (stream.State == StreamState.OpenedSuccessfully)
				{
					// The sequence number is assigned and the impulse stored before it is sent. If
					// SendMessage finds no session, the stored copy is still there to be resent
					// when the session becomes Operative.
					streamImpulse.SequenceNumber = stream.GenerateImpulseSequenceNumber();
					stream.StoreImpulse(streamImpulse);

					SendStreamImpulse(streamImpulse);
				}
				else
				{
					OrcLoggingHelper.LogStreamEvent(Logger, streamImpulse.WideStreamId,
						"ERR", CommunicationSide.Server,
						"Stream impulse could not be sent because the stream is not opened",
						LogEntrySeverity.Information,
						LogEntryCategory.Stream);
				}
			}
			else
			{
				Logger.LogEvent(
					$"ERR @ SERV Endpoint - Stream impulse could not be sent because no stream with the given ID of {streamImpulse.WideStreamId} is being tracked",
					LogEntrySeverity.Error,
					LogEntryCategory.Stream);
			}
		}

		/// <summary>
		///		See base.
		/// </summary>
		public override void PrepareForSessionJoin(HandshakeEnvironment handshakeEnvironment)
		{
			ISessionManager sessionManager;

			// An already tracked ID is always treated as a recovery, whatever IsNewSession says.
			if (sessionManagers.TryGetValue(handshakeEnvironment.DesiredSessionId, out sessionManager))
			{
				sessionManager.PrepareForRecoveredSessionJoin();
			}
			else if (handshakeEnvironment.IsNewSession)
			{
				sessionManager = new ServerSessionManager(this, handshakeEnvironment.DesiredSessionId);
				// TryAdd can fail if another join added the same ID after the lookup above. That
				// case is rejected rather than overwriting the tracked manager.
				bool success = sessionManagers.TryAdd(handshakeEnvironment.DesiredSessionId, sessionManager);
				if (!success)
				{
					throw new SessionJoinException(
						"Session join failed because new session establishment was requested while a session with the requested session ID has already been tracked.");
				}

				// Handlers are attached before the join is prepared, so no StateChanged raised
				// from then on is missed.
				RegisterSessionManagerEvents(sessionManager);
				sessionManager.PrepareForNewSessionJoin(handshakeEnvironment.DesiredSessionId);
			}
			else
			{
				throw new SessionJoinException(
					"Session join failed because session recovery was requested while no session with the requested session ID has been tracked.");
			}
		}

		/// <summary>
		///		See base.
		/// </summary>
		public override void FinishSessionJoin(HandshakeEnvironment handshakeEnvironment)
		{
			lock (stateLock)
			{
				// The state is checked only at this moment. The endpoint may stop right after the
				// lock is released.
				if (state == EndpointState.Stopped)
				{
					throw new SessionJoinException(
						"Cannot finish session join because the endpoint was stopped.");
				}
			}

			// The lookup uses AssignedSessionId, while PrepareForSessionJoin keyed the manager by
			// DesiredSessionId.
			if (!sessionManagers.TryGetValue(handshakeEnvironment.AssignedSessionId, out ISessionManager sessionManager))
			{
				throw new SessionJoinException(
					"An attempt was made to finish session join for a session which has no manager.");
			}

			sessionManager.FinishSessionJoin(handshakeEnvironment.Socket);
		}

		/// <summary>
		///		See base.
		/// </summary>
		public override bool HandleReceivedMessage(Message message)
		{
			// Each handled message type returns true. Any other type falls through to false, so
			// the caller can treat it as unhandled.
			if (message is CallRequestMessage callRequestMessage)
			{
				CallRequest callRequest = CallRequestFromMessage(callRequestMessage);
				HandleCallRequest(callRequest);

				// We have found a message to process
				return true;
			}

			if (message is AsyncCallRequestMessage asyncCallRequestMessage)
			{
				CallRequest callRequest = CallRequestFromMessage(asyncCallRequestMessage);
				HandleAsyncCallRequest(callRequest);

				// We have found a message to process
				return true;
			}

			if (message is CallFinishMessage callFinishMessage)
			{
				WideCallId wideCallId = new WideCallId(callFinishMessage.SessionId, callFinishMessage.CallId);
				callManager.HandleCallFinishNotification(wideCallId);

				// We have found a message to process
				return true;
			}

			if (message is StreamOpenRequestMessage streamOpenRequestMessage)
			{
				StreamOpenRequest streamOpenRequest = StreamOpenRequestFromMessage(streamOpenRequestMessage);
				HandleStreamOpenRequest(streamOpenRequest);

				// We have found a message to process
				return true;
			}

			if (message is StreamCloseRequestMessage streamCloseRequestMessage)
			{
				StreamCloseRequest streamCloseRequest = StreamCloseRequestFromMessage(streamCloseRequestMessage);
				HandleStreamCloseRequest(streamCloseRequest);

				// We have found a message to process
				return true;
			}

			if (message is StreamConfirmationMessage streamConfirmationMessage)
			{
				StreamConfirmation streamConfirmation = StreamConfirmationFromMessage(streamConfirmationMessage);
				HandleStreamConfirmation(streamConfirmation);

				// We have found a message to process
				return true;
			}

			return false;
		}

		#endregion
	}
}
