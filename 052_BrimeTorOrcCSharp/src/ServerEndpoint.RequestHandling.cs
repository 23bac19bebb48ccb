#region Namespace & Imports
using BrimeTor.Common.CSharp;
using BrimeTor.FramedTransport.CSharp;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
#endregion

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	///		This partial class groups request-handling methods of ServerEndpoint.
	/// </summary>
	internal partial class ServerEndpoint
	{
		#region Private Methods

		/// <summary>
		///		Handles an incoming client connection.
		/// </summary>
		/// <param name="socket">
		///		The client socket to provided the connection.
		/// </param>
		protected void HandleIncomingConnection(IFrameSocket socket)
		{
			bool disconnect = false;

			try
			{
				// Generate a session ID for the new connection
				string sessionId = GenerateNewSessionId();

				// Perform session handshake
				var handshakeAgent = new ServerHandshakeAgent();
				var handshakeEnvironment = new ServerHandshakeEnvironment(socket, sessionId)
				{
					Timeout = SessionHandshakeTimeout
				};
				handshakeAgent.PerformHandshake(this, handshakeEnvironment);
			}
			catch (FrameSocketException fsex)
			{
				// Proceed with disconnect
				string message = "Cannot accept incoming connection from " + socket.RemoteEndpoint + " because of transport layer issues.";
				OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Server, "Endpoint", message, fsex);
				disconnect = true;
			}
			catch (SessionJoinException sjex)
			{
				// Proceed with disconnect
				string message = "Cannot accept incoming connection from " + socket.RemoteEndpoint + " because of session layer issues.";
				OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Server, "Endpoint", message, sjex);
				disconnect = true;
			}

			// Perform an immediate disconnect of the session if necessary
			if (disconnect)
			{
				socket.Disconnect();
			}
		}

		/// <summary>
		///		Handles a call request "specially", meaning a non-standard handling 
		///		flows not formally captured in the formal state machine for calls. The 
		///		main reason of existence of this method is to allow the proper handling 
		///		of messages arriving sequentially for one call, for example, when a client has 
		///		sent a call request IN PARALLEL with it sending a session recovery request 
		///		for the same session.
		/// </summary>
		/// <param name="call">
		///		An existing Call object for the call request received.
		/// </param>
		/// <returns>
		///		'true' if the call request was handled "specially" by this method or 
		///		'false' if it was not.
		///	</returns>
		private bool HandleCallRequestSpecially(Call call)
		{
			switch (call.State)
			{
				case CallState.Queued:
				case CallState.BeingProcessed:
					OrcLoggingHelper.LogCallNotification(Logger, call.WideId, "SKIP", CommunicationSide.Server,
						"Call request skipped (call is already being processed)");
					return true;

				case CallState.ProcessedSuccessfully:
					// Send the call result message asynchronously
					PerformOperationAsynchronously(() => SendCallResult(call));
					OrcLoggingHelper.LogCallNotification(Logger, call.WideId, "SKIP", CommunicationSide.Server,
						"Call request skipped (call has already been processed), repeated response transmission initiated");
					return true;

				case CallState.ProcessedWithError:
					// Send the call error message asynchronously
					PerformOperationAsynchronously(() => SendCallError(call));
					OrcLoggingHelper.LogCallNotification(Logger, call.WideId, "SKIP", CommunicationSide.Server,
						"Call request skipped (call has already been processed), repeated response transmission initiated");
					return true;

				default:
					throw new StateLogicException(
						$"Cannot perform HandleRequest transition on call {call.Id} in a state of {call.State}",
						call.State.ToString(),
						"HandleRequest");
			}
		}

		/// <summary>
		///		Handles a call request.
		/// </summary>
		/// <param name="callRequest">
		///		A reconstructed CallRequest object.
		/// </param>
		private void HandleCallRequest(CallRequest callRequest)
		{
			OrcLoggingHelper.LogCallNotification(Logger, callRequest.WideCallId, "REQRCV", CommunicationSide.Server,
				"Call request received from client, " + OrcLoggingHelper.FormatCallTarget(callRequest));

			Call call = callManager.LookupCall(callRequest.WideCallId);

			if (call != null)
			{
				// We have a repeated call request

				lock (call.StateLock)
				{
					if (HandleCallRequestSpecially(call))
						return;

					throw new StateLogicException(
						$"Cannot perform HandleRequest transition on call {call.Id} in a state of {call.State}",
						call.State.ToString(),
						"HandleRequest");
				}
			}
			else
			{
				// We have a new call request
				call = new Call(callRequest);
				call.State = CallState.Queued;
				callManager.StartTrackingCall(call);
				callManager.EnqueueCallForProcessing(call);

				OrcLoggingHelper.LogCallNotification(Logger, call.WideId, "QUE", CommunicationSide.Server,
					"Call queued for processing");

				// Pulse the stateLock object in the case one of the call processing Gears waits for a state change
				lock (stateLock)
				{
					System.Threading.Monitor.PulseAll(stateLock);
				}
			}
		}

		/// <summary>
		///		Handles an asynchronous call request.
		/// </summary>
		/// <param name="callRequest">
		///		A reconstructed CallRequest object.
		/// </param>
		private void HandleAsyncCallRequest(CallRequest callRequest)
		{
			PerformOperationAsynchronously(() =>
			{
				Call call = new Call(callRequest);
				ProcessCallSynchronously(call);
			});
		}

		/// <summary>
		///		Handles a stream open request "specially", meaning a non-standard handling 
		///		flows not formally captured in the formal state machine for streams. The 
		///		main reason of existence of this method is to allow the proper handling 
		///		of messages arriving sequentially for one stream, for example, when a client has 
		///		sent a stream open request IN PARALLEL with it sending a session recovery request 
		///		for the same session.
		/// </summary>
		/// <param name="stream">
		///		An existing Stream object for the stream control request (open) received.
		/// </param>
		/// <returns>
		///		'true' if the stream control request (open) was handled "specially" by this method or 
		///		'false' if it was not.
		///	</returns>
		private bool HandleStreamOpenRequestSpecially(Stream stream)
		{
			switch (stream.State)
			{
				case StreamState.QueuedForOpening:
				case StreamState.BeingOpened:
					OrcLoggingHelper.LogStreamNotification(Logger,
						stream.WideId, "SKIP", CommunicationSide.Server,
						"Stream control request (open) skipped (operation is already being performed)");
					return true;

				case StreamState.OpenedSuccessfully:
				case StreamState.QueuedForClosing:
				case StreamState.BeingClosed:
				case StreamState.ClosedSuccessfully:
					// Send the stream open response message asynchronously
					PerformOperationAsynchronously(() => SendStreamOpenResponse(stream));
					OrcLoggingHelper.LogStreamNotification(Logger,
						stream.WideId, "SKIP", CommunicationSide.Server,
						"Stream control request (open) skipped (operation has already been performed), repeated response transmission initiated");
					return true;

				case StreamState.OpenedWithError:
				case StreamState.ClosedWithError:
					// Send the stream error message asynchronously
					PerformOperationAsynchronously(() => SendStreamError(stream));
					OrcLoggingHelper.LogStreamNotification(Logger,
						stream.WideId, "SKIP", CommunicationSide.Server,
						"Stream control request (open) skipped (operation has already been performed), repeated response transmission initiated");
					return true;

				default:
					throw new StateLogicException(
						$"Cannot perform HandleOpenRequest transition on stream {stream.Id} in a state of {stream.State}",
						stream.State.ToString(),
						"HandleOpenRequest");
			}
		}

		/// <summary>
		///		Handles a stream open request.
		/// </summary>
		/// <param name="streamOpenRequest">
		///		A reconstructed streamOpenRequest object.
		/// </param>
		private void HandleStreamOpenRequest(StreamOpenRequest streamOpenRequest)
		{
			Stream stream = streamManager.LookupStream(streamOpenRequest.WideStreamId);

			if (stream != null)
			{
				// We have a repeated stream open request
				lock (stream.StateLock)
				{
					if (HandleStreamOpenRequestSpecially(stream))
						return;

					throw new StateLogicException(
						$"Cannot perform HandleOpenRequest transition on stream {stream.Id} in a state of {stream.State}",
						stream.State.ToString(),
						"HandleOpenRequest");
				}
			}
			else
			{
				// We have a new stream open request
				stream = new Stream(streamOpenRequest);
				stream.State = StreamState.QueuedForOpening;
				streamManager.StartTrackingStream(stream);
				streamManager.EnqueueStreamForControlOperation(stream);

				// Pulse the stateLock object in the case the streamControlGear waits for a state change
				lock (stateLock)
				{
					System.Threading.Monitor.PulseAll(stateLock);
				}
			}
		}

		/// <summary>
		///		Handles a stream close request "specially", meaning a non-standard handling 
		///		flows not formally captured in the formal state machine for streams. The 
		///		main reason of existence of this method is to allow the proper handling 
		///		of messages arriving sequentially for one stream, for example, when a client has 
		///		sent a stream close request IN PARALLEL with it sending a session recovery request 
		///		for the same session.
		/// </summary>
		/// <param name="stream">
		///		An existing Stream object for the stream control request (close) received.
		/// </param>
		/// <returns>
		///		'true' if the stream control request (close) was handled "specially" by this method or 
		///		'false' if it was not.
		///	</returns>
		private bool HandleStreamCloseRequestSpecially(Stream stream)
		{
			switch (stream.State)
			{
				case StreamState.OpenedSuccessfully:
					return false;

				case StreamState.QueuedForClosing:
				case StreamState.BeingClosed:
					OrcLoggingHelper.LogStreamNotification(Logger,
						stream.WideId, "SKIP", CommunicationSide.Server,
						"Stream control request (close) skipped (operation is already being performed)");
					return true;

				case StreamState.ClosedSuccessfully:
					// Send the stream close response message asynchronously
					PerformOperationAsynchronously(() => SendStreamCloseResponse(stream));
					OrcLoggingHelper.LogStreamNotification(Logger,
						stream.WideId, "SKIP", CommunicationSide.Server,
						"Stream control request (close) skipped (operation has already been performed), repeated response transmission initiated");
					return true;

				case StreamState.OpenedWithError:
				case StreamState.ClosedWithError:
					// Send the stream close error message asynchronously
					PerformOperationAsynchronously(() => SendStreamError(stream));
					OrcLoggingHelper.LogStreamNotification(Logger,
						stream.WideId, "SKIP", CommunicationSide.Server,
						"Stream control request (close) skipped (operation has already been performed), repeated response transmission initiated");
					return true;

				default:
					throw new StateLogicException(
						$"Cannot perform HandleCloseRequest transition on stream {stream.Id} in a state of {stream.State}",
						stream.State.ToString(),
						"HandleCloseRequest");
			}
		}

		/// <summary>
		///		Handles a stream close request.
		/// </summary>
		/// <param name="streamCloseRequest">
		///		A reconstructed streamCloseRequest object.
		/// </param>
		private void HandleStreamCloseRequest(StreamCloseRequest streamCloseRequest)
		{
			Stream stream = streamManager.LookupStream(streamCloseRequest.WideStreamId);

			if (stream != null)
			{
				// We have an expected stream close request
				lock (stream.StateLock)
				{
					if (HandleStreamCloseRequestSpecially(stream))
						return;

					stream.CloseRequest = streamCloseRequest;
					stream.State = StreamState.QueuedForClosing;
				}
			}
			else
			{
				// We have a stream close request for unknown stream.

				SendStreamErrorForUnknownStream(streamCloseRequest.WideStreamId);
				return;
			}

			streamManager.EnqueueStreamForControlOperation(stream);

			// Pulse the stateLock object in the case the streamControlGear waits for a state change
			lock (stateLock)
			{
				System.Threading.Monitor.PulseAll(stateLock);
			}
		}

		/// <summary>
		///		Handles a stream confirmation.
		/// </summary>
		/// <param name="streamConfirmation">
		///		A reconstructed StreamConfirmation object.
		/// </param>
		private void HandleStreamConfirmation(StreamConfirmation streamConfirmation)
		{
			Stream stream = streamManager.LookupStream(streamConfirmation.WideStreamId);
			stream?.ReflectConfirmationReceived(streamConfirmation);
		}
		#endregion
	}
}
