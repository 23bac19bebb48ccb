using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

using BrimeTor.Common.CSharp;

namespace BrimeTor.FramedTransport.CSharp {
	/// <summary>
	/// The accept loop runs on pool tasks, one accept per task. Each connection is attached before
	/// it is queued, so queued sockets are already Connected.
	/// </summary>
	public class ServerGate : IServerGate {

		private bool isGateOpened;

		private TcpListener tcpListener;

		private readonly object stateLock;
		private readonly ConcurrentQueue<IServerFrameSocket> socketQueue;
		public event EventHandler SocketEnqueued;

		public ServerGate() {
			// We initialize basic members.
			socketQueue = new ConcurrentQueue<IServerFrameSocket>();
			stateLock = new object();
		}

		public void Open(TransportEndpointDefinition endpoint) {
			// We have to convert the provided endpoint to IPEndPoint.
			IPEndPoint serverIpEndpoint;
			try {
				serverIpEndpoint = FramedTransportHelper.ConvertTransportEndpointToIpEndpoint(endpoint);
			} catch (Exception) {
				throw new FrameSocketException("Invalid endpoint was provided for listening.");
			}

			// We bind our TCP listener.
			tcpListener = new TcpListener(serverIpEndpoint);
			try {
				tcpListener.Start();

				// We have to report the fact that we are gone full listening mode.
				lock (stateLock) {
					isGateOpened = true;
				}
			} catch (SocketException ex) {
				throw new FrameSocketException("An error occurred when binding to TCP endpoint.", ex);
			}

			// We spawn the new thread for listening.
			Task.Factory.StartNew(() => {
				// We handle the incoming connections.
				HandleIncomingConnection();
			});
		}

		/// <summary>
		/// The flag is cleared first so waiting dequeuers wake and throw, and sockets still queued
		/// are no longer handed out. Stop makes a pending AcceptSocket throw, which ends the accept
		/// chain.
		/// </summary>
		public void Close() {
			// We have to report the fact that the gate is being closed.
			lock (stateLock) {
				isGateOpened = false;

				// We wake up all threads waiting for the gate state.
				Monitor.PulseAll(stateLock);
			}

			// We stop our listener, effectively closing open socket.
			tcpListener.Stop();
		}

		/// <summary>
		/// Blocks until a socket is queued. Throws once the gate is closed, and throws at once if
		/// it was never opened.
		/// </summary>
		public IServerFrameSocket DequeueSocket() {
			// We have to wait for operation possibility or error occurrence.
			bool operationPossible = false;
			bool errorOccurred = false;
			IServerFrameSocket dequeuedSocket = null;
			lock (stateLock) {
				while (!CanDequeueSocketProceed(out operationPossible, out errorOccurred)) {
					Monitor.Wait(stateLock);
				}

				// We perform socket dequeuing if operation is possible.
				if (operationPossible) {
					socketQueue.TryDequeue(out dequeuedSocket);

					// We report that socket dequeuing have been done.
					Monitor.PulseAll(stateLock);
				}
			}

			if (errorOccurred) {
				throw new FrameSocketException("Socket could not be provided because the gate is closed.");
			}

			// We return dequeued socket.
			return dequeuedSocket;
		}

		/// <summary>
		/// Never waits for a socket. Returns false on an empty queue and throws when the gate is
		/// closed.
		/// </summary>
		public bool TryDequeueSocket(out IServerFrameSocket socket) {
			// We have to wait for operation possibility or error occurrence.
			bool operationPossible = false;
			bool errorOccurred = false;
			bool socketTransferred = false;
			socket = null;
			lock (stateLock) {
				while (!CanTryDequeueSocketProceed(out operationPossible, out errorOccurred)) {
					Monitor.Wait(stateLock);
				}

				// We perform socket transferring if operation is possible.
				if (operationPossible) {
					socketTransferred = socketQueue.TryDequeue(out socket);

					// We report that socket dequeuing have been done.
					Monitor.PulseAll(stateLock);
				}
			}

			if (errorOccurred) {
				throw new FrameSocketException("Socket could not be provided because the gate is closed.");
			}

			// We return the status of socket dequeuing.
			return socketTransferred;
		}

		private bool CanDequeueSocketProceed(out bool operationPossible, out bool errorOccurred) {
			operationPossible = (isGateOpened && (!socketQueue.IsEmpty));
			errorOccurred = (!isGateOpened);
			return (operationPossible || errorOccurred);
		}

		private bool CanTryDequeueSocketProceed(out bool operationPossible, out bool errorOccurred) {
			operationPossible = (isGateOpened);
			errorOccurred = (!isGateOpened);
			return (operationPossible || errorOccurred);
		}

		/// <summary>
		/// The next accept task starts only after this connection is handled. A connection whose
		/// attachment fails is dropped, and listening continues.
		/// </summary>
		private void HandleIncomingConnection() {
			// We try to accept the next TCP connection.
			Socket tcpSocket = tcpListener.AcceptSocket();

			// We translate received TCP socket to our own implementation.
			try {
				// We permanently attach the physical TCP socket.
				ServerFrameSocket serverFrameSocket = new ServerFrameSocket();
				serverFrameSocket.AttachTcpSocket(tcpSocket);

				// We enqueue successfully obtained connection.
				EnqueueSocket(serverFrameSocket);
			} catch (FrameSocketException) {
			}

			// We spawn the new thread for listening.
			Task.Factory.StartNew(() => {
				// We handle the incoming connections.
				HandleIncomingConnection();
			});
		}

		/// <summary>
		/// The event fires after the lock is released, on the accept task's thread. A handler
		/// exception escapes before the next accept task is started.
		/// </summary>
		private void EnqueueSocket(IServerFrameSocket socket) {
			// We enqueue the socket.
			lock (stateLock) {
				socketQueue.Enqueue(socket);

				// We report that the socket was enqueued.
				Monitor.PulseAll(stateLock);
			}

			// We notify the listeners about the socket enqueue.
			FireSocketEnqueued();
		}

		private void FireSocketEnqueued() {
			// ?.Invoke reads the delegate once, so an unsubscribe in between cannot cause a null
			// call.
			SocketEnqueued?.Invoke(this, EventArgs.Empty);
		}

	}

}
