using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class capsules information about a single stream.
    /// Transitions between the states are explicitly declared and later verified.
    /// </summary>
    /// <remarks>
    /// This class is NOT thread-safe.
    /// </remarks>
    internal class Stream
    {
        #region Private fields

        private StreamState state;
        private readonly SequenceNumberGenerator openRequestAttemptNumberGenerator;
        private readonly SequenceNumberGenerator impulseSequenceNumberGenerator;
        private readonly ConcurrentQueue<StreamImpulse> impulseQueue;

        #endregion

        #region Public constructor

        /// <summary>
        /// Initializes a new instance of Stream class.
        /// </summary>
        /// <param name="streamOpenRequest">A non-null, valid stream open request that initializes the stream.</param>
        public Stream(StreamOpenRequest streamOpenRequest)
        {
            // Unlike Call, the open request is not frozen before validation. It can also be
            // replaced later through the public OpenRequest setter, which changes Id, SessionId
            // and WideId.
            CheckStreamOpenRequest(streamOpenRequest);
            OpenRequest = streamOpenRequest;
            State = StreamState.Initialized;
            StateLock = new object();
            // Open attempts are bounded by the generator's 255 argument. Impulse numbers use the
            // generator's default range.
            openRequestAttemptNumberGenerator = new SequenceNumberGenerator(255);
            impulseSequenceNumberGenerator = new SequenceNumberGenerator();
            // Sent impulses stay in this queue, in send order, until a confirmation with an equal
            // or higher sequence number removes them.
            impulseQueue = new ConcurrentQueue<StreamImpulse>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets or sets the state of the stream with automatic state change timestamping.
        /// </summary>
        public StreamState State
        {
            get { return state; }
            set
            {
                state = value;
                // Every assignment refreshes StateTimestamp from local time, even when the state
                // value is the same.
                StateTimestamp = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets the object serving synchronized state changes.
        /// </summary>
        public object StateLock { get; private set; }

        /// <summary>
        /// Gets the last time of the state change.
        /// </summary>
        public DateTime StateTimestamp
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the stream's session id.
        /// </summary>
        public string SessionId
        {
            get { return OpenRequest.SessionId; }
        }

        /// <summary>
        /// Gets the stream's id.
        /// </summary>
        public int Id
        {
            get { return OpenRequest.StreamId; }
        }

        /// <summary>
        /// Gets the stream's wide id.
        /// </summary>
        public WideStreamId WideId
        {
            get { return OpenRequest.WideStreamId; }
        }

        /// <summary>
        /// Gets or sets the stream's open request.
        /// </summary>
        public StreamOpenRequest OpenRequest { get; set; }

        /// <summary>
        /// Gets or sets the stream's open response.
        /// </summary>
        public StreamOpenResponse OpenResponse { get; set; }

        /// <summary>
        /// Gets or sets the stream's close request.
        /// </summary>
        public StreamCloseRequest CloseRequest { get; set; }

        /// <summary>
        /// Gets the stream's error.
        /// </summary>
        public ApiError Error { get; private set; }

        /// <summary>
        /// Gets the last stream impulse sequence number this endpoint has received,
        /// regardless of being confirmed or not.
        /// </summary>
        public int LastReceivedSequenceNumber { get; private set; }

        /// <summary>
        /// Gets the last stream impulse sequence number this endpoint has received and confirmed.
        /// </summary>
        public int LastConfirmedSequenceNumber { get; private set; }

        /// <summary>
        /// Retrieves information whether the confirmation needs to be sent out.
        /// </summary>
        public bool IsConfirmationNecessary
        {
            get
            {
                // This is received minus confirmed. Example: received 12 and confirmed 9 gives 3
                // pending, so a confirmation is due; 9 and 9 gives 0.
                int unconfirmedSequenceNumbers = this.LastReceivedSequenceNumber - this.LastConfirmedSequenceNumber;
                return unconfirmedSequenceNumbers > 0;
            }
        }

        /// <summary>
        /// Generates next sequence number to be used as an attempt identifier for a particular open request.
        /// </summary>
        /// <returns>Generated open request attempt number.</returns>
        public int GenerateOpenRequestAttemptNumber()
        {
            return openRequestAttemptNumberGenerator.GenerateSequenceNumber();
        }

        /// <summary>
        /// Generates next sequence number to be used as an impulse identifier.
        /// </summary>
        /// <returns>Generated impulse sequence number.</returns>
        public int GenerateImpulseSequenceNumber()
        {
            return impulseSequenceNumberGenerator.GenerateSequenceNumber();
        }

        /// <summary>
        /// Stores stream impulse to be recorded, i.e. preventing it from being lost.
        /// </summary>
        public void StoreImpulse(StreamImpulse streamImpulse)
        {
            impulseQueue.Enqueue(streamImpulse);
        }


        /// <summary>
        /// Provides a list of unconfirmed stream impulses. Those should be sent over to the client/server during reconnection
        /// preceding stream resurrection. 
        /// </summary>
        public List<StreamImpulse> ProvideUnconfirmedImpulses()
        {
            // This returns a snapshot copy in queue order. Impulses stored or removed afterwards
            // do not change the returned list.
            return impulseQueue.ToList();    
        }


        /// <summary>
        /// Records received impulse and its sequence number.
        /// </summary>
        public void ReflectImpulseReceived(StreamImpulse streamImpulse)
        {
            // The value is overwritten, not maxed, so an impulse arriving out of order can lower
            // it below the confirmed number.
            LastReceivedSequenceNumber = streamImpulse.SequenceNumber;
        }

        /// <summary>
        /// Records that confirmation has been sent for the stream impulse of a given sequence number. 
        /// </summary>
        public void ReflectConfirmationSent(int sequenceNumber)
        {
            // This takes the value as given, with no Math.Max guard, unlike the
            // received-confirmation path.
            this.LastConfirmedSequenceNumber = sequenceNumber;
        }

        /// <summary>
        /// Rebaselines internals using received confirmation i.e. removes unnecessary stored impulses.
        /// </summary>
        public void ReflectConfirmationReceived(StreamConfirmation streamConfirmation)
        {
            // Math.Max keeps the value from going backwards. A late confirmation for 5 after 8
            // leaves it at 8.
            LastConfirmedSequenceNumber = Math.Max(LastConfirmedSequenceNumber, streamConfirmation.ReceivedSequenceNumber);
            
            // remove unconfirmed impulse entries that have sequence numbers <= what has been just confirmed
            for(;;)
            {
                StreamImpulse streamImpulse;
                // Pruning stops at the first impulse above the confirmed number. This relies on
                // the queue being in ascending sequence order. An impulse stored out of order
                // stops the loop early and stays queued, along with any lower numbers behind it.
                if (impulseQueue.TryPeek(out streamImpulse) == false ||
                    streamImpulse.SequenceNumber > LastConfirmedSequenceNumber)
                {
                    // exit the loop if you encounter empty queue 
                    // or just encounter first stream impulse that has sequence number higher than confirmed
                    break;
                }

                StreamImpulse discardedStreamImpulse;
                // This removes the item just peeked. Example: queue 3,4,5,7 with confirmed 5
                // leaves 7.
                impulseQueue.TryDequeue(out discardedStreamImpulse);
            }
        }

        #endregion

        #region State transition methods

        /// <summary>
        /// Declares that an error has occurred while the stream was being processed.
        /// A situation when ReflectErrorOccurred is invoked instead of ReflectOpenFinished
        /// corresponds to a stream open error. Otherwise, a stream close error is presumed.
        /// 
        /// BeingOpened -> OpenedWithError
        /// BeingClosed -> ClosedWithError
        /// </summary>
        /// <remarks>
        /// Required logical state to transition with this method is ignored if the stream is already processed with an error.
        /// </remarks>
        /// <param name="streamError">A non-null stream error object.</param>
        public void ReflectErrorOccurred(ApiError streamError)
        {
            lock (StateLock)
            {
                // Being-opened errors become open failures, and being-closed errors become close
                // failures. Repeat reports in either error state are ignored and keep the first
                // Error.
                if (State == StreamState.BeingOpened)
                {
                    Error = streamError;
                    State = StreamState.OpenedWithError;
                }
                else if (State == StreamState.BeingClosed)
                {
                    Error = streamError;
                    State = StreamState.ClosedWithError;
                }
                else if (State == StreamState.OpenedWithError)
                {
                    return;
                }
                else if (State == StreamState.ClosedWithError)
                {
                    return;
                }
                else
                {
                    string message =
                        String.Format("Cannot perform ReflectErrorOccurred transition on stream {0} in a state of {1}",
                                      Id, State);
                    // Unlike Call, this exception also carries the current state and the attempted
                    // transition name.
                    throw new StateLogicException(message, State.ToString(), "ReflectErrorOccurred"); 
                }
            }
        }

        #endregion

        #region Private helpers

        private void CheckStreamOpenRequest(StreamOpenRequest streamOpenRequest)
        {
            if (streamOpenRequest == null)
            {
                throw new ArgumentException("Null reference was provided instead of a stream open request for stream initialization.", "streamOpenRequest");
            }
            else if (streamOpenRequest.SessionId == null || streamOpenRequest.StreamId == 0)
            {
                throw new ArgumentException("An invalid stream open request was provided for stream initialization.", "streamOpenRequest");
            }
        }
        #endregion
    }
}
