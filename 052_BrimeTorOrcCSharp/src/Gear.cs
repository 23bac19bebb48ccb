using BrimeTor.Common.CSharp;
using System;
using System.Threading;

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	/// Represents an abstraction over a thread loop.
	/// </summary>
	internal class Gear
	{
		/// <summary>
		/// Must be set before Start, because Start derives the thread name from it; it also appears
		/// in the error logged when a turn throws.
		/// </summary>
		private string name;
		/// <summary>
		/// Work function passed to the constructor that performs the actual work in one turn of the thread loop.
		/// </summary>
		private readonly Action<object> work;
		/// <summary>
		/// A function passed to the constructor that determines whether a gear can proceed with its work.
		/// </summary>
		private readonly Func<bool> canProceed;
		/// <summary>
		/// A lock that synchronizes changes to state that is external to the gear
		/// and that can influence result of the <see cref="canProceed"/> function.
		/// </summary>
		private readonly object externalStateLock;
		/// <summary>
		/// A function passed to the constructor that provides the context for one turn of the thread loop.
		/// </summary>
		private readonly Func<object> getContext;
		/// <summary>
		/// Null means turns follow each other without a pause. It is frozen at Start because Loop
		/// reads it without taking the lock.
		/// </summary>
		private int? delayBetweenTurns;
        /// <summary>
        /// This is <c>null</c> if the gear hadn't been started before, and it is non-<c>null</c> otherwise.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Gets or sets a value that is <c>true</c> of the gear is currently stopping, and which is <c>false</c> otherwise.
        /// </summary>
        private bool stopRequested;
		/// <summary>
		/// This is the context in which one turn of the thread loop is performed.
		/// </summary>
		/// <remarks>
		/// This is <c>null</c> until the first call of the <see cref="work"/> function.
		/// </remarks>
		private object context;

		/// <summary>
		/// canProceed is always evaluated under externalStateLock, so any state it reads has to be
		/// changed under that same lock and followed by a PulseAll on it, or the loop can sleep
		/// past the change. If getContext is null, work receives null on every turn.
		/// </summary>
		public Gear(Action<object> work, Func<bool> canProceed, object externalStateLock, Func<object> getContext = null)
		{
			this.work = work;
			this.canProceed = canProceed;
			this.externalStateLock = externalStateLock;
			this.getContext = getContext;
		}

		/// <summary>
		/// Gets the name of the gear.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				if (thread != null)
				{
					throw new InvalidOperationException("Cannot change name of a gear that has already been started before.");
				}
				else
				{
					name = value;
				}
			}
		}

		/// <summary>
		/// Gets the delay to be added between turns of the gear.
		/// </summary>
		public int? DelayBetweenTurns
		{
			get
			{
				return delayBetweenTurns;
			}
			set
			{
				if (thread != null)
				{
					throw new InvalidOperationException("Cannot change delay between turns of a gear that has already been started before.");
				}
				else
				{
					delayBetweenTurns = value;
				}
			}
		}

		/// <summary>
		/// Starts the work loop of this gear.
		/// </summary>
		public void Start()
		{
			var threadName = DetermineThreadName();
			// A background thread does not keep the process alive. Stop dereferences this field,
			// so Stop is only valid after Start.
			thread = new Thread(Loop) { IsBackground = true, Name = threadName };
			thread.Start();
		}

        /// <summary>
        /// Requests the gear to stop.
        /// </summary>
        public void Stop()
        {
            // Set before pulsing so a waiter that wakes and re-evaluates its condition sees the
            // request.
            stopRequested = true;

			// Give the work loop a chance to notice the change of state.
			lock (externalStateLock)
			{
				// Monitor.PulseAll must be called while holding the lock, otherwise it throws
				// SynchronizationLockException.
				Monitor.PulseAll(externalStateLock);
			}

			// Interrupt the work loop in case it is waiting on a condition
			// or performing a slow operation.
			thread.Interrupt();

			// Wait until the work loop actually terminates.
			thread.Join(500);
        }

		/// <summary>
		/// Determines the appropriate thread name based on name of the gear.
		/// </summary>
		/// <returns>Resulting thread name.</returns>
		private string DetermineThreadName()
		{
			// Examples: "Messenger[A].SendGear" becomes "Messenger[A].SendThread", and "Worker"
			// becomes "WorkerThread".
			if (string.IsNullOrEmpty(Name))
			{
				// This also implies the thread alone doesn't have a name.
				return null;
			}
			else if (Name.Contains("Gear"))
			{
				// Replacing "Gear" with "Thread" works for all gears described in the UML design.
				return Name.Replace("Gear", "Thread");
			}
			else
			{
				// If we cannot smartly derive the thread name, simply add "Thread" to the end.
				return Name + "Thread";
			}
		}

		/// <summary>
		/// Provides the thread loop.
		/// </summary>
		private void Loop()
		{
			try
			{
				do
				{
					lock (externalStateLock)
					{
						// Wait until it is possible to perform one turn of the loop, or a stop is requested.
						while (!(stopRequested || canProceed()))
						{
							// Wait releases the lock while blocked and takes it back before
							// returning. The condition is re-checked because a pulse does not
							// guarantee that it now holds.
							Monitor.Wait(externalStateLock);
						}

						// Review reason for leaving the previous loop.
						if (stopRequested)
						{
							return;
						}

						// Prepare context (if needed) for the current turn of the loop.
						if (getContext != null)
						{
							// Captured under the lock, so a turn works on one consistent snapshot
							// even if the external state changes while work runs unlocked.
							context = getContext();
						}
					}

					// Another chance to quit the loop (without performing the work).
					if (stopRequested)
					{
						return;
					}

					// Perform the actual work of the current turn.
					work(context);

					// Another chance to quit the loop (after the work is performed).
					if (stopRequested)
					{
						return;
					}

					// Add an artificial delay, if needed.
					if (delayBetweenTurns != null)
					{
						// Runs outside the lock. An Interrupt from Stop ends the sleep with
						// ThreadInterruptedException, which exits the loop.
						Thread.Sleep((int)delayBetweenTurns);
					}
				}
				while (!stopRequested);
			}
			catch (ThreadInterruptedException)
			{
				// Somebody interrupted the thread, so exit silently.
			}
			catch (Exception e)
			{
				// Report the error and exit.
				var reason = "An unexpected error occurred in a gear" +
					(string.IsNullOrEmpty(Name) ? "" : "\nGear name: " + Name);
				// Any other exception ends this gear's loop for good; nothing restarts it.
				Logging.Loggers[LogDomain.Orc].LogError(reason, e);
			}
		}
	}
}
