using BrimeTor.Orc.Interfaces.CSharp;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	/// Represents a server-side stream manager.
	/// </summary>
	internal class ServerStreamManager : StreamManagerBase, IServerStreamManager
	{
		/// <summary>
		/// The time (in seconds) between a stream becoming obsolete and deletion of the stream.
		/// </summary>
		private const int StreamRetentionPeriod = 60;

		/// <summary>
		/// The queue that contains the incoming streams that are being opened and waiting to be assigned for control operations processing.
		/// </summary>
		private readonly ConcurrentQueue<Stream> streamQueue;

		public ServerStreamManager()
			: base()
		{
			// streamDictionary and StopTrackingStream come from StreamManagerBase.
			streamQueue = new ConcurrentQueue<Stream>();
		}

		/// <summary>
		/// Gets the value indicating whether at least one incoming stream is waiting to be opened on the server side.
		/// </summary>
		public bool IsStreamWaitingForControlOperation
		{
			get
			{
				// Only a snapshot; another thread can dequeue right after this returns true.
				return !streamQueue.IsEmpty;
			}
		}

		/// <summary>
		/// Enqueues the provided <see cref="Stream"/> instance for control operations.
		/// </summary>
		/// <param name="stream">Stream instance to be enqueued.</param>
		public void EnqueueStreamForControlOperation(Stream stream)
		{
			// Queued as given, with no check against the tracked streams.
			streamQueue.Enqueue(stream);
		}

		/// <summary>
		/// Dequeues a single <see cref="Stream"/> instance that is waiting to be processed, if there is one.
		/// </summary>
		/// <returns>Stream instance, or null if there is no pending stream.</returns>
		public Stream GetNextStreamForControlOperation()
		{
			Stream result;

			// Returns null on an empty queue instead of throwing.
			if (streamQueue.TryDequeue(out result))
			{
				return result;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Performs a cleanup operation on the dictionary of active streams.
		/// This method removes all streams that have become obsolete,
		/// at least a given amount of time ago.
		/// </summary>
		public void CleanUpStreams()
		{
			// Copy the dictionary to avoid concurrent modifications.
			// We don't care that some elements may be inconsistent because we perform the cleanup only periodically.
			foreach (var stream in streamDictionary.Values)
			{
				// Example: a stream closed 61 s ago is removed; one closed exactly 60 s ago is
				// kept.
				var interval = (DateTime.Now - stream.StateTimestamp).TotalSeconds;
				if (IsStreamObsolete(stream) && interval > StreamRetentionPeriod)
				{
					StopTrackingStream(stream);
				}
			}
		}

		/// <summary>
		/// Stops tracking all streams for a given session identifier.
		/// </summary>
		/// <param name="sessionId">Session identifier for which streams should stop tracking.</param>
		public void StopTrackingStreamsForSession(string sessionId)
		{
			// Values is a snapshot, so StopTrackingStream can remove entries during the loop.
			var sessionTuples = streamDictionary.Values.Where(s => s.SessionId == sessionId);

			foreach (var sessionTuple in sessionTuples)
			{
				StopTrackingStream(sessionTuple);
			}
		}

		/// <summary>
		/// Determines whether the provided stream is processed and is no longer being used by the user code.
		/// </summary>
		/// <param name="stream">Stream for which this method determines the state.</param>
		/// <returns>True if the provided stream is obsolete, false otherwise.</returns>
		private bool IsStreamObsolete(Stream stream)
		{
			// Failing to open counts as finished, just like either kind of close; every other
			// state keeps the stream.
			var result = stream.State == StreamState.OpenedWithError
						 || stream.State == StreamState.ClosedSuccessfully
						 || stream.State == StreamState.ClosedWithError;
			return result;
		}
	}
}
