using BrimeTor.Common.CSharp;
using BrimeTor.FramedTransport.CSharp;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.CSharp.Utilities;
using System.Threading;

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	/// Represents a client-side session manager.
	/// </summary>
	internal class ClientSessionManager : SessionManagerBase
	{
		/// <summary>
		/// The amount of milliseconds between vitality checks by the client.
		/// </summary>
		private const int VitalityCheckInterval = 250;

		/// <summary>
		/// Represents a recovery strategy for a client session manager.
		/// </summary>
		private interface IRecoveryStrategy
		{
			/// <summary>
			/// Determines what action to take next.
			/// </summary>
			/// <param name="nextStepNumber">The ordinal number of the next step of recovery.</param>
			/// <param name="tryAgain">Return value that indicates whether a new step of recovery should be taken.</param>
			/// <param name="delayInMilliseconds">Return value that indicates the amount of delay in milliseconds between the end of this step and the beginning of the next recovery step.</param>
			void DetermineNextStep(int nextStepNumber, out bool tryAgain, out int delayInMilliseconds);
		}

		/// <summary>
		/// Represents a basic recovery strategy for a client session manager.
		/// </summary>
		private class BasicRecoveryStrategy : IRecoveryStrategy
		{
			public void DetermineNextStep(int nextStepNumber, out bool tryAgain, out int delayInMilliseconds)
			{
				// Step 1 is the first attempt. Steps 2–3 wait 500 ms, steps 4–5 wait 2000 ms,
				// steps 6–10 wait 5000 ms, and step 11 or any value outside 2–10 gives up. That is
				// 10 attempts with 2×500 + 2×2000 + 5×5000 = 30000 ms of waiting in total.
				if (nextStepNumber >= 2 && nextStepNumber <= 3)
				{
					tryAgain = true;
					delayInMilliseconds = 500;
				}
				else if (nextStepNumber >= 4 && nextStepNumber <= 5)
				{
					tryAgain = true;
					delayInMilliseconds = 2000;
				}
				else if (nextStepNumber >= 6 && nextStepNumber <= 10)
				{
					tryAgain = true;
					delayInMilliseconds = 5000;
				}
				else
				{
					tryAgain = false;
					delayInMilliseconds = 0;
				}
			}
		}

		/// <summary>
		/// The endpoint set.
		/// </summary>
		private readonly ClientEndpoint clientEndpoint;
		/// <summary>
		/// The server transport endpoint definition.
		/// </summary>
		private TransportEndpointDefinition serverTransportEndpoint;
		/// <summary>
		/// The recovery strategy.
		/// </summary>
		private IRecoveryStrategy recoveryStrategy;
		/// <summary>
		/// Performs session recovery.
		/// </summary>
		private readonly Gear recoveryGear;
		/// <summary>
		/// Performs vitality checks.
		/// </summary>
		private readonly Gear vitalityCheckGear;
		/// <summary>
		/// The ordinal number of the current recovery step.
		/// </summary>
		private int recoveryStepNumber;

		/// <summary>
		/// Creates a new instance of <see cref="ClientSessionManager"/> with specified parameters.
		/// </summary>
		/// <param name="clientEndpoint">Client endpoint set.</param>
		/// <param name="sessionId">Session identifier.</param>
		public ClientSessionManager(ClientEndpoint clientEndpoint, string sessionId)
			: base(clientEndpoint, sessionId)
		{
			this.clientEndpoint = clientEndpoint;
			recoveryStrategy = new BasicRecoveryStrategy();

			// Both gears start here and wait on the base stateLock: recovery runs only while
			// Recovering, the vitality check only while Operative.
			recoveryGear = new Gear(PerformRecovery, () => State == SessionManagerState.Recovering, stateLock) { Name = ProvideGearName("Recovery") };
			recoveryGear.Start();

			// While Operative, a keep-alive is queued roughly every 250 ms plus the time each turn
			// takes.
			vitalityCheckGear = new Gear(PerformVitalityCheck, () => State == SessionManagerState.Operative, stateLock) { Name = ProvideGearName("VitalityCheck"), DelayBetweenTurns = VitalityCheckInterval };
			vitalityCheckGear.Start();
		}

		/// <summary>
		/// Provides a name for a gear.
		/// </summary>
		/// <param name="gearFunction">The function that will the provided gear perform, like "Recovery" or "VitalityCheck".</param>
		/// <returns>The provided name for a gear.</returns>
		private string ProvideGearName(string gearFunction)
		{
			return string.Format("SessionManager[C:{0}].{1}Gear", sessionId, gearFunction);
		}

		/// <summary>
		/// Performs a vitality check by sending a <see cref="KeepAliveMessage"/> message.
		/// </summary>
		/// <param name="context">Input context.</param>
		private void PerformVitalityCheck(object context)
		{
			var keepAliveMessage = new KeepAliveMessage();
			// This only queues the message; a send failure surfaces in the messenger's send gear,
			// not here.
			messenger.SendMessage(keepAliveMessage);
		}

		/// <summary>
		/// Updates state when joining the session remains.
		/// </summary>
		/// <param name="socket">Actual socket.</param>
		protected override void JoinSessionWithoutStateChange(IFrameSocket socket)
		{
			base.JoinSessionWithoutStateChange(socket);
			// Recovery reconnects to the endpoint of the most recently joined socket.
			serverTransportEndpoint = socket.RemoteEndpoint;
		}

		/// <summary>
		/// Performs all steps that are needed in the internal <see cref="Stop"/> method, but is called outside an active monitor.
		/// </summary>
		protected override void StopWithoutStateChangeOutsideMonitor()
		{
			// Must run outside stateLock: Gear.Stop pulses that lock and joins, and the gear needs
			// the lock to leave its loop.
			recoveryGear.Stop();
			vitalityCheckGear.Stop();
		}

		/// <summary>
		/// Performs session recovery.
		/// </summary>
		private void PerformRecovery(object context)
		{
			// Every entry into Recovering starts the strategy again from step 1.
			recoveryStepNumber = 1;
			do
			{
				try
				{
					// Check whether the state has already changed.
					lock (stateLock)
					{
						// A successful handshake or a Stop may already have moved the state, in
						// which case no further attempt is made.
						if (State != SessionManagerState.Recovering)
						{
							return;
						}
					}

					PerformRecoveryAttempt();

					// Recovery attempt has succeeded and it isn't needed to take any other recovery steps.
					break;
				}
				catch (FrameSocketException e)
				{
					// This recovery attempt has failed, but it can be repeated.
					OrcLoggingHelper.LogOrcError(Logging.Loggers[LogDomain.Orc], endpoint.CommunicationSide, subsystemName, "Recovery attempt failed due to communication error on FT level", e);
				}
				catch (SessionJoinException e)
				{
					// The server has rejected this recovery attempt.
					OrcLoggingHelper.LogOrcError(Logging.Loggers[LogDomain.Orc], endpoint.CommunicationSide, subsystemName, "Recovery attempt failed because server rejected it", e);
					// The session is thus aborted.
					ReflectRecoveryFailure();
				}

				// Ask the strategy for instructions for the next recovery step.
				bool tryAgain;
				int delayInMilliseconds;
				// Pre-increment: after the first attempt fails, the strategy is asked about step
				// 2.
				recoveryStrategy.DetermineNextStep(++recoveryStepNumber, out tryAgain, out delayInMilliseconds);

				// Give up if the recovery strategy says so.
				if (!tryAgain)
				{
					// In case when no other recovery step is to be taken, the recovery fails.
					ReflectRecoveryFailure();
					// Gives up after ReflectRecoveryFailure; the gear runs again only if the state
					// becomes Recovering again.
					break;
				}
				else
				{
					// Otherwise wait until the next recovery attempt.
					Thread.Sleep(delayInMilliseconds);
				}
			}
			while (true);
		}

		/// <summary>
		/// Performs one recovery attempt.
		/// </summary>
		/// <exception cref="FrameSocketException">
		/// <para>An error has occurred during the handshake.</para>
		/// </exception>
		/// <exception cref="SessionJoinException">
		/// <para>The server has rejected the connection.</para>
		/// </exception>
		private void PerformRecoveryAttempt()
		{
			// First, we need to establish a new connection to the server.
			var socket = new ClientFrameSocket();
			// A new socket for every attempt; no socket is reused across attempts.
			socket.Connect(serverTransportEndpoint);

			// In the second step, perform a client-side handshake.
			var environment = new ClientHandshakeEnvironment(socket, sessionId);
			var agent = new ClientHandshakeAgent();
			// Failures surface as FrameSocketException (retried) or SessionJoinException, which
			// PerformRecovery catches.
			agent.PerformHandshake(clientEndpoint, environment);
		}
	}
}
