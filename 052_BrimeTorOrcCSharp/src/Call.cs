using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class capsules information about a single call.
    /// Transitions between the states are explicitly declared and later verified.
    /// </summary>
    /// <remarks>
    /// This class is NOT thread-safe.
    /// </remarks>
    internal class Call
    {
        #region Private fields

        private CallState state;
        private readonly SequenceNumberGenerator requestAttemptNumberGenerator;

        #endregion

        #region Public constructor

        /// <summary>
        /// Initializes a new instance of Call class.
        /// </summary>
        /// <param name="callRequest">A non-null, valid call request that initializes the call.</param>
        public Call(CallRequest callRequest)
        {
            // The request is frozen before validation and before it is stored. Its SessionId and
            // CallId are therefore read after freezing, and Id, SessionId and WideId read it later
            // through Request.
            FreezeAndCheckCallRequest(callRequest);
            Request = callRequest;

            State = CallState.Initialized;
            StateLock = new object();
            // Attempt numbers come from a generator built with 255. This bounds the attempt
            // identifiers one call can hand out.
            requestAttemptNumberGenerator = new SequenceNumberGenerator(255);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets or sets the state of the call with automatic state change timestamping.
        /// </summary>
        public CallState State
        {
            // Each set, including setting the same state again, refreshes StateTimestamp from
            // local time. The timestamp therefore marks the last assignment, not the last real
            // change.
            get { return state; }
            set
            {
                state = value;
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
        /// Gets the call's session id.
        /// </summary>
        public string SessionId
        {
            get { return Request.SessionId; }
        }

        /// <summary>
        /// Gets the call's id.
        /// </summary>
        public int Id
        {
            get { return Request.CallId; }
        }

        /// <summary>
        /// Gets the call's wide id.
        /// </summary>
        public WideCallId WideId
        {
            get { return Request.WideCallId; }
        }

        /// <summary>
        /// Gets the call's request.
        /// </summary>
        public CallRequest Request { get; private set; }

        /// <summary>
        /// Gets or sets the call's response.
        /// </summary>
        public CallResponse Response { get; set; }

        /// <summary>
        /// Gets the call's error.
        /// </summary>
        public ApiError Error { get; private set; }

        /// <summary>
        /// Gets the flag indicating if the call has been processed,
        /// regardless of error.
        /// </summary>
        public bool IsProcessed
        {
            get
            {
                // Both terminal outcomes count as processed. An error still makes IsProcessed
                // true.
                return State == CallState.ProcessedSuccessfully ||
                       State == CallState.ProcessedWithError;
            }
        }

        /// <summary>
        /// Generates next sequence number to be used as an attempt identifier for a particular request.
        /// </summary>
        /// <returns>Generated request attempt number.</returns>
        public int GenerateRequestAttemptNumber()
        {
            return requestAttemptNumberGenerator.GenerateSequenceNumber();
        }

        #endregion

        #region State transition methods

        /// <summary>
        /// Declares that an error has occurred while the call was being processed.
        /// 
        /// BeingProcessed -> ProcessedWithError
        /// </summary>
        /// <remarks>
        /// Required logical state to transition with this method is ignored if the call is already processed with an error.
        /// </remarks>
        /// <param name="callError">A non-null call error object.</param>
        public void ReflectErrorOccurred(ApiError callError)
        {
            // Readers of State outside this lock may see a value that is being changed. The class
            // itself is not thread-safe; only transitions that take StateLock are ordered.
            lock (StateLock)
            {
                // Only BeingProcessed can move to ProcessedWithError. A second error report is
                // ignored and the first Error is kept. Any other state, including
                // ProcessedSuccessfully, throws.
                if (State == CallState.BeingProcessed)
                {
                    Error = callError;
                    State = CallState.ProcessedWithError;
                }
                else if (State == CallState.ProcessedWithError)
                {
                    return;
                }
                else
                {
                    string message =
                        string.Format("Cannot perform ReflectErrorOccurred transition on call {0} in a state of {1}",
                                      this.Id, this.State);
                    throw new StateLogicException(message);
                }
            }
        }

        #endregion

        #region Private helpers

        private void FreezeAndCheckCallRequest(CallRequest callRequest)
        {
            if (callRequest == null)
            {
                throw new ArgumentException("Null reference was provided instead of a call request for call initialization.", "callRequest");
            }
            
            callRequest.Freeze();
            // A null SessionId or a CallId of 0 is rejected. Zero is treated as "no id", so valid
            // call ids must be non-zero.
            if (callRequest.SessionId == null || callRequest.CallId == 0)
            {
                throw new ArgumentException("An invalid call request was provided for call initialization.", "callRequest");
            }
        }
        #endregion
    }
}
