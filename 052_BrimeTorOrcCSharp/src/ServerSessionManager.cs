using System;
using System.Timers;
using BrimeTor.FramedTransport.CSharp;
using BrimeTor.Orc.CSharp.Utilities;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
	/// Represents a server-side session manager.
	/// </summary>
	internal class ServerSessionManager : SessionManagerBase
	{
		/// <summary>
		/// Represents an interval until which a server should wait for a recovery before declaring it failed, in milliseconds.
		/// </summary>
		private const int RecoveryTimeout = 30000;

		/// <summary>
		/// Represents a timer that supports deferring of elapse.
		/// </summary>
		private class DeferringTimer
		{
			/// <summary>
			/// Occurs when the timer elapses.
			/// </summary>
			public event EventHandler Elapsed;

			/// <summary>
			/// The actual interval until the timer elapses.
			/// </summary>
			private readonly int fullInterval;

			/// <summary>
			/// Synchronizes access to <see cref="internalTimer"/>.
			/// </summary>
			private readonly object stateLock;

            /// <summary>
            /// The internal timer.
            /// </summary>
            private readonly Timer internalTimer;

            public DeferringTimer(int fullInterval)
			{
				this.fullInterval = fullInterval;
				stateLock = new object();
				// AutoReset false means one Elapsed per Restart; Enabled false means nothing fires
				// before the first Restart.
				internalTimer = new Timer { Enabled = false, AutoReset = false};
				// System.Timers.Timer raises Elapsed on a thread-pool thread, so handlers run on a
				// thread other than the one that called Restart.
				internalTimer.Elapsed += (s, a) => { Elapsed?.Invoke(this, EventArgs.Empty); };
			}

			/// <summary>
			/// Restarts the timer by enabling it anew.
			/// </summary>
			public void Restart()
			{
				lock (stateLock)
				{
					// Setting Interval on a System.Timers.Timer restarts the countdown, so every
					// Restart pushes the deadline a full interval ahead.
					internalTimer.Interval = fullInterval;
					internalTimer.Start();
				}
			}

			/// <summary>
			/// Stops the timer by disabling it.
			/// </summary>
			public void Stop()
			{
				lock (stateLock)
				{
					internalTimer.Stop();
				}
			}
		}

		/// <summary>
		/// The endpoint set.
		/// </summary>
		private readonly ServerEndpoint serverEndpoint;
        /// <summary>
        /// A <see cref="DeferringTimer"/> that is used to determine whether a recovery has failed.
        /// </summary>
        private readonly DeferringTimer recoveryTimer;

		/// <summary>
		/// Creates a new instance of <see cref="ServerSessionManager"/> with specified parameters.
		/// </summary>
		/// <param name="serverEndpoint">Server endpoint set.</param>
		/// <param name="sessionId">Session identifier.</param>
		public ServerSessionManager(ServerEndpoint serverEndpoint, string sessionId)
			: base(serverEndpoint, sessionId)
		{
			this.serverEndpoint = serverEndpoint;
			
			// 30000 ms, so a session that has not rejoined within 30 s of the last connection
			// failure counts as failed.
			recoveryTimer = new DeferringTimer(RecoveryTimeout);
			recoveryTimer.Elapsed += RecoveryTimer_Elapsed;
		}

		/// <summary>
		/// Reacts to recovery timout elapse.
		/// </summary>
		private void RecoveryTimer_Elapsed(object sender, EventArgs e)
		{
			// Runs on a timer thread, not on the thread that reported the failure.
			ReflectRecoveryFailure();
		}

        /// <summary>
        /// Updates state when joining the session remains.
        /// </summary>
        /// <param name="socket">Actual socket.</param>
        protected override void JoinSessionWithoutStateChange(IFrameSocket socket)
		{
			base.JoinSessionWithoutStateChange(socket);
            OrcLoggingHelper.LogOrcEvent(Logging.Loggers[LogDomain.Orc], "SSN", "[" + sessionId + "]", "JOIN",
                endpoint.CommunicationSide, subsystemName, "Session joined upon incoming connection from " + socket.RemoteEndpoint);
            // A successful join within the window cancels the pending recovery failure.
            recoveryTimer.Stop();
		}

        /// <summary>
        /// Updates state when handling of connection failure remains.
        /// </summary>
        protected override void HandleConnectionFailureWithoutStateChange()
        {
            base.HandleConnectionFailureWithoutStateChange();
            // Each connection failure opens a fresh 30 s window, replacing any countdown already
            // running.
            recoveryTimer.Restart();
        }
    }
}
