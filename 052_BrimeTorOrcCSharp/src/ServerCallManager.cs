using BrimeTor.Orc.Interfaces.CSharp;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	/// Represents a server-side call manager.
	/// </summary>
	internal class ServerCallManager : IServerCallManager
	{
		/// <summary>
		/// The time (in seconds) between reaching the <see cref="CallState.ResultSent"/> state and deletion of the call.
		/// </summary>
		private const int CallRetentionPeriod = 60;

		/// <summary>
		/// The queue that contains the incoming calls that are waiting to be assigned for execution.
		/// </summary>
		protected readonly ConcurrentQueue<Call> callQueue;

		/// <summary>
		/// A dictionary that holds all in-progress calls (both incoming and outgoing).
		/// </summary>
		private readonly ConcurrentDictionary<WideCallId, Call> callDictionary;


		/// <summary>
		/// The dictionary is keyed by WideCallId; the queue holds calls waiting for a worker.
		/// </summary>
		public ServerCallManager()
		{
			callQueue = new ConcurrentQueue<Call>();
			callDictionary = new ConcurrentDictionary<WideCallId, Call>();
		}

		/// <summary>
		/// Gets the value indicating whether at least one incoming call is waiting for processing.
		/// </summary>
		public bool IsCallWaitingForProcessing
		{
			get
			{
				// Only a snapshot; another thread can dequeue right after this returns true.
				return !callQueue.IsEmpty;
			}
		}

		/// <summary>
		/// Starts tracking of an already created <see cref="Call"/> instance.
		/// </summary>
		/// <param name="call">Call instance to be tracked.</param>
		/// <exception cref="ArgumentException">
		/// If the <see cref="Call"/> instance that is about to be stored in a dictionary has the same <see cref="WideCallId"/> as an already stored instance.
		/// </exception>
		public void StartTrackingCall(Call call)
		{
			// A duplicate WideId throws, and the call already tracked under that ID stays in
			// place.
			if (!callDictionary.TryAdd(call.WideId, call))
			{
				// This problem must be caught for debugging purposes.
				throw new ArgumentException(string.Format("Cannot start tracking call {0} because a call with the same ID is already being tracked.", call.Id));
			}
		}

		/// <summary>
		/// Stops tracking of a call that has been tracked before.
		/// </summary>
		/// <param name="call">Call to stop tracking.</param>
		public void StopTrackingCall(Call call)
		{
			Call removedCall;
			// Removing a call that is no longer tracked is a no-op, so double removal is harmless.
			callDictionary.TryRemove(call.WideId, out removedCall);

			// We don't care whether the call element for the given ID has actually been removed.
		}

		/// <summary>
		/// Enqueues the provided tracked <see cref="Call"/> instance for processing.
		/// </summary>
		/// <param name="call">Call instance to be enqueued.</param>
		public void EnqueueCallForProcessing(Call call)
		{
			// Not checked against the dictionary; a call can be queued whether or not it is
			// tracked.
			callQueue.Enqueue(call);
		}

		/// <summary>
		/// Dequeues a single <see cref="Call"/> instance that is waiting to be processed, if there is one.
		/// </summary>
		/// <returns>Call instance, or null if there is no pending call.</returns>
		public Call GetNextCallForProcessing()
		{
			Call result;

			// Returns null on an empty queue instead of throwing.
			if (callQueue.TryDequeue(out result))
			{
				return result;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Finds a call with the given call wide identifier.
		/// </summary>
		/// <param name="wideCallId">Wide identifier of a call to be looked up.</param>
		/// <returns>Found <see cref="Call"/> instance, if there is one; or <c>null</c> otherwise.</returns>
		public Call LookupCall(WideCallId wideCallId)
		{
			Call result;
			if (callDictionary.TryGetValue(wideCallId, out result))
			{
				return result;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Handles the notification that a call with a specified identifier has finished with processing on the counterside.
		/// </summary>
		/// <param name="wideCallId">Identifier of the call that has ended.</param>
		public void HandleCallFinishNotification(WideCallId wideCallId)
		{
			var call = LookupCall(wideCallId);
			if (call != null)
			{
				// Unprocessed calls stay tracked; once processed, CleanUpCalls removes them later.
				if (call.IsProcessed)
				{
					StopTrackingCall(call);
				}
			}
		}

		/// <summary>
		/// Performs a cleanup operation on the dictionary of active calls.
		/// This method removes all calls that have been <see cref="CallState.ResultSent">processed and sent</see>,
		/// at least a given amount of time ago.
		/// </summary>
		public void CleanUpCalls()
		{
			// Copy the dictionary to avoid concurrent modifications.
			// We don't care that some elements may be inconsistent because we perform the cleanup only periodically.
			foreach (var call in callDictionary.Values)
			{
				// Local clock on both sides of the subtraction. Example: processed 61 s ago is
				// removed; exactly 60 s is kept because the comparison is strict.
				var interval = (DateTime.Now - call.StateTimestamp).TotalSeconds;
				if (call.IsProcessed && interval > CallRetentionPeriod)
				{
					StopTrackingCall(call);
				}
			}
		}

		/// <summary>
		/// Stops tracking all calls for a given session identifier.
		/// </summary>
		/// <param name="sessionId">Session identifier for which calls should stop tracking.</param>
		public void StopTrackingCallsForSession(string sessionId)
		{
			// ConcurrentDictionary.Values returns a snapshot, so removing entries while iterating
			// is allowed. The filter uses ordinal string equality.
			var sessionTuples = callDictionary.Values.Where(c => c.SessionId == sessionId);

			foreach (var sessionTuple in sessionTuples)
			{
				StopTrackingCall(sessionTuple);
			}
		}
	}
}
