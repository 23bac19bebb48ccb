/*
 * Runs one session's lifecycle as a lock-guarded state machine whose current state is a nested
 * logic object: Idle, Operative, Recovering or Stopped. Each public entry point and each messenger
 * callback follows the same pattern. It takes stateLock, calls one transition on
 * currentStateLogic, pulses the monitor and captures the event arguments while still inside the
 * lock. It then fires StateChanged after the lock is released. A transition that a state does not
 * override logs an error and throws StateLogicException from the base class. Some states instead
 * override a transition with a body that only checks the lock, so late failure reports are
 * absorbed. Incoming call and stream traffic goes to the endpoint, while peer SessionError and
 * SessionEnd messages stop the session on a background task.
 */
using System;
using System.Collections.Concurrent;

using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;

using BrimeTor.FramedTransport.CSharp;

using BrimeTor.Orc.CSharp.Utilities;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;

using BrimeTor.Orc.Interfaces.CSharp;


using System.Threading.Tasks;

using System.Linq;

using System.Threading;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>Contains basic functionality of a session manager. It serves as a ground for future extension.</summary>
    internal abstract class SessionManagerBase : ISessionManager, IMessageDispatcher, IMessageHandler
    {
        /// <summary>Contains core state logic elements.</summary>
        protected abstract class SessionManagerStateLogic
        {
            /// <summary>Logic's state.</summary>
            protected SessionManagerState state;
            /// <summary>Reference to the managed session manager.</summary>
            protected SessionManagerBase sessionManager;

            /// <summary>Basic constructor that just passes required arguments.</summary>
            /// <param name="state">The state.</param>
            /// <param name="sessionManager">The session manager.</param>
            protected SessionManagerStateLogic(SessionManagerState state,
                                               SessionManagerBase sessionManager)
            {
                this.state = state;
                this.sessionManager = sessionManager;
            }

            /// <value>The state.</value>
            public SessionManagerState State {
                get {
                    return state;
                }
            }

            /// <summary>Simulates JoinSession transition.</summary>
            /// <param name="socket">The socket.</param>
            public virtual void JoinSession(IFrameSocket socket)
            {
                // The base JoinSession is reached only by a state that does not override it; of
                // the four states, only Stopped does not. FinishSessionJoin rejects Stopped before
                // calling this, so this path is reached only through other callers.
                String message = StateLogicHelper.ProvideTransitionErrorMessage(state.ToString(), "JoinSession");
                OrcLoggingHelper.LogOrcError(Logging.Loggers[LogDomain.Orc],
                                             sessionManager.endpoint.CommunicationSide,
                                             sessionManager.subsystemName,
                                             message);
                throw new StateLogicException(message, state.ToString(), "JoinSession");
            }

            /// <summary>Simulates HandleConnectionFailure transition.</summary>
            public virtual void HandleConnectionFailure()
            {
                // Idle and Recovering do not override this, so a connection failure reported in
                // either state ends here and throws. Operative moves to Recovering and Stopped
                // ignores the report.
                String message = StateLogicHelper.ProvideTransitionErrorMessage(state.ToString(),
                                                                                "HandleConnectionFailure");
                OrcLoggingHelper.LogOrcError(Logging.Loggers[LogDomain.Orc],
                                             sessionManager.endpoint.CommunicationSide,
                                             sessionManager.subsystemName,
                                             message);
                throw new StateLogicException(message, state.ToString(), "HandleConnectionFailure");
            }

            /// <summary>Simulates HandleRecoveryFailure transition.</summary>
            public virtual void HandleRecoveryFailure()
            {
                // Only Idle falls through to this default. Operative and Stopped ignore the
                // report, and Recovering moves to Stopped.
                String message = StateLogicHelper.ProvideTransitionErrorMessage(state.ToString(), "HandleRecoveryFailure");
                OrcLoggingHelper.LogOrcError(Logging.Loggers[LogDomain.Orc],
                                             sessionManager.endpoint.CommunicationSide,
                                             sessionManager.subsystemName,
                                             message);
                throw new StateLogicException(message, state.ToString(), "HandleRecoveryFailure");
            }

            /// <summary>Simulates Stop transition.</summary>
            public virtual void Stop(SessionManagerShutdownReason reason)
            {
                // The lock check runs before any side effect, so a call without stateLock throws
                // InvalidOperationException and leaves the messenger and socket untouched.
                CheckStateLock();
                // Teardown runs before the state is swapped. If StopWithoutStateChange throws,
                // currentStateLogic and LastShutdownReason keep their old values.
                sessionManager.StopWithoutStateChange(reason);
                sessionManager.LastShutdownReason = reason;

                // The old state is read before the swap so the log records the state being left.
                SessionManagerState oldState = sessionManager.currentStateLogic.State;
                // Stopped does not override Stop, so calling Stop again from Stopped repeats the
                // teardown and installs a fresh StoppedStateLogic. For example, EndSession after a
                // peer SessionEnd does this.
                sessionManager.currentStateLogic = new StoppedStateLogic(sessionManager);

                OrcLoggingHelper.LogOrcStateChange(Logging.Loggers[LogDomain.Orc],
                                                   sessionManager.endpoint.CommunicationSide,
                                                   sessionManager.subsystemName,
                                                   oldState.ToString(),
                                                   "Stop",
                                                   "Stopped");
            }

            /// <summary>Checks whether current thread owns state lock (monitor).</summary>
            protected void CheckStateLock()
            {
                // Every caller in this class enters the transition through lock (stateLock). The
                // check turns a transition made without holding the monitor into a logged
                // InvalidOperationException.
                if (!StateLogicHelper.IsMonitorEntered(sessionManager.stateLock)) {
                    OrcLoggingHelper.LogOrcError(Logging.Loggers[LogDomain.Orc],
                                                 sessionManager.endpoint.CommunicationSide,
                                                 sessionManager.subsystemName,
                                                 "An attempt was made to perform a transition without state lock.");
                    throw new InvalidOperationException("An attempt was made to perform a transition without state lock.");
                }
            }
        }

        /// <summary>Represents Idle state logic implementation.</summary>
        protected class IdleStateLogic : SessionManagerStateLogic
        {
            /// <summary>Basic constructor of the state.</summary>
            /// <param name="sessionManager">The session manager.</param>
            public IdleStateLogic(SessionManagerBase sessionManager)
                :
                    base(SessionManagerState.Idle, sessionManager)
            {}

            /// <summary>Implementation of JoinSession transition. Moves to the operative state.</summary>
            /// <param name="socket">The socket.</param>
            public override void JoinSession(IFrameSocket socket)
            {
                CheckStateLock();

                // The socket is attached before the state is swapped. If attaching throws, the
                // manager stays Idle and no state change is logged.
                sessionManager.JoinSessionWithoutStateChange(socket);

                // A StateLogic object is never reused: each transition creates a new one and
                // assigns it to the manager.
                sessionManager.currentStateLogic = new OperativeStateLogic(sessionManager);
                OrcLoggingHelper.LogOrcStateChange(Logging.Loggers[LogDomain.Orc],
                                                   sessionManager.endpoint.CommunicationSide,
                                                   sessionManager.subsystemName,
                                                   "Idle",
                                                   "JoinSession",
                                                   "Operative");
            }
        }

        /// <summary>Represents Operative state logic implementation.</summary>
        protected class OperativeStateLogic : SessionManagerStateLogic
        {
            /// <summary>Basic constructor of the state.</summary>
            /// <param name="sessionManager">The session manager.</param>
            public OperativeStateLogic(SessionManagerBase sessionManager)
                :
                    base(SessionManagerState.Operative, sessionManager)
            {}

            /// <summary>Implementation of HandleConnectionFailure transition. Moves to the Recovering state.</summary>
            public override void HandleConnectionFailure()
            {
                CheckStateLock();

                // This clears latestValidConnectionId, so later Interrupted reports for the dead
                // connection no longer pass the validity check in ReflectMessengerStateChange.
                sessionManager.HandleConnectionFailureWithoutStateChange();

                sessionManager.currentStateLogic = new RecoveringStateLogic(sessionManager);
                OrcLoggingHelper.LogOrcStateChange(Logging.Loggers[LogDomain.Orc],
                                                   sessionManager.endpoint.CommunicationSide,
                                                   sessionManager.subsystemName,
                                                   "Operative",
                                                   "HandleConnectionFailure",
                                                   "Recovering");
            }

            /// <summary>Simulates HandleRecoveryFailure transition.</summary>
            public override void HandleRecoveryFailure()
            {
                // Apart from the lock check this does nothing. A ReflectRecoveryFailure task that
                // runs after the manager is back in Operative therefore changes nothing.
                CheckStateLock();
            }

            /// <summary>Simulates JoinSession transition.</summary>
            /// <param name="socket">The socket.</param>
            public override void JoinSession(IFrameSocket socket)
            {
                // Joining while Operative neither attaches the socket nor changes
                // latestValidConnectionId. FinishSessionJoin still fires StateChanged, reporting
                // Operative.
                CheckStateLock();
            }
        }

        /// <summary>Represents Recovering state logic implementation.</summary>
        protected class RecoveringStateLogic : SessionManagerStateLogic
        {
            /// <summary>Basic constructor of the state.</summary>
            /// <param name="sessionManager">The session manager.</param>
            public RecoveringStateLogic(SessionManagerBase sessionManager)
                :
                    base(SessionManagerState.Recovering, sessionManager)
            {}

            /// <summary>Implementation of HandleRecoveryFailure transition. Moves to the Stopped state.</summary>
            public override void HandleRecoveryFailure()
            {
                CheckStateLock();

                // Unlike Stop, this path only stops the messenger. It does not unregister
                // messenger events, detach or disconnect a socket, or send a shutdown message.
                sessionManager.messenger.Stop();
                // The reason is recorded here, unlike Stop where StopWithoutStateChange runs
                // before the reason is assigned.
                sessionManager.LastShutdownReason = SessionManagerShutdownReason.RecoveryFailure;

                sessionManager.currentStateLogic = new StoppedStateLogic(sessionManager);
                OrcLoggingHelper.LogOrcStateChange(Logging.Loggers[LogDomain.Orc],
                                                   sessionManager.endpoint.CommunicationSide,
                                                   sessionManager.subsystemName,
                                                   "Recovering",
                                                   "HandleRecoveryFailure",
                                                   "Stopped");
            }

            /// <summary>Implementation of JoinSession transition. Moves back to the operative state.</summary>
            /// <param name="socket">The socket.</param>
            public override void JoinSession(IFrameSocket socket)
            {
                CheckStateLock();

                // Rejoining re-attaches the new socket and records its connection ID again, so
                // Interrupted reports for that connection count once more.
                sessionManager.JoinSessionWithoutStateChange(socket);

                sessionManager.currentStateLogic = new OperativeStateLogic(sessionManager);
                OrcLoggingHelper.LogOrcStateChange(Logging.Loggers[LogDomain.Orc],
                                                   sessionManager.endpoint.CommunicationSide,
                                                   sessionManager.subsystemName,
                                                   "Recovering",
                                                   "JoinSession",
                                                   "Operative");
            }
        }

        /// <summary>Represents Stopped state logic implementation.</summary>
        protected class StoppedStateLogic : SessionManagerStateLogic
        {
            /// <summary>Basic constructor of the state.</summary>
            /// <param name="sessionManager">The session manager.</param>
            public StoppedStateLogic(SessionManagerBase sessionManager)
                :
                    base(SessionManagerState.Stopped, sessionManager)
            {}

            /// <summary>Simulates HandleConnectionFailure transition.</summary>
            public override void HandleConnectionFailure()
            {
                // Stopped absorbs a connection failure report so a late messenger event after
                // shutdown does not throw.
                CheckStateLock();
            }

            /// <summary>Simulates HandleRecoveryFailure transition.</summary>
            public override void HandleRecoveryFailure()
            {
                // A late recovery failure report is likewise absorbed once the manager is already
                // Stopped.
                CheckStateLock();
            }
        }

        /// <summary>
        ///     Used for synchronization of the managers main field, <see cref="currentStateLogic"/>, which is
        ///     also its representative state-related field.
        /// </summary>
        protected readonly Object stateLock;

        /// <summary>Holds the current state's logic.</summary>
        protected SessionManagerStateLogic currentStateLogic;

        /// <summary>Holds session ID.</summary>
        protected readonly String sessionId;


        /// <summary>Holds subsystem name.</summary>
        protected readonly String subsystemName;
        /// <summary>Holds the reference to endpoint that hosts session manager.</summary>
        protected readonly EndpointBase endpoint;
        /// <summary>Holds reference to message communication unit.</summary>
        protected readonly Messenger messenger;

        /// <summary>Holds number of the connection from which messages are being received.</summary>
        protected int? latestValidConnectionId;


        ///<summary>Constructs base session manager instance.</summary>
        ///<param name="endpoint">Endpoint that hosts session manager.</param>
        ///<param name="sessionId">Session ID to use.</param>
        protected SessionManagerBase(EndpointBase endpoint, String sessionId)
        {
            this.endpoint = endpoint;
            this.sessionId = sessionId;

            // The server side gives "S" and any other side gives "C". For example, a server with
            // session "abc" gets "SessionManager[S:abc]".
            this.subsystemName = "SessionManager[" + (endpoint.CommunicationSide == CommunicationSide.Server ? "S" : "C") + ":" + sessionId + "]";

                this.stateLock = new object();

            // Every manager starts in Idle with LastShutdownReason None, so the first
            // FinishSessionJoin moves it to Operative.
            this.currentStateLogic = new IdleStateLogic(this);

            LastShutdownReason = SessionManagerShutdownReason.None;

            // GenerateMessengerId reads SessionId, so sessionId must be assigned first. Unlike
            // subsystemName, an unknown side gives "?" here.
            String messengerId = GenerateMessengerId();
            // This manager is passed to the messenger as its third argument. The messenger's
            // events are not subscribed until PrepareForNewSessionJoin.
            this.messenger = new Messenger(messengerId, endpoint.CommunicationSide, this);
        }

        /// <value>Holds session identifier.</value>
        public String SessionId {
            get {
                return sessionId;
            }
        }

        /// <value>The current state property of the session manager.</value>
        public SessionManagerState State {
            get {
                // The property reads currentStateLogic without taking stateLock, so it returns
                // whichever logic object was assigned most recently.
                return currentStateLogic.State;
            }
        }

        /// <value>Indicates the reason for the last shutdown.</value>
        public SessionManagerShutdownReason LastShutdownReason { get; private set; }

        /// <value>State change event. Is invoked whenever state changes.</value>
        public event EventHandler<SessionManagerStateChangeEventArgs> StateChanged;

        /// <summary>Prepares the session manager to join a new session with specified ID.</summary>
        /// <param name="newSessionId">New session ID.</param>
        public void PrepareForNewSessionJoin(String newSessionId)
        {
            // Subscription happens here rather than in the constructor, so messenger state changes
            // and processing failures are reflected only after this call. Each call adds another
            // subscription to both events.
            RegisterMessengerEvents();

            // Events are registered before Start so that no early messenger event is missed.
            messenger.Start();
        }

        /// <summary>Prepares session manager for joining a recovered session.</summary>
        public void PrepareForRecoveredSessionJoin()
        {
            lock (stateLock) {
                // The only effect is this check: a Stopped manager throws SessionJoinException,
                // and any other state is left unchanged.
                if (this.State == SessionManagerState.Stopped) {
                    throw new SessionJoinException("Session manager cannot join session because it is stopped.");
                }
            }
        }

        /// <summary>Completes a session join operation using specified frame socket.</summary>
        /// <param name="socket">Socket to use during the session phase.</param>
        public void FinishSessionJoin(IFrameSocket socket)
        {
            SessionManagerStateChangeEventArgs eventArgs;

            lock (stateLock) {
                // The check shares the lock with the transition, so a concurrent stop cannot slip
                // in between. It also reports a Stopped manager as SessionJoinException instead of
                // the base StateLogicException.
                if (State == SessionManagerState.Stopped) {
                    throw new SessionJoinException("Session manager cannot join session because it is stopped.");
                }
                currentStateLogic.JoinSession(socket);
                // PulseAll wakes any thread waiting on the stateLock monitor so it can re-read
                // State after the transition.
                Monitor.PulseAll(stateLock);
                // The event arguments are captured inside the lock so they report the state this
                // transition produced. They are fired after release so handlers run without
                // holding stateLock.
                eventArgs = new SessionManagerStateChangeEventArgs(SessionId, State);
            }

            FireStateChanged(eventArgs);
        }

        /// <summary>Ends this session.</summary>
        public void EndSession()
        {
            SessionManagerStateChangeEventArgs eventArgs;

            lock (stateLock) {
                // Stop is inherited by every state, so EndSession works from any state, including
                // an already Stopped one. In that case the teardown runs again.
                this.currentStateLogic.Stop(SessionManagerShutdownReason.EndpointRequest);
                Monitor.PulseAll(stateLock);

                eventArgs = new SessionManagerStateChangeEventArgs(SessionId,
                                                                 State);
            }

            // This hook runs after the lock is released. It is empty here, and subclasses override
            // it for teardown that must not run under stateLock.
            StopWithoutStateChangeOutsideMonitor();

            FireStateChanged(eventArgs);
        }










        #region Message handling

        #region IMessageHandler interface implementation

        ///<summary>Handles messages that were received by message receiving thread.</summary>
        ///<param name="message">The message parameter provides message that was received by the queue thread.</param>
        public virtual bool HandleReceivedMessage(Message message)
        {
            // First, check to see if we got call message (application-related traffic):
            if (message is CallMessageBase || message is StreamMessageBase) {
                // Application traffic is forwarded unchanged, and the endpoint's return value is
                // reported as this handler's result.
                return this.endpoint.HandleReceivedMessage(message);
            }

            // Else, check if we got SessionError or SessionEnd control messages (session manager-related traffic)
            if (message is SessionErrorMessage || message is SessionEndMessage) {
                // Both session control messages are reported as handled (true); the actual stop
                // happens on a background task.
                return HandleSessionManagementMessage(message);
            }

            // Any other message type is reported as not handled.
            return false;
        }
        #endregion

        #region IMessageDispatcher interface implementation
        ///<summary>Sends the message through the messenger.</summary>
        ///<param name="message">Message that has to be sent.</param>
        public void SendMessage(Message message)
        {
            // Sending goes straight to the messenger without consulting or changing the session
            // state.
            this.messenger.SendMessage(message);
        }
        #endregion
        #endregion

        /// <summary>Drops all connections.</summary>
        public void DropConnections()
        {
            // Dropping connections changes no state here. When DetachSocket returns null there is
            // nothing to disconnect.
            IFrameSocket socket = this.messenger.DetachSocket();
            if (socket != null) {
                socket.Disconnect();
            }
        }

        /// <summary>Passes messenger state change event arguments to specific processing methods.</summary>
        /// <param name="sender">Expected to be a valid <see cref="Messenger"/> instance.</param>
        private void Messenger_StateChanged(object sender, MessengerStateChangeEventArgs e)
        {
            // The handler unpacks the connection ID and new messenger state from the event
            // arguments.
            ReflectMessengerStateChange(e.ConnectionId, e.State);
        }

        private void Messenger_MessageProcessingFailed(object sender, EventArgs e)
        {
            // The event arguments are ignored; any processing failure stops the session.
            ReflectMessageProcessingFailure();
        }

        /// <summary>Reflects the state change of the implementing messenger.</summary>
        /// <param name="connectionId">ID of the involved connection.</param>
        /// <param name="messengerState">The new messenger state.</param>
        private void ReflectMessengerStateChange(int connectionId, MessengerState messengerState)
        {
            SessionManagerStateChangeEventArgs eventArgs;

            lock (stateLock) {
                // Only the connection last attached by a join counts. For example, with
                // latestValidConnectionId 3, an Interrupted report for connection 2 is ignored.
                // While the ID is null (before the first join or after a failure), every report is
                // ignored.
                bool thisConnectionIsValid = this.latestValidConnectionId.HasValue ? connectionId == this.latestValidConnectionId.Value : false;
                if ((messengerState == MessengerState.Interrupted) && thisConnectionIsValid) {
                    // Only Operative turns this into a real transition, to Recovering. Stopped
                    // ignores it, and Idle or Recovering would throw.
                    currentStateLogic.HandleConnectionFailure();
                    Monitor.PulseAll(stateLock);
                }
                // StateChanged fires even when no transition happened, reporting the unchanged
                // current state.
                eventArgs = new SessionManagerStateChangeEventArgs(this.SessionId,
                                                                 this.State);
            }

            FireStateChanged(eventArgs);
        }

        private void ReflectMessageProcessingFailure()
        {
            // The failure is logged before the lock is taken, so it is recorded even if the stop
            // below throws.
            OrcLoggingHelper.LogOrcEvent(Logging.Loggers[LogDomain.Orc],
                                         "SSN",
                                         "[" + sessionId + "]",
                                         "ERR",
                                         this.endpoint.CommunicationSide,
                                         this.subsystemName,
                                         "Message processing failed during " + SessionId + " session",
                                         LogEntrySeverity.Error,
                                         LogEntryCategory.OrcProtocol);

            SessionManagerStateChangeEventArgs eventArgs;

            lock (stateLock) {
                // Passing MessageProcessingFailure makes ConstructShutdownMessage produce a
                // SessionErrorMessage, which is sent to the peer before the socket is
                // disconnected.
                currentStateLogic.Stop(SessionManagerShutdownReason.MessageProcessingFailure);
                Monitor.PulseAll(stateLock);
                eventArgs = new SessionManagerStateChangeEventArgs(this.SessionId, this.State);
            }

            StopWithoutStateChangeOutsideMonitor();

            FireStateChanged(eventArgs);
        }


        /// <summary>
        /// The transition runs on a task, so the caller returns at once and need not hold
        /// stateLock. Recovering moves to Stopped, Operative and Stopped do nothing, and Idle
        /// throws inside the task.
        /// </summary>
        protected void ReflectRecoveryFailure()
        {
            Task.Factory.StartNew(() => {
                SessionManagerStateChangeEventArgs eventArgs;
                lock (stateLock) {
                    this.currentStateLogic.HandleRecoveryFailure();
                    Monitor.PulseAll(stateLock);
                    eventArgs = new SessionManagerStateChangeEventArgs(this.SessionId, this.State);
                }
                FireStateChanged(eventArgs);
            });
        }


        private bool HandleSessionManagementMessage(Message message)
        {
            // The reason stays null and the result stays false for any message that is neither
            // SessionError nor SessionEnd.
            SessionManagerShutdownReason? reasonForShutdown = null;
            bool retval = false;
            if (message is SessionErrorMessage) {
                OrcLoggingHelper.LogOrcEvent(Logging.Loggers[LogDomain.Orc],
                                             "SSN",
                                             "[" + sessionId + "]",
                                             "TERM",
                                             this.endpoint.CommunicationSide,
                                             this.subsystemName,
                                             "Session ended due to reported session management error, " + OrcLoggingHelper.FormatCarrierParameter(message.Id),
                                             LogEntrySeverity.Error,
                                             LogEntryCategory.OrcProtocol);
                // A peer error stops the session with PeerError, and the message is reported as
                // handled.
                reasonForShutdown = SessionManagerShutdownReason.PeerError;
                retval = true;
            }
            if (message is SessionEndMessage) {
                OrcLoggingHelper.LogOrcEvent(Logging.Loggers[LogDomain.Orc],
                                             "SSN",
                                             "[" + sessionId + "]",
                                             "TERM",
                                             this.endpoint.CommunicationSide,
                                             this.subsystemName,
                                             "Session ended on peer request, " + OrcLoggingHelper.FormatCarrierParameter(message.Id),
                                             LogEntrySeverity.Information,
                                             LogEntryCategory.OrcProtocol);
                // A peer end request stops the session with PeerRequest.
                reasonForShutdown = SessionManagerShutdownReason.PeerRequest;
                retval = true;
            }

            // The stop is queued on a separate task, so the receiving thread gets the result
            // without waiting for messenger shutdown and socket teardown.
            Task.Factory.StartNew(() => {
                if (reasonForShutdown != null) {
                    SessionManagerStateChangeEventArgs eventArgs;
                    lock (stateLock) {
                        // PeerError and PeerRequest map to no shutdown message in
                        // ConstructShutdownMessage, so nothing is sent back and the socket is only
                        // disconnected.
                        currentStateLogic.Stop(reasonForShutdown.Value);
                        Monitor.PulseAll(stateLock);
                        eventArgs = new SessionManagerStateChangeEventArgs(SessionId,
                                                                         State);
                    }

                    StopWithoutStateChangeOutsideMonitor();

                    FireStateChanged(eventArgs);
                }
            });
            return retval;
        }



        /// <summary>Attempts to join a session without state change.</summary>
        /// <param name="socket">Socket to be used for the join.</param>
        protected virtual void JoinSessionWithoutStateChange(IFrameSocket socket)
        {
            // The messenger's ConnectionId is read after AttachSocket so the recorded ID belongs
            // to the newly attached socket.
            messenger.AttachSocket(socket);
            this.latestValidConnectionId = this.messenger.ConnectionId;
        }

        protected virtual void HandleConnectionFailureWithoutStateChange()
        {
            // With the ID cleared, every messenger state report is ignored until the next join
            // records a new one.
            this.latestValidConnectionId = null;
        }

        /// <summary>Stops the session manager, reporting specified shutdown reason.</summary>
        protected virtual void StopWithoutStateChange(SessionManagerShutdownReason reason)
        {
            // Handlers are unsubscribed first so the messenger's reaction to detach and stop no
            // longer reaches this state machine.
            UnregisterMessengerEvents();
            // If we have a socket, we can disconnect it right away
            IFrameSocket socket = this.messenger.DetachSocket();
            // The socket is detached before the messenger stops, so it stays available for sending
            // the shutdown message directly.
            this.messenger.Stop();
            if (socket != null) {
                // EndpointRequest and MessageProcessingFailure yield a message; other reasons
                // yield null and the socket is disconnected without a farewell.
                Message shutdownMessage = ConstructShutdownMessage(reason);
                if (shutdownMessage != null) {
                    // The send runs on its own task with all errors suppressed, so a failing peer
                    // cannot make the stop throw.
                    Task.Factory.StartNew(() => {
                        this.SendMessageAndSuppressErrors(shutdownMessage, socket);
                    });
                    // A fixed 100 ms pause, taken while the caller still holds stateLock, gives
                    // the send a chance to go out before Disconnect. It does not wait for the send
                    // to complete.
                    Thread.Sleep(100);
                }
                // The socket is disconnected whether or not a shutdown message was built or sent.
                socket.Disconnect();
            }
        }

        /// <summary>
        /// Base implementation does nothing; callers invoke it after releasing stateLock.
        /// </summary>
        protected virtual void StopWithoutStateChangeOutsideMonitor()
        {
        }

        /// <summary>Constructs appropriate shutdown message based on the reason of shutdown.</summary>
        /// <param name="reason">Shutdown reason for which to construct shutdown message.</param>
        /// <returns>Session manager shutdown-related message.</returns>
        private Message ConstructShutdownMessage(SessionManagerShutdownReason reason)
        {
            Message retval = null;
            // EndpointRequest maps to SessionEndMessage and MessageProcessingFailure to
            // SessionErrorMessage. Every other reason returns null, meaning no message.
            if (reason == SessionManagerShutdownReason.EndpointRequest) {
                retval = new SessionEndMessage();
            } else if (reason == SessionManagerShutdownReason.MessageProcessingFailure) {
                ApiError error = new ApiError() {
                    ErrorCode = ApiErrorCode.MessageProcessingError,
                    ErrorDescription = "An error occurred during message processing."
                };
                MessageConverter.SessionErrorToSessionErrorMessage(error);
                retval = new SessionErrorMessage();
            }
            return retval;
        }

        private void SendMessageAndSuppressErrors(Message message, IFrameSocket socket)
        {
            try {
                // Any exception is swallowed, and the send is logged only when it succeeds.
                MessageHelper.SendMessageDirectly(message, socket);
                OrcLoggingHelper.LogNetworkMessageEvent(Logging.Loggers[LogDomain.Orc],
                                                        message,
                                                        NetworkMessageOperation.Send,
                                                        this.endpoint.CommunicationSide,
                                                        this.subsystemName,
                                                        null,
                                                        LogEntrySeverity.Information);
            } catch (Exception) {
                // ignore it! No handling is necessary.
            }
        }




        private String GenerateMessengerId()
        {
            // Server gives "S" and Client gives "C"; any other side value gives "?".
            String clientServerChar = endpoint.CommunicationSide == CommunicationSide.Server ? "S"
                : (endpoint.CommunicationSide == CommunicationSide.Client ? "C"
                   : "?");

            // For example, a client session "abc" yields messenger ID "C:abc".
            return String.Format("{0}:{1}", clientServerChar, this.SessionId);
        }

        #region Messenger-related

        private void RegisterMessengerEvents()
        {
            // Each call adds one subscription to each event, so calling it twice makes every
            // handler run twice per event.
            this.messenger.StateChanged += Messenger_StateChanged;
            this.messenger.MessageProcessingFailed += Messenger_MessageProcessingFailed;
        }

        private void UnregisterMessengerEvents()
        {
            // One unsubscribe removes one subscription, which pairs with a single earlier
            // RegisterMessengerEvents.
            this.messenger.StateChanged -= Messenger_StateChanged;
            this.messenger.MessageProcessingFailed -= Messenger_MessageProcessingFailed;
        }
        #endregion

        /// <summary>Fires a StateChanged event upon being called.</summary>
        protected void FireStateChanged(SessionManagerStateChangeEventArgs eventArgs)
        {
            // With no subscribers the null-conditional call does nothing.
            this.StateChanged?.Invoke(this, eventArgs);
        }


    }
}
