#region Namespace & Imports
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using System;
#endregion

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	///		This partial class groups gear callbacks and utility gear methods of ServerEndpoint.
	/// </summary>
	internal partial class ServerEndpoint
	{
		#region Internal Methods

		/// <summary>
		///		Gear callback method that retrieves and processes the next call request.
		/// </summary>
		/// <param name="context">
		///		Context object not relevant to the gear.
		/// </param>
		private void ProcessNextCall(object context)
		{
			Call call = callManager.GetNextCallForProcessing();
			if (call != null)
				ProcessCallSynchronously(call);
		}

		/// <summary>
		///		Gear callback method that retrieves and processes the next stream control operation.
		/// </summary>
		/// <param name="context">
		///		Context object not relevant to the gear.
		/// </param>
		private void PerformNextStreamControlOperation(object context)
		{
			Stream stream = streamManager.GetNextStreamForControlOperation();
			if (stream != null)
				PerformStreamControlOperationSynchronously(stream);
		}

		/// <summary>
		///		Gear callback method that performs household cleanup tasks.
		/// </summary>
		/// <param name="context">
		///		Context object not relevant to the gear.
		/// </param>
		private void CleanUp(object context)
		{
			CleanUpSessionManagers();
			callManager.CleanUpCalls();
			streamManager.CleanUpStreams();
		}

		/// <summary>
		///		Starts gears.
		/// </summary>
		protected virtual void StartGears()
		{
			// Accept Gear
			acceptGear = new Gear(delegate (object context)
			{
				AcceptNextIncomingConnection(context);
			}, delegate ()
			{
				return State == EndpointState.Running;
			}, stateLock)
			{
				Name = "ServerEndpoint.AcceptGear"
			};
			acceptGear.Start();

			// Call Processing Gears
			for (int i = 0; i < numberOfProcessingThreads; i++)
			{
				int gearNumber = i + 1;
				StartCallProcessingGear(gearNumber);
			}

			// Stream Control Gear
			streamControlGear = new Gear(delegate (object context)
			{
				PerformNextStreamControlOperation(context);
			}, delegate ()
			{
				return State == EndpointState.Running && streamManager.IsStreamWaitingForControlOperation;
			}, stateLock)
			{
				Name = "ServerEndpoint.StreamControlGear"
			};
			streamControlGear.Start();

			// CleanUp Gear
			cleanUpGear = new Gear(delegate (object context)
			{
				CleanUp(context);
			}, delegate ()
			{
				return state == EndpointState.Running;
			}, stateLock)
			{
				Name = "ServerEndpoint.CleanUpGear",
				DelayBetweenTurns = CleanupInterval * 1000
			};
			cleanUpGear.Start();
		}

		/// <summary>
		///		Starts a call processing gear.
		/// </summary>
		/// <param name="number">
		///		Number of the gear being started.
		/// </param>
		private void StartCallProcessingGear(int number)
		{
			Gear gear = new Gear(delegate (object context)
			{
				ProcessNextCall(context);
			}, delegate ()
			{
				return state == EndpointState.Running && callManager.IsCallWaitingForProcessing;
			}, stateLock)
			{
				Name = ProvideCallProcessingGearName(number)
			};

			callProcessingGears.TryAdd(number, gear);
			gear.Start();
		}

		/// <summary>
		///		Stops gears.
		/// </summary>
		protected virtual void StopGears()
		{
			acceptGear.Stop();

			foreach (Gear processingGear in callProcessingGears.Values)
			{
				processingGear.Stop();
			}

			streamControlGear.Stop();
			cleanUpGear.Stop();
		}

		/// <summary>
		///		Processes a call request synchronously, expects that proper state has been already managed.
		/// </summary>
		/// <param name="call">
		///		Call to process.
		/// </param>
		protected void ProcessCallSynchronously(Call call)
		{
			// Transit the call to the processing state
			lock (call.StateLock)
			{
				call.State = CallState.BeingProcessed;
			}

			// Perform the call
			try
			{
				// Pass the call request to applicationAdapter
				try
				{
					OrcLoggingHelper.LogCallNotification(Logger, call.WideId, "PASS", CommunicationSide.Server,
						"Call request passed to application server");

					call.Response = applicationAdapter.PerformCall(call.Request);

					OrcLoggingHelper.LogCallNotification(Logger, call.WideId, "RETN", CommunicationSide.Server,
						"Call response returned from application server");
				}
				catch (ApiException)
				{
					throw;
				}
				catch (Exception ex)
				{
					ApiException newex = new ApplicationServerException("An unexpected error occurred in the application server.", ex);

					OrcLoggingHelper.LogCallError(Logger, call.WideId, CommunicationSide.Server, newex);
					throw newex;
				}

				// Process the results
				if (call.Response == null || call.Response.Result == null || !call.Response.Result.IsSerialized)
				{
					ApiException ex = new ApplicationServerException("Application server did not provide proper response to the call request.");

					OrcLoggingHelper.LogCallError(Logger, call.WideId, CommunicationSide.Server, ex);
					throw ex;
				}

				// Transit the call to the processed state
				lock (call.StateLock)
				{
					call.State = CallState.ProcessedSuccessfully;
				}

				// Send the results back to the client
				SendCallResult(call);
			}
			catch (ApiException ex)
			{
				OrcLoggingHelper.LogCallError(Logger, call.WideId, CommunicationSide.Server, ex);

				// Prepare an "exception" message for the client
				ApiError error = ErrorConverter.ApiExceptionToApiError(ex);
				OptionalFieldSerializer.SerializeOptionalFields(error.OptionalFields);
				call.ReflectErrorOccurred(error);

				// Send the error back to the client
				SendCallError(call);
			}
		}

		/// <summary>
		///		Performs a stream control operation synchronously, expects that 
		///		proper state has been already managed.
		/// </summary>
		/// <param name="stream">
		///		Stream to operate on.
		///	</param>
		protected void PerformStreamControlOperationSynchronously(Stream stream)
		{
			if (stream.State == StreamState.QueuedForOpening)
			{
				// Transit the stream to the opening state
				lock (stream.StateLock)
				{
					stream.State = StreamState.BeingOpened;
				}

				// Perform the open operation
				try
				{
					// Pass the stream control request (open) to applicationAdapter
					try
					{
						if (applicationAdapter is IStreamEngine streamEngine)
						{
							OrcLoggingHelper.LogStreamNotification(Logger,
								stream.WideId, "ONSTA", CommunicationSide.Server,
								"Stream control operation (open) started in server ORC, " +
								"Target=" + stream.OpenRequest.ObjectId + "." + stream.OpenRequest.OutletName);

							stream.OpenResponse = streamEngine.OpenStream(stream.OpenRequest);

							OrcLoggingHelper.LogStreamNotification(Logger,
								stream.WideId, "ONFIN", CommunicationSide.Server,
								"Stream control operation (open) finished in server ORC");
						}
						else
						{
							throw new StreamRoutingException("Application server does not support streaming.");
						}
					}
					catch (ApiException)
					{
						throw;
					}
					catch (Exception ex)
					{
						ApiException newex = new ApplicationServerException("An unexpected error occurred in the application server.", ex);

						OrcLoggingHelper.LogStreamControlError(Logger, stream.WideId, CommunicationSide.Server, newex);
						throw newex;
					}

					// Process the results
					if (stream.OpenResponse == null)
					{
						ApiException ex = new ApplicationServerException("Application server did not provide proper response to the stream control request (open).");

						OrcLoggingHelper.LogStreamControlError(Logger, stream.WideId, CommunicationSide.Server, ex);
						throw ex;
					}

					// Transit the stream to the opened state
					lock (stream.StateLock)
					{
						stream.State = StreamState.OpenedSuccessfully;
					}

					// Send the results back to the client
					SendStreamOpenResponse(stream);
				}
				catch (ApiException ex)
				{
					OrcLoggingHelper.LogStreamControlError(Logger, stream.WideId, CommunicationSide.Server, ex);

					// Prepare an "exception" message for the client
					ApiError error = ErrorConverter.ApiExceptionToApiError(ex);
					OptionalFieldSerializer.SerializeOptionalFields(error.OptionalFields);
					stream.ReflectErrorOccurred(error);

					// Send the error back to the client
					SendStreamError(stream);
				}
			}

			if (stream.State == StreamState.QueuedForClosing)
			{
				// Transit the stream to the closing state
				lock (stream.StateLock)
				{
					stream.State = StreamState.BeingClosed;
				}

				// Perform the close operation
				try
				{
					// Pass the stream control request (close) to applicationAdapter
					try
					{
						if (applicationAdapter is IStreamEngine streamEngine)
						{
							OrcLoggingHelper.LogStreamNotification(Logger,
								stream.WideId, "CLSTA", CommunicationSide.Server,
								"Stream control operation (close) started in server ORC");

							streamEngine.CloseStream(stream.CloseRequest);

							OrcLoggingHelper.LogStreamNotification(Logger,
								stream.WideId, "CLFIN", CommunicationSide.Server,
								"Stream control operation (close) finished in server ORC");
						}
						else
						{
							throw new StreamRoutingException("Application server does not support streaming.");
						}
					}
					catch (ApiException)
					{
						throw;
					}
					catch (Exception ex)
					{
						ApiException newex = new ApplicationServerException("An unexpected error occurred in the application server.", ex);

						OrcLoggingHelper.LogStreamControlError(Logger, stream.WideId, CommunicationSide.Server, newex);
						throw newex;
					}

					// Transit the stream to the closed state
					lock (stream.StateLock)
					{
						stream.State = StreamState.ClosedSuccessfully;
					}

					// Send the results back to the client
					SendStreamCloseResponse(stream);
				}
				catch (ApiException ex)
				{
					OrcLoggingHelper.LogStreamControlError(Logger, stream.WideId, CommunicationSide.Server, ex);

					// Prepare an "exception" message for the client
					ApiError error = ErrorConverter.ApiExceptionToApiError(ex);
					OptionalFieldSerializer.SerializeOptionalFields(error.OptionalFields);
					stream.ReflectErrorOccurred(error);

					// Send the error back to the client
					SendStreamError(stream);
				}
			}
		}

		#endregion
	}
}
