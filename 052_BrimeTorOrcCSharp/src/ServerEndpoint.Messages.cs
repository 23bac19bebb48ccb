#region Namespace & Imports
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using System.Collections.Generic;
using System.Linq;
#endregion

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	///		This partial class groups response-sending methods of ServerEndpoint.
	/// </summary>
	internal partial class ServerEndpoint
	{
		#region Private Methods

		/// <summary>
		///		Sends a message to a client.
		/// </summary>
		/// <param name="sessionId">
		///		The client session ID to send the message to.
		/// </param>
		/// <param name="message">
		///		The message to send.
		/// </param>
		/// <param name="messageId">
		///		Returns ID of the message sent or zero if the message was not sent.
		/// </param>
		/// <returns>
		///		'true' if the message was sent, otherwise 'false'.
		/// </returns>
		private bool SendMessage(string sessionId, Message message, out int messageId)
		{
			ISessionManager sessionManager;

			// A missing session is only logged. No sequence number is drawn, messageId is 0 and
			// the caller gets false.
			if (!sessionManagers.TryGetValue(sessionId, out sessionManager))
			{
				// Cannot find session
				OrcLoggingHelper.LogOrcError(Logger, CommunicationSide.Server, "Endpoint",
					"Cannot send " + message.GetType().Name + " because no session with the given ID of " + sessionId + " is being tracked");

				messageId = 0;
				return false;
			}
			else
			{
				// The ID is drawn only once the session is known, and it is stamped on the message
				// before the message is handed to the session manager.
				messageId = messageSequenceNumberGenerator.GenerateSequenceNumber();
				message.Id = messageId;
				sessionManager.SendMessage(message);
				return true;
			}
		}

		/// <summary>
		///		Sends the call result of a call request to the client that has sent the 
		///		request.
		/// </summary>
		/// <param name="call">
		///		The call to send the result for.
		/// </param>
		private void SendCallResult(Call call)
		{
			// Create the message
			CallResultMessage message = new CallResultMessage()
			{
				SessionId = call.SessionId,
				CallId = call.Id,
				ResultBytes = call.Response.Result.SerializedBytes
			};

			// Send the message
			if (SendMessage(call.SessionId, message, out int messageId))
			{
				// This is logged only when SendMessage found the session. A failed send has
				// already been logged inside SendMessage.
				OrcLoggingHelper.LogCallNotification(Logger, call.WideId, "REPSND", CommunicationSide.Server,
					"Call response sent to client, " + OrcLoggingHelper.FormatCarrierParameter(messageId));
			}
		}

		/// <summary>
		///		Sends a call error to the client that has sent the request.
		/// </summary>
		/// <param name="call">
		///		The call to send the error for.
		///	</param>
		private void SendCallError(Call call)
		{
			// Create the message
			CallErrorMessage message = new CallErrorMessage()
			{
				SessionId = call.SessionId,
				CallId = call.Id,
				ErrorCode = call.Error.ErrorCode,
				ErrorDescription = call.Error.ErrorDescription,
				OptionalFieldBytes = call.Error.OptionalFields.SerializedBytes
			};

			// Send the message
			if (SendMessage(call.SessionId, message, out int messageId))
			{
				// This uses the same "REPSND" tag as a call result, so the log does not tell an
				// error response apart from a result.
				OrcLoggingHelper.LogCallNotification(Logger, call.WideId, "REPSND", CommunicationSide.Server,
					"Call response sent to client, " + OrcLoggingHelper.FormatCarrierParameter(messageId));
			}
		}

		/// <summary>
		///		Sends the stream control operation response (open) to the client.
		/// </summary>
		/// <param name="stream">
		///		The stream to send the result for.
		/// </param>
		private void SendStreamOpenResponse(Stream stream)
		{
			// Create the message
			StreamOpenResponseMessage message = new StreamOpenResponseMessage()
			{
				SessionId = stream.SessionId,
				StreamId = stream.Id
			};

			// Send the message
			SendMessage(stream.SessionId, message, out int messageId);
		}

		/// <summary>
		///		Sends the stream control operation response (close) to the client.
		/// </summary>
		/// <param name="stream">
		///		The stream to send the result for.
		/// </param>
		private void SendStreamCloseResponse(Stream stream)
		{
			// Create the message
			StreamCloseResponseMessage message = new StreamCloseResponseMessage()
			{
				SessionId = stream.SessionId,
				StreamId = stream.Id
			};

			// Send the message
			SendMessage(stream.SessionId, message, out int messageId);
		}

		/// <summary>
		///		Sends the stream impulse to a client.
		/// </summary>
		/// <param name="streamImpulse">
		///		The stream impulse to send
		///	</param>
		private void SendStreamImpulse(StreamImpulse streamImpulse)
		{
			// Create the message
			StreamImpulseMessage message = new StreamImpulseMessage()
			{
				SessionId = streamImpulse.WideStreamId.SessionId,
				StreamId = streamImpulse.WideStreamId.StreamId,
				SequenceNumber = streamImpulse.SequenceNumber,
				DataBytes = streamImpulse.Data.SerializedBytes
			};

			// Send the message
			if (SendMessage(streamImpulse.WideStreamId.SessionId, message, out int messageId))
			{
				// SequenceNumber belongs to the impulse within its stream. The carrier message ID
				// is new on every send, so a resent impulse logs the same SequenceNumber with a
				// different message ID.
				OrcLoggingHelper.LogStreamEvent(Logger, streamImpulse.WideStreamId, "IMPSND", CommunicationSide.Server,
					$"Impulse sent to client, SequenceNumber={streamImpulse.SequenceNumber}," + " " +
					OrcLoggingHelper.FormatCarrierParameter(messageId));
			}
		}

		/// <summary>
		///		Sends a stream control operation error to the client.
		/// </summary>
		/// <param name="stream">
		///		The stream to send the error for.
		///	</param>
		private void SendStreamError(Stream stream)
		{
			// Create the message
			StreamErrorMessage message = new StreamErrorMessage()
			{
				SessionId = stream.SessionId,
				StreamId = stream.Id,
				ErrorCode = stream.Error.ErrorCode,
				ErrorDescription = stream.Error.ErrorDescription,
				OptionalFieldBytes = stream.Error.OptionalFields.SerializedBytes
			};

			// Send the message
			SendMessage(stream.SessionId, message, out int messageId);
		}

		/// <summary>
		///		Sends stream control operation error to the client.
		/// </summary>
		/// <param name="wideStreamId">
		///		Wide Stream ID to send the stream control operation error for.
		/// </param>
		private void SendStreamErrorForUnknownStream(WideStreamId wideStreamId)
		{
			// Prepare ApiError
			ApiException apiException = new StreamManipulationException(
				$"Cannot find a stream with the given ID of {wideStreamId}.");
			// There is no Stream object for an unknown ID, so the error is built from a fresh
			// exception rather than from stream.Error.
			ApiError error = ErrorConverter.ApiExceptionToApiError(apiException);
			// The optional fields must be serialized before the message is built, because the
			// message reads error.OptionalFields.SerializedBytes.
			OptionalFieldSerializer.SerializeOptionalFields(error.OptionalFields);

			// Create the message
			StreamErrorMessage message = new StreamErrorMessage()
			{
				SessionId = wideStreamId.SessionId,
				StreamId = wideStreamId.StreamId,
				ErrorCode = error.ErrorCode,
				ErrorDescription = error.ErrorDescription,
				OptionalFieldBytes = error.OptionalFields.SerializedBytes
			};

			// Send the message
			SendMessage(wideStreamId.SessionId, message, out int messageId);
		}

		/// <summary>
		///		Sends all unconfirmed impulses for all streams of the given session given the 
		///		session just recovered.
		/// </summary>
		/// <param name="sessionId">
		///		Session ID of the session to send unconfirmed impulses of all streams for.
		///	</param>
		private void RepeatAllUnconfirmedStreamImpulses(string sessionId)
		{
			// Only streams of this session that are still OpenedSuccessfully are considered.
			// Streams being opened or closed get no resend.
			IEnumerable<Stream> operativeStreams = streamManager
				.RetrieveCurrentStreams()
				.Where(s => s.SessionId == sessionId)
				.Where(s => s.State == StreamState.OpenedSuccessfully);

			foreach (Stream stream in operativeStreams)
			{
				List<StreamImpulse> impulses = stream.ProvideUnconfirmedImpulses();

				foreach (StreamImpulse impulse in impulses)
				{
					// Each resend keeps the impulse's stored SequenceNumber and gets a new message
					// ID from SendMessage.
					SendStreamImpulse(impulse);
				}
			}
		}

		/// <summary>
		///		Closes all remained streams (if any) for the given session.
		/// </summary>
		/// <param name="sessionId">
		///		Session ID of the session to close remained streams of.
		///	</param>
		private void CloseStreamsForSession(string sessionId)
		{
			// The Where filter runs lazily during the foreach. A stream's state may change between
			// the filter and the lock below, which is why it is checked again.
			IEnumerable<Stream> operativeStreams = streamManager
				.RetrieveCurrentStreams()
				.Where(s => s.SessionId == sessionId)
				.Where(s => s.State == StreamState.OpenedSuccessfully);

			foreach (Stream stream in operativeStreams)
			{
				bool queuedForClosing = false;

				// The check and the state change happen under the stream's own lock. Only the
				// thread that moves the stream to QueuedForClosing enqueues it, so this path
				// enqueues a stream at most once.
				lock (stream.StateLock)
				{
					if (stream.State == StreamState.OpenedSuccessfully)
					{
						// The close request is built here from the stream's own WideId, since no
						// client request exists for a session that stopped.
						stream.CloseRequest = new StreamCloseRequest() { WideStreamId = stream.WideId };
						stream.State = StreamState.QueuedForClosing;
						queuedForClosing = true;
					}
				}

				// The enqueue happens outside StateLock, so the stream lock is not held while
				// calling into streamManager.
				if (queuedForClosing)
					streamManager.EnqueueStreamForControlOperation(stream);
			}

			// Pulse the stateLock object in the case the streamControlGear waits for a state change
			lock (stateLock)
			{
				System.Threading.Monitor.PulseAll(stateLock);
			}
		}

		#endregion

		#region Private Methods - Message Deserialization

		/// <summary>
		///		Reconstructs a CallRequest object from the given message.
		/// </summary>
		/// <param name="message">
		///		The CallRequestMessage to reconstruct the CallRequest from.
		///	</param>
		/// <returns>
		///		A reconstructed CallRequest object.
		/// </returns>
		private CallRequest CallRequestFromMessage(CallRequestMessage message)
		{
			CallParameters parameters = new CallParameters();
			// The parameters carry the raw ParameterBytes from the message. No values are read
			// from them here.
			parameters.InjectSerializedBytes(message.ParameterBytes);

			CallRequest callRequest = new CallRequest()
			{
				SessionId = message.SessionId,
				CallId = message.CallId,
				AttemptNumber = message.AttemptNumber,
				ObjectId = message.ObjectId,
				MethodName = message.MethodName,
				Parameters = parameters
			};

			return callRequest;
		}

		/// <summary>
		///		Reconstructs a CallRequest object from the given message.
		/// </summary>
		/// <param name="message">
		///		The AsyncCallRequestMessage to reconstruct the CallRequest from.
		///	</param>
		/// <returns>
		///		A reconstructed CallRequest object.
		///	</returns>
		private CallRequest CallRequestFromMessage(AsyncCallRequestMessage message)
		{
			CallParameters parameters = new CallParameters();
			parameters.InjectSerializedBytes(message.ParameterBytes);

			// This matches the synchronous overload except that IsAsync is set to true.
			CallRequest callRequest = new CallRequest()
			{
				SessionId = message.SessionId,
				CallId = message.CallId,
				AttemptNumber = message.AttemptNumber,
				ObjectId = message.ObjectId,
				MethodName = message.MethodName,
				Parameters = parameters,
				IsAsync = true
			};

			return callRequest;
		}

		/// <summary>
		///		Reconstructs a StreamOpenRequest object from the given message.
		/// </summary>
		/// <param name="message">
		///		The StreamOpenRequestMessage to reconstruct the StreamOpenRequest from.
		///	</param>
		/// <returns>
		///		A reconstructed StreamOpenRequest object.
		///	</returns>
		private StreamOpenRequest StreamOpenRequestFromMessage(StreamOpenRequestMessage message)
		{
			StreamOpenRequest streamOpenRequest = new StreamOpenRequest()
			{
				SessionId = message.SessionId,
				StreamId = message.StreamId,
				ObjectId = message.ObjectId,
				OutletName = message.OutletName
			};

			return streamOpenRequest;
		}

		/// <summary>
		///		Reconstructs a StreamCloseRequest object from the given message.
		/// </summary>
		/// <param name="message">
		///		The StreamCloseRequestMessage to reconstruct the StreamCloseRequest from.
		///	</param>
		/// <returns>
		///		A reconstructed StreamCloseRequest object.
		///	</returns>
		private StreamCloseRequest StreamCloseRequestFromMessage(StreamCloseRequestMessage message)
		{
			StreamCloseRequest streamCloseRequest = new StreamCloseRequest()
			{
				WideStreamId = new WideStreamId(message.SessionId, message.StreamId)
			};

			return streamCloseRequest;
		}

		/// <summary>
		///		Reconstructs a StreamConfirmation object from the given message.
		/// </summary>
		/// <param name="message">
		///		The StreamConfirmationMessage to reconstruct the StreamConfirmation from.
		///	</param>
		/// <returns>
		///		A reconstructed StreamConfirmation object.
		///	</returns>
		private StreamConfirmation StreamConfirmationFromMessage(StreamConfirmationMessage message)
		{
			StreamConfirmation streamConfirmation = new StreamConfirmation()
			{
				WideStreamId = new WideStreamId(message.SessionId, message.StreamId),
				ReceivedSequenceNumber = message.ReceivedSequenceNumber
			};

			return streamConfirmation;
		}

		#endregion
	}
}
