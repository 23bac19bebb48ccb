using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.FramedTransport.CSharp;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.CSharp.Utilities;
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace BrimeTor.Orc.CSharp
{
	/// <summary>
	/// Provides an abstraction over message exchange between a server and a client.
	/// </summary>
	/// <remarks>
	/// <para>
	/// A messenger is either active or inactive.
	/// While it is on the active state, it can be in various states of its state machine.
	/// </para>
	/// <para>
	/// A messenger can be started while it is on the active or the inactive state, but it doesn't exchange messages until it is active.
	/// </para>
	/// <para>
	/// After a messenger is stopped it can never be started again.
	/// </para>
	/// </remarks>
	internal class Messenger : IMessageDispatcher
	{
		/// <summary>
		/// Gets the logger for ORC subsystem.
		/// </summary>
		private ILogger Logger
		{
			get
			{
				// Looked up on every access rather than cached.
				return Logging.Loggers[LogDomain.Orc];
			}
		}

		/// <summary>
		/// Represents a general state logic of messenger.
		/// </summary>
		private abstract class MessengerStateLogic
		{
			/// <summary>
			/// Gets the state of state logic.
			/// </summary>
			private readonly MessengerState state;
			/// <summary>
			/// Gets the messenger that hosts this state logic.
			/// </summary>
			protected readonly Messenger messenger;

			/// <summary>
			/// Gets the logger for ORC subsystem.
			/// </summary>
			private ILogger Logger
			{
				get
				{
					return Logging.Loggers[LogDomain.Orc];
				}
			}

			/// <summary>
			/// Creates a new instance of <see cref="MessengerStateLogic"/> with specified parameters.
			/// </summary>
			/// <param name="state">State of the logic.</param>
			/// <param name="messenger">The host messenger.</param>
			protected MessengerStateLogic(MessengerState state, Messenger messenger)
			{
				this.state = state;
				this.messenger = messenger;
			}

			/// <summary>
			/// Gets the state of the state machine.
			/// </summary>
			public MessengerState State
			{
				get
				{
					return state;
				}
			}

			/// <summary>
			/// Performs 'attach socket' transition in the state machine.
			/// </summary>
			/// <param name="socketToBeAttached">Socket that needs to be added.</param>
			public virtual void AttachSocket(IFrameSocket socketToBeAttached)
			{
				// Default for every transition a state does not override: log and throw. This is
				// why attaching in Stopped, or reporting a socket error in Idle, throws
				// StateLogicException.
				var error = StateLogicHelper.ProvideTransitionErrorMessage(state.ToString(), "AttachSocket");
				OrcLoggingHelper.LogOrcError(Logger, messenger.communicationSide, messenger.subsystemName, error);
				throw new StateLogicException(error, state.ToString(), "AttachSocket");
			}

			/// <summary>
			/// Performs 'detach socket' transition in the state machine.
			/// </summary>
			/// <returns>Removed socket.</returns>
			public virtual IFrameSocket DetachSocket()
			{
				var error = StateLogicHelper.ProvideTransitionErrorMessage(state.ToString(), "DetachSocket");
				OrcLoggingHelper.LogOrcError(Logger, messenger.communicationSide, messenger.subsystemName, error);
				throw new StateLogicException(error, state.ToString(), "DetachSocket");
			}

			/// <summary>
			/// Performs 'handle socket error' transition in the state machine.
			/// </summary>
			public virtual void HandleSocketError()
			{
				var error = StateLogicHelper.ProvideTransitionErrorMessage(state.ToString(), "HandleSocketError");
				OrcLoggingHelper.LogOrcError(Logger, messenger.communicationSide, messenger.subsystemName, error);
				throw new StateLogicException(error, state.ToString(), "HandleSocketError");
			}

			/// <summary>
			/// Performs 'stop' transition in the state machine.
			/// </summary>
			public virtual void Stop()
			{
				// Every state except Stopped moves to Stopped through this default; Stopped
				// overrides it as a no-op, so repeated Stop calls are harmless.
				CheckStateLock();
				messenger.currentStateLogic = new StoppedStateLogic(messenger);
				OrcLoggingHelper.LogOrcStateChange(Logger, messenger.communicationSide, messenger.subsystemName, state.ToString(), "Stop", "Stopped");
			}

			/// <summary>
			/// Checks whether the holder of this object currently has the state lock, and throws <see cref="StateLogicException"/> otherwise.
			/// </summary>
			protected void CheckStateLock()
			{
				// Transitions replace messenger.currentStateLogic, so they must run inside lock
				// (messenger.stateLock).
				if (!StateLogicHelper.IsMonitorEntered(messenger.stateLock))
				{
					OrcLoggingHelper.LogOrcError(Logger, messenger.communicationSide, messenger.subsystemName, "An attempt was made to perform a transition without state lock.");
					throw new StateLogicException("An attempt was made to perform a transition without state lock.");
				}
			}
		}

		/// <summary>
		/// Represents an idle state logic of messenger.
		/// </summary>
		private class IdleStateLogic : MessengerStateLogic
		{
			public IdleStateLogic(Messenger messenger)
				: base(MessengerState.Idle, messenger)
			{
			}

			/// <summary>
			/// Performs 'attach socket' transition in the state machine.
			/// </summary>
			/// <param name="socketToBeAttached">Socket that needs to be added.</param>
			public override void AttachSocket(IFrameSocket socketToBeAttached)
			{
				CheckStateLock();
				// The socket and the new connection ID are in place before the state becomes
				// Running, so a gear woken by Running never sees the old socket.
				messenger.AttachSocketWithoutStateChange(socketToBeAttached);
				messenger.currentStateLogic = new RunningStateLogic(messenger);
				OrcLoggingHelper.LogOrcStateChange(Logging.Loggers[LogDomain.Orc], messenger.communicationSide, messenger.subsystemName, "Idle", "AttachSocket", "Running");
			}

			/// <summary>
			/// Performs 'detach socket' transition in the state machine.
			/// </summary>
			/// <returns>Removed socket.</returns>
			public override IFrameSocket DetachSocket()
			{
				CheckStateLock();
				var result = messenger.DetachSocketWithoutStateChange();
				return result;
			}
		}

		/// <summary>
		/// Represents a running state logic of messenger.
		/// </summary>
		private class RunningStateLogic : MessengerStateLogic
		{
			public RunningStateLogic(Messenger messenger)
				: base(MessengerState.Running, messenger)
			{
			}

			/// <summary>
			/// Performs 'handle socket error' transition in the state machine.
			/// </summary>
			public override void HandleSocketError()
			{
				CheckStateLock();
				// The state only moves to Interrupted when the socket itself reports
				// ErrorDetected; any other socket error leaves the messenger Running.
				if (messenger.socket.State == FrameSocketState.ErrorDetected)
				{
					messenger.currentStateLogic = new InterruptedStateLogic(messenger);
					OrcLoggingHelper.LogOrcStateChange(Logging.Loggers[LogDomain.Orc], messenger.communicationSide, messenger.subsystemName, "Running", "HandleSocketError", "Interrupted");
				}
			}

			/// <summary>
			/// Performs 'detach socket' transition in the state machine.
			/// </summary>
			/// <returns>Removed socket.</returns>
			public override IFrameSocket DetachSocket()
			{
				CheckStateLock();
				// Detaching while Running leads to Interrupted, not Idle; a later attach returns
				// to Running.
				messenger.currentStateLogic = new InterruptedStateLogic(messenger);
				OrcLoggingHelper.LogOrcStateChange(Logging.Loggers[LogDomain.Orc], messenger.communicationSide, messenger.subsystemName, "Running", "DetachSocket", "Interrupted");
				var result = messenger.DetachSocketWithoutStateChange();
				return result;
			}
		}

		/// <summary>
		/// Represents an interrupted state logic of messenger.
		/// </summary>
		private class InterruptedStateLogic : MessengerStateLogic
		{
			public InterruptedStateLogic(Messenger messenger)
				: base(MessengerState.Interrupted, messenger)
			{
			}

			/// <summary>
			/// Performs 'handle socket error' transition in the state machine.
			/// </summary>
			public override void HandleSocketError()
			{
				// Further socket errors from gears that were still using the broken socket are
				// absorbed here.
				CheckStateLock();
				// No change of state in the already interrupted state.
			}

			/// <summary>
			/// Performs 'attach socket' transition in the state machine.
			/// </summary>
			/// <param name="socketToBeAttached">Socket that needs to be added.</param>
			public override void AttachSocket(IFrameSocket socketToBeAttached)
			{
				CheckStateLock();
				// Reattaching bumps the connection ID and replaces the send queue, exactly as the
				// first attach does.
				messenger.AttachSocketWithoutStateChange(socketToBeAttached);
				messenger.currentStateLogic = new RunningStateLogic(messenger);
				OrcLoggingHelper.LogOrcStateChange(Logging.Loggers[LogDomain.Orc], messenger.communicationSide, messenger.subsystemName, "Interrupted", "AttachSocket", "Running");
			}

			/// <summary>
			/// Performs 'detach socket' transition in the state machine.
			/// </summary>
			/// <returns>Removed socket.</returns>
			public override IFrameSocket DetachSocket()
			{
				CheckStateLock();
				var result = messenger.DetachSocketWithoutStateChange();
				return result;
			}
		}

		/// <summary>
		/// Represents a stopped state logic of messenger.
		/// </summary>
		private class StoppedStateLogic : MessengerStateLogic
		{
			public StoppedStateLogic(Messenger messenger)
				: base(MessengerState.Stopped, messenger)
			{
			}

			/// <summary>
			/// Performs 'detach socket' transition in the state machine.
			/// </summary>
			/// <returns>Removed socket.</returns>
			public override IFrameSocket DetachSocket()
			{
				// Detach is still allowed after Stop, so the caller can get the socket back; it
				// returns null if none is attached.
				CheckStateLock();
				var result = messenger.DetachSocketWithoutStateChange();
				return result;
			}

			/// <summary>
			/// Performs 'handle socket error' transition in the state machine.
			/// </summary>
			public override void HandleSocketError()
			{
				CheckStateLock();
				// No change of state for a stopped state logic.
			}

			/// <summary>
			/// Performs 'stop' transition in the state machine.
			/// </summary>
			public override void Stop()
			{
				CheckStateLock();
				// No change of state for a stopped state logic.
			}
		}

		/// <summary>
		/// Has the form "Messenger[id]". It prefixes the gear names and every log entry.
		/// </summary>
		private readonly string subsystemName;
		/// <summary>
		/// Side of communication.
		/// </summary>
		private readonly CommunicationSide communicationSide;
		/// <summary>
		/// Handler for the received messages.
		/// </summary>
		private readonly IMessageHandler messageHandler;
		/// <summary>
		/// A lock that is always acquired while changing the external state of this instance,
		/// such as attaching or detaching a socket, or reaching the termination state.
		/// </summary>
		private readonly object stateLock;
		/// <summary>
		/// Current state logic of messeger.
		/// </summary>
		private MessengerStateLogic currentStateLogic;
		/// <summary>
		/// Gets the current state of the messanger.
		/// </summary>
		internal MessengerState State
		{
			get
			{
				return currentStateLogic.State;
			}
		}
		/// <summary>
		/// Null whenever no socket is attached. It is only reassigned under stateLock, through a
		/// state logic.
		/// </summary>
		private IFrameSocket socket;
		/// <summary>
		/// Counts the number of attachments of a socket.
		/// </summary>
		private int connectionId;
		/// <summary>
		/// Gets the unique ID for the attached socket.
		/// </summary>
		internal int ConnectionId
		{
			get
			{
				return connectionId;
			}
		}
		/// <summary>
		/// Holds all messages that need to be sent by this instance.
		/// </summary>
		private ConcurrentQueue<Message> sendQueue;
		/// <summary>
		/// Sends messages that have been pushed to <see cref="sendQueue"/>.
		/// </summary>
		private readonly Gear sendGear;
		/// <summary>
		/// Receives messages and passes them to the message handler.
		/// </summary>
		private readonly Gear receiveGear;

		/// <summary>
		/// Creates a new instance of messenger with specified parameters.
		/// </summary>
		/// <param name="id">The identifier of messenger.</param>
		/// <param name="communicationSide">The side of communication.</param>
		/// <param name="messageHandler">The message handler that will process received messages.</param>
		internal Messenger(string id, CommunicationSide communicationSide, IMessageHandler messageHandler)
		{
			this.communicationSide = communicationSide;
			this.messageHandler = messageHandler;
			subsystemName = "Messenger[" + id + "]";
			stateLock = new object();
			currentStateLogic = new IdleStateLogic(this);
			// The first attach makes this 1, so 0 never identifies a real connection.
			connectionId = 0;
			sendQueue = new ConcurrentQueue<Message>();
			// The send gear turns only while Running with a non-empty queue; the receive gear
			// turns whenever Running. Both wait on stateLock, so every transition's PulseAll and
			// every SendMessage pulse wakes them.
			sendGear = new Gear(SendNextMessage, () => State == MessengerState.Running && !sendQueue.IsEmpty, stateLock, GetSendContext) { Name = ProvideGearName("Send") };
			receiveGear = new Gear(ReceiveNextMessage, () => State == MessengerState.Running, stateLock, GetReceiveContext) { Name = ProvideGearName("Receive") };
		}

		/// <summary>
		/// Occurs when processing of a message fails due to serializaiton errors or errors in message handling.
		/// This type of event doesn't cause an end of communication.
		/// </summary>
		public event EventHandler MessageProcessingFailed;

        /// <summary>
        /// Occurs when the communication effectiveness changes.
        /// </summary>
        public event EventHandler<MessengerStateChangeEventArgs> StateChanged;

        /// <summary>
        /// Sends a messages over the transportation system.
        /// </summary>
        /// <param name="message">Message to be sent.</param>
        public void SendMessage(Message message)
		{
			// Enqueued outside the lock; the pulse afterwards makes the send gear re-evaluate its
			// queue condition. Messages still queued when a socket is attached are dropped,
			// because attaching replaces the queue.
			sendQueue.Enqueue(message);
			// Give the send gear a chance to notice the change of queue contents.
			lock (stateLock)
			{
				Monitor.PulseAll(stateLock);
			}
		}

		/// <summary>
		/// Starts both inbox and outbox gears.
		/// </summary>
		internal void Start()
		{
			// Gears may start in any state; they block until the state is Running.
			sendGear.Start();
			receiveGear.Start();
		}

        /// <summary>
        /// Performs the 'attach socket' transition in the state machine of this messenger.
        /// </summary>
        /// <param name="socketToBeAttached">Socket that needs to be attached.</param>
        internal void AttachSocket(IFrameSocket socketToBeAttached)
		{
            MessengerStateChangeEventArgs eventArgs;
            lock (stateLock)
			{
				currentStateLogic.AttachSocket(socketToBeAttached);
				// Wakes both gears so they re-check State right after the transition.
				Monitor.PulseAll(stateLock);
                // Args are built under the lock so they match this transition. The event fires
                // after the lock is released, so handlers never run while holding stateLock.
                eventArgs = new MessengerStateChangeEventArgs(connectionId, State);
            }
            FireStateChanged(eventArgs);
        }

        /// <summary>
        /// Performs the 'detach socket' transition in the state machine of this messenger and removes a socket.
        /// </summary>
        /// <returns>Removed socket.</returns>
        internal IFrameSocket DetachSocket()
		{
			IFrameSocket result = null;
            MessengerStateChangeEventArgs eventArgs;
            lock (stateLock)
			{
				result = currentStateLogic.DetachSocket();
				Monitor.PulseAll(stateLock);
                eventArgs = new MessengerStateChangeEventArgs(connectionId, State);
            }
            FireStateChanged(eventArgs);
            return result;
		}

        /// <summary>
        /// Performs the 'stop' transition in the state machine of this messenger.
        /// </summary>
        internal void Stop()
		{
            MessengerStateChangeEventArgs eventArgs;
            lock (stateLock)
			{
				currentStateLogic.Stop();
				Monitor.PulseAll(stateLock);
                eventArgs = new MessengerStateChangeEventArgs(connectionId, State);
            }
			// Gear.Stop pulses stateLock and then joins for up to 500 ms. Doing this while holding
			// stateLock would keep the gear from reacquiring the lock to exit, so the join would
			// just time out.
			sendGear.Stop();
			receiveGear.Stop();
            FireStateChanged(eventArgs);
        }

		/// <summary>
		/// Provides a name for a gear.
		/// </summary>
		/// <param name="gearFunction">The function that will the provided gear perform, like "Send" or "Receive".</param>
		/// <returns>The provided name for a gear.</returns>
		private string ProvideGearName(string gearFunction)
		{
			// Example: subsystem "Messenger[A]" with function "Send" gives
			// "Messenger[A].SendGear", which becomes thread "Messenger[A].SendThread".
			return string.Format("{0}.{1}Gear", subsystemName, gearFunction);
		}

		/// <summary>
		/// Provides the context in which a single operation in a send loop is to be performed.
		/// </summary>
		/// <returns>Provided context.</returns>
		private SendContext GetSendContext()
		{
			// Called by the gear under stateLock, so the queue, socket and ID belong to the same
			// attachment.
			var result = new SendContext(sendQueue, socket, connectionId);
			return result;
		}

		/// <summary>
		/// Performs a single operation in a send loop.
		/// </summary>
		/// <param name="context">The context in which the operation is to be performed.</param>
		private void SendNextMessage(object context)
		{
			var ctx = context as SendContext;
			if (ctx == null)
			{
				throw new ArgumentException("An invalid context was provided for send operation.", "context");
			}

			try
			{
				// Obtain the first element in the queue ready to be sent.
				Message messageToSend;
				// An empty queue makes this turn a no-op; the gear then waits again on the
				// non-empty condition.
				if (ctx.Queue.TryDequeue(out messageToSend))
				{
					// Serialize the message into a byte array.
					byte[] serializedMessage = MessageSerializer.SerializeMessage(messageToSend);

					// Form a frame from a serialized message.
					Frame frameToTransport = new Frame(serializedMessage);

					// Perform send operation. This will *block* until the send operation is complete.
					ctx.Socket.SendFrame(frameToTransport);

					// Log the send event.
					OrcLoggingHelper.LogNetworkMessageEvent(Logger, messageToSend, NetworkMessageOperation.Send, communicationSide, subsystemName);
				}
			}
			catch (FrameSocketException e)
			{
                // After Stop, socket failures are expected, so they are not logged; the state
                // transition below still runs.
                if (State != MessengerState.Stopped)
                {
                    OrcLoggingHelper.LogOrcError(Logger, communicationSide, subsystemName, "An error occurred during communication on FT level", e);
                }
				// The connection is either broken for this instance of communication socket, or the spent timout expired.
				HandleSocketError(ctx.ConnectionId);
			}
			catch (MessageSerializationException e)
			{
				// Log the error.
				OrcLoggingHelper.LogOrcError(Logger, communicationSide, subsystemName, "An error occurred during message serialization", e);
				// The message couldn't be serialized. The problem is to be reported to the higher level, but it does not abort the session.
				FireMessageProcessingFailed();
			}
			catch (ThreadInterruptedException)
			{
                // Somebody is trying to stop this loop.
                throw;
			}
            catch (Exception e)
			{
				// Log the error.
				OrcLoggingHelper.LogOrcError(Logger, communicationSide, subsystemName, "An error occurred during message processing", e);
                // Take care of all other possible errors. This will also "solve" a transient threading problem during Stop.
                FireMessageProcessingFailed();
			}
		}

		/// <summary>
		/// Provides the context in which a single operation in a receive loop is to be performed.
		/// </summary>
		/// <returns>Provided context.</returns>
		private ReceiveContext GetReceiveContext()
		{
			// Called under stateLock, so the socket and ID belong to the same attachment.
			var result = new ReceiveContext(socket, connectionId);
			return result;
		}

		/// <summary>
		/// Performs a single operation in a receive loop.
		/// </summary>
		/// <param name="context">The context in which the operation is to be performed.</param>
		private void ReceiveNextMessage(object context)
		{
			var ctx = context as ReceiveContext;
			if (ctx == null)
			{
				throw new ArgumentException("An invalid context was provided for send operation.", "context");
			}

			try
			{
				// Receive a frame. This will *block* until a frame is success fully received.
				Frame receivedFrame = ctx.Socket.ReceiveFrame();

				// Deserialize message from the received frame.
				Message receivedMessage = MessageDeserializer.DeserializeMessage(receivedFrame.Content);

				// Log the receive event.
				OrcLoggingHelper.LogNetworkMessageEvent(Logger, receivedMessage, NetworkMessageOperation.Receive, communicationSide, subsystemName);

				// Post it to the message handler. This may execute a block of code
				// implemented by the higher layer subsystem facilitating ORC messenger.
				messageHandler.HandleReceivedMessage(receivedMessage);
			}
			catch (FrameSocketException e)
			{
                // After Stop, socket failures are expected, so they are not logged; the state
                // transition below still runs.
                if (State != MessengerState.Stopped)
                {
                    OrcLoggingHelper.LogOrcError(Logger, communicationSide, subsystemName, "An error occurred during communication on FT level", e);
                }
                // The connection is either broken for this instance of communication socket, or the spent timout expired.
                HandleSocketError(ctx.ConnectionId);
			}
			catch (MessageSerializationException e)
			{
				// Log the error.
				OrcLoggingHelper.LogOrcError(Logger, communicationSide, subsystemName, "An error occurred during message deserialization", e);
				// The received message couldn't be deserialized. This problem is to be reported to the higher level, but it does not abort the session.
				FireMessageProcessingFailed();
			}
			catch (ThreadInterruptedException)
			{
                // Somebody is trying to stop this loop.
                throw;
			}
            catch (Exception e)
			{
				// Log the error.
				OrcLoggingHelper.LogOrcError(Logger, communicationSide, subsystemName, "An error occurred during message processing", e);
                // Take care of all other possible errors. This will also "solve" a transient threading problem during Stop.
                FireMessageProcessingFailed();
			}
		}

		/// <summary>
		/// Helps the state machine with required work for its 'attach socket' transition.
		/// </summary>
		/// <remarks>
		/// This method wouldn't change the state of the state machine.
		/// </remarks>
		/// <param name="socketToBeAttached">Socket to be attached.</param>
		private void AttachSocketWithoutStateChange(IFrameSocket socketToBeAttached)
		{
			// Each attachment gets the next ID: first attach 1, second 2, and so on.
			socket = socketToBeAttached;
			connectionId++;
			// A fresh queue per attachment means nothing queued for a previous connection is sent
			// on the new one.
			sendQueue = new ConcurrentQueue<Message>();
		}

		/// <summary>
		/// Helps the state machine with required work for its 'detach socket' transition.
		/// </summary>
		/// <remarks>
		/// This method wouldn't change the state of the state machine.
		/// </remarks>
		/// <returns>Removed socket.</returns>
		private IFrameSocket DetachSocketWithoutStateChange()
		{
			// Returns null when no socket is attached.
			var result = socket;
			socket = null;
			return result;
		}

		/// <summary>
		/// Performs the 'handle socket error' transition in the state machine of this messenger.
		/// </summary>
		/// <param name="connectionId">The ID of the connection to limit the error on if still possible.</param>
		private void HandleSocketError(int connectionId)
		{
            // The parameter hides the field: the event reports the connection the failing turn
            // captured, which can be older than the current one.
            MessengerStateChangeEventArgs eventArgs;
			lock (stateLock)
			{
				currentStateLogic.HandleSocketError();
				Monitor.PulseAll(stateLock);
                eventArgs = new MessengerStateChangeEventArgs(connectionId, State);
            }
            FireStateChanged(eventArgs);
		}

		/// <summary>
		/// Fires an event that process of an incoming message has failed in the part of encoding or message handler.
		/// </summary>
		private void FireMessageProcessingFailed()
		{
            // Copying to a local keeps an unsubscribe between the null check and the call from
            // causing a NullReferenceException.
            var localEvent = MessageProcessingFailed;
            localEvent?.Invoke(this, EventArgs.Empty);
		}

        /// <summary>
        /// Fires an event that the messenger has changed its state.
        /// </summary>
        /// <param name="eventArgs">State change event args.</param>
        private void FireStateChanged(MessengerStateChangeEventArgs eventArgs)
        {
            var localEvent = StateChanged;
            localEvent?.Invoke(this, eventArgs);
        }

        /// <summary>
		/// The context for performing a single turn in a send gear.
		/// </summary>
		private class SendContext
		{
			/// <summary>
			/// All properties are set once here; a turn never sees them change.
			/// </summary>
			public SendContext(ConcurrentQueue<Message> queue, IFrameSocket socket, int connectionId)
			{
				Queue = queue;
				Socket = socket;
				ConnectionId = connectionId;
			}

			/// <summary>
			/// Gets the queue that holds the messages awaiting the transmission.
			/// </summary>
			public ConcurrentQueue<Message> Queue
			{
				get;
				private set;
			}

			/// <summary>
			/// Gets the socket on which the sender gear is to operate.
			/// </summary>
			public IFrameSocket Socket
			{
				get;
				private set;
			}

			/// <summary>
			/// Gets the ID of the connection on which the sender gear is to operate.
			/// </summary>
			public int ConnectionId
			{
				get;
				private set;
			}
		}

		/// <summary>
		/// The context for performing a single turn in a receive gear.
		/// </summary>
		private class ReceiveContext
		{
			public ReceiveContext(IFrameSocket socket, int connectionId)
			{
				Socket = socket;
				ConnectionId = connectionId;
			}

			/// <summary>
			/// Gets the socket on which the receiver gear is to operate.
			/// </summary>
			public IFrameSocket Socket
			{
				get;
				private set;
			}

			/// <summary>
			/// Gets the ID of the connection on which the receiver gear is to operate.
			/// </summary>
			public int ConnectionId
			{
				get;
				private set;
			}
		}
	}
}
