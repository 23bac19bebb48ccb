using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;

namespace BrimeTor.FramedTransport.CSharp {
	/// <summary>
	/// Owns one TCP connection. A background thread reads frames into a queue of at most five.
	/// Callers wait on stateLock, which is pulsed after every state change, enqueue and dequeue.
	/// </summary>
	public abstract class FrameSocket : IFrameSocket {

		/// <summary>
		/// Each state overrides only the transitions it permits, and any other call throws
		/// StateLogicException. Transitions replace currentStateLogic and must run with stateLock
		/// held.
		/// </summary>
		private abstract class FrameSocketStateLogic {

			private readonly FrameSocketState state;
			protected readonly FrameSocket frameSocket;

			protected FrameSocketStateLogic(FrameSocketState state, FrameSocket frameSocket) {
				this.state = state;
				this.frameSocket = frameSocket;
			}

			public FrameSocketState State {
				get {
					return state;
				}
			}

			public virtual void FinishConnectionEstablishment() {
				throw new StateLogicException(
					StateLogicHelper.ProvideTransitionErrorMessage(state.ToString(), "FinishConnectionEstablishment"),
					state.ToString(),
					"FinishConnectionEstablishment"
				);
			}

			public virtual void HandleError() {
				throw new StateLogicException(
					StateLogicHelper.ProvideTransitionErrorMessage(state.ToString(), "HandleError"),
					state.ToString(),
					"HandleError"
				);
			}

			public virtual void Disconnect() {
				throw new StateLogicException(
					StateLogicHelper.ProvideTransitionErrorMessage(state.ToString(), "Disconnect"),
					state.ToString(),
					"Disconnect"
				);
			}

			/// <summary>
			/// Waiters check the state under stateLock. A transition made without it could land
			/// between a waiter's check and its Wait and lose the wake-up.
			/// </summary>
			protected void CheckStateLock() {
				if (!StateLogicHelper.IsMonitorEntered(frameSocket.stateLock)) {
					throw new StateLogicException(
						"An attempt was made to perform a transition without state lock."
					);
				}
			}

		}

		private class IdleStateLogic : FrameSocketStateLogic {

			public IdleStateLogic(FrameSocket frameSocket) : base(FrameSocketState.Idle, frameSocket) {
			}

			public override void FinishConnectionEstablishment() {
				// We need to have exclusive access while performing state transition.
				CheckStateLock();

				// We can transit to "Connected" state.
				frameSocket.currentStateLogic = new ConnectedStateLogic(frameSocket);
			}

		}

		private class ConnectedStateLogic : FrameSocketStateLogic {

			public ConnectedStateLogic(FrameSocket frameSocket) : base(FrameSocketState.Connected, frameSocket) {
			}

			public override void HandleError() {
				// We need to have exclusive access while performing state transition.
				CheckStateLock();

				// We can transit to "ErrorDetected" state.
				frameSocket.currentStateLogic = new DisconnectedStateLogic(frameSocket, FrameSocketState.ErrorDetected);
			}

			public override void Disconnect() {
				// We need to have exclusive access while performing state transition.
				CheckStateLock();

				// We can transit to "Disconnected" state.
				frameSocket.currentStateLogic = new DisconnectedStateLogic(frameSocket);
			}

		}

		/// <summary>
		/// Used for both Disconnected and ErrorDetected. Repeated HandleError or Disconnect calls
		/// are accepted and change nothing, so competing teardown paths do not throw.
		/// </summary>
		private class DisconnectedStateLogic : FrameSocketStateLogic {

			public DisconnectedStateLogic(FrameSocket frameSocket, FrameSocketState state = FrameSocketState.Disconnected) : base(state, frameSocket) {
			}

			public override void HandleError() {
				// We need to have exclusive access while requesting state transition.
				CheckStateLock();

				// We do nothing as "Disconnected" is a final state.
			}

			public override void Disconnect() {
				// We need to have exclusive access while requesting state transition.
				CheckStateLock();

				// We do nothing as "Disconnected" is a final state.
			}

		}

		private const int ChunkSize = 1024;
		/// <summary>
		/// The receive thread stops reading from TCP while this many frames wait. Unread data then
		/// stays in the TCP buffers instead of in memory.
		/// </summary>
		private const int MaxReceiveQueueLength = 5;

		private readonly object stateLock;
		private FrameSocketStateLogic currentStateLogic;

		protected TransportEndpointDefinition localEndpoint;
		protected TransportEndpointDefinition remoteEndpoint;

		protected Socket tcpSocket;
		private BinaryReader tcpStreamReader;
		private BinaryWriter tcpStreamWriter;

		private readonly SequenceNumberGenerator frameSequenceNumberGenerator;

		private Thread receiveThread;
		private readonly ConcurrentQueue<Frame> receiveQueue;
		private Exception receiveException;

		protected FrameSocket() {
			// We initialize basic members.
			stateLock = new object();
			currentStateLogic = new IdleStateLogic(this);
			frameSequenceNumberGenerator = new SequenceNumberGenerator();
			receiveQueue = new ConcurrentQueue<Frame>();
		}

		public FrameSocketState State {
			get {
				return currentStateLogic.State;
			}
		}

		public TransportEndpointDefinition LocalEndpoint {
			get {
				return localEndpoint;
			}
		}

		public TransportEndpointDefinition RemoteEndpoint {
			get {
				return remoteEndpoint;
			}
		}

		/// <summary>
		/// The transition comes first so that waiting receivers wake and throw. Closing the socket
		/// ends any blocking read on the receive thread, and Interrupt ends its Wait. Calling this
		/// while Idle throws StateLogicException.
		/// </summary>
		public void Disconnect() {
			// We have to do a state transition.
			lock (stateLock) {
				// We perform the state transition.
				currentStateLogic.Disconnect();

				// We report the state transition.
				Monitor.PulseAll(stateLock);
			}

			// We close the TCP socket.
			CloseTcpSocket();

			// We stop the receive thread.
			StopReceiveThread();
		}

		/// <summary>
		/// The frame's SequenceNumber is overwritten on each call. A write failure leaves the
		/// socket in ErrorDetected, with the TCP socket closed and the receive thread stopped.
		/// </summary>
		public void SendFrame(Frame frame) {
			if (State != FrameSocketState.Connected) {
				throw new FrameSocketException("Frame could not be sent because the socket is not connected.");
			}

			// We **have** to send it.
			try {
				SendFrameSynchronously(frame);
			} catch (TcpStreamIoException ex) {
				// We have to do a state transition.
				lock (stateLock) {
					// We perform the state transition.
					currentStateLogic.HandleError();

					// We report the state transition.
					Monitor.PulseAll(stateLock);
				}

				// We close the TCP socket.
				CloseTcpSocket();

				// We stop the receive thread.
				StopReceiveThread();

				// We report the failure.
				throw new FrameSocketException("An error occurred when sending frame.", ex);
			}
		}

		/// <summary>
		/// Blocks until a Data frame is queued. Once the state is final, frames still in the queue
		/// are not returned and the call throws instead.
		/// </summary>
		public Frame ReceiveFrame() {
			if (State != FrameSocketState.Connected) {
				throw new FrameSocketException("Frame could not be received because the socket is not connected.");
			}

			// We have to wait for operation possibility or error occurrence
			bool operationPossible = false;
			bool errorOccurred = false;
			Exception lastException = null;
			Frame frame = null;
			lock (stateLock) {
				while (!CanReceiveFrameProceed(out operationPossible, out errorOccurred)) {
					// Wait releases the lock. The condition is checked again because PulseAll
					// wakes every waiter, and another caller may take the frame first.
					Monitor.Wait(stateLock);
				}

				// We perform receiving if operation is possible.
				if (operationPossible) {
					// The emptiness check and every dequeue run under stateLock, so the queue
					// still holds a frame here.
					receiveQueue.TryDequeue(out frame);

					// We report that receiving have been done.
					Monitor.PulseAll(stateLock);
				}

				// We perform error information retrieval if error occurred.
				if (errorOccurred) {
					// Only the receive thread sets receiveException, so after Disconnect or a send
					// failure this can be null.
					lastException = receiveException;
				}
			}

			if (errorOccurred) {
				throw new FrameSocketException("An error occurred when receiving frame.", lastException);
			}

			// We return received frame.
			return frame;
		}

		/// <summary>
		/// Never waits for a frame. While Connected it returns at once, with false on an empty
		/// queue. A final state makes it throw.
		/// </summary>
		public bool TryReceiveFrame(out Frame frame) {
			if (State != FrameSocketState.Connected) {
				throw new FrameSocketException("Frame could not be received because the socket is not connected.");
			}

			// We have to wait for operation possibility or error occurrence.
			bool operationPossible = false;
			bool errorOccurred = false;
			Exception lastException = null;
			bool frameReceived = false;
			frame = null;
			lock (stateLock) {
				while (!CanTryReceiveFrameProceed(out operationPossible, out errorOccurred)) {
					Monitor.Wait(stateLock);
				}

				// We perform receiving if operation is possible.
				if (operationPossible) {
					frameReceived = receiveQueue.TryDequeue(out frame);

					// We report that receiving have been done.
					Monitor.PulseAll(stateLock);
				}

				// We perform error information retrieval if error occurred.
				if (errorOccurred) {
					lastException = receiveException;
				}
			}

			if (errorOccurred) {
				throw new FrameSocketException("An error occurred when trying to receive frame.", lastException);
			}

			// We return the status of frame retrieval.
			return frameReceived;
		}

		/// <summary>
		/// Endpoints are filled in as far as possible and stay null when they are not IPv4. They
		/// never stop the attachment.
		/// </summary>
		internal void AttachTcpSocket(Socket tcpSocketToBeAttached) {
			tcpSocket = tcpSocketToBeAttached;

			try {
				IPEndPoint tcpSocketLocalIpEndpoint = (tcpSocketToBeAttached.LocalEndPoint as IPEndPoint);
				localEndpoint = FramedTransportHelper.ConvertIpEndpointToTransportEndpoint(tcpSocketLocalIpEndpoint);
			} catch (Exception) {
				localEndpoint = null;
			}

			try {
				IPEndPoint tcpSocketRemoteIpEndpoint = (tcpSocketToBeAttached.RemoteEndPoint as IPEndPoint);
				remoteEndpoint = FramedTransportHelper.ConvertIpEndpointToTransportEndpoint(tcpSocketRemoteIpEndpoint);
			} catch (Exception) {
				remoteEndpoint = null;
			}

			// The receive thread starts while the socket is Idle and waits on stateLock. The
			// transition to Connected below pulses it, so no frame is read before the state is
			// Connected.
			try {
				// We have to attach the TCP streams.
				AttachTcpStream();

				// We start the receive thread.
				StartReceiveThread();

				// We have to do a state transition.
				lock (stateLock) {
					// We perform the state transition.
					currentStateLogic.FinishConnectionEstablishment();

					// We report the state transition.
					Monitor.PulseAll(stateLock);
				}
			} catch (TcpStreamIoException ex) {
				// We have to do a state transition.
				lock (stateLock) {
					// We perform the state transition.
					currentStateLogic.HandleError();

					// We report the state transition.
					Monitor.PulseAll(stateLock);
				}

				// We close the TCP socket.
				CloseTcpSocket();

				// We stop the receive thread.
				StopReceiveThread();

				// We report the failure.
				throw new FrameSocketException("An error occurred when establishing TCP connection.", ex);
			}
		}

		private bool CanReceiveFrameProceed(out bool operationPossible, out bool errorOccurred) {
			operationPossible = (State == FrameSocketState.Connected) && (!receiveQueue.IsEmpty);
			errorOccurred = (State == FrameSocketState.Disconnected || State == FrameSocketState.ErrorDetected);
			return (operationPossible || errorOccurred);
		}

		private bool CanTryReceiveFrameProceed(out bool operationPossible, out bool errorOccurred) {
			operationPossible = (State == FrameSocketState.Connected);
			errorOccurred = (State == FrameSocketState.Disconnected || State == FrameSocketState.ErrorDetected);
			return (operationPossible || errorOccurred);
		}

		/// <summary>
		/// Proceeds when Connected with fewer than five frames queued, or when the state is final.
		/// Idle or a full queue makes the receive thread wait.
		/// </summary>
		private bool CanRunReceiveLoopProceed(out bool operationPossible, out bool errorOccurred) {
			operationPossible = (State == FrameSocketState.Connected) && (receiveQueue.Count < MaxReceiveQueueLength);
			errorOccurred = (State == FrameSocketState.Disconnected || State == FrameSocketState.ErrorDetected);
			return (operationPossible || errorOccurred);
		}

		private void RunReceiveLoop() {
			bool receivingPossible;
			bool errorOccurred;
			do {
				// We check the possibility of receiving conditions.
				receivingPossible = false;
				errorOccurred = false;
				lock (stateLock) {
					while (!CanRunReceiveLoopProceed(out receivingPossible, out errorOccurred)) {
						try {
							// An Interrupt from StopReceiveThread is swallowed so the loop checks
							// the state again and leaves through errorOccurred.
							Monitor.Wait(stateLock);
						} catch (ThreadInterruptedException) {
						}
					}
				}

				// The read runs outside the lock so senders and receivers are not held up by
				// network waits.
				if (receivingPossible) {
					// We perform the receiving.
					Frame receivedFrame = null;
					// Both kinds of failure record the error, move to ErrorDetected and close the
					// socket. If Disconnect got there first, the state stays Disconnected but the
					// error is still stored.
					try {
						receivedFrame = ReceiveFrameSynchronously();
					} catch (FrameProcessingException ex) {
						// We have to do a state transition.
						lock (stateLock) {
							// We store the error.
							receiveException = ex;

							// We perform the state transition.
							currentStateLogic.HandleError();

							// We report the state transition.
							Monitor.PulseAll(stateLock);
						}

						// We close the TCP socket.
						CloseTcpSocket();

						// We stop the receive loop.
						errorOccurred = true;
					} catch (TcpStreamIoException ex) {
						// We have to do a state transition.
						lock (stateLock) {
							// We store the error.
							receiveException = ex;

							// We perform the state transition.
							currentStateLogic.HandleError();

							// We report the state transition.
							Monitor.PulseAll(stateLock);
						}

						// We close the TCP socket.
						CloseTcpSocket();

						// We stop the receive loop.
						errorOccurred = true;
					}

					// Probe frames are read and dropped. Sequence numbers are not checked.
					if ((!errorOccurred) && (receivedFrame.Type == FrameType.Data)) {
						// We enqueue the result.
						lock (stateLock) {
							receiveQueue.Enqueue(receivedFrame);

							// We report that the frame was enqueued.
							Monitor.PulseAll(stateLock);
						}
					}
				}
			} while (!errorOccurred);

		}

		private void StartReceiveThread() {
			receiveThread = new Thread(RunReceiveLoop) {
				IsBackground = true,
				Name = "FrameSocketReceiveThread"
			};
			receiveThread.Start();
		}

		private void StopReceiveThread() {
			receiveThread.Interrupt();
			receiveThread.Join();
		}

		private void AttachTcpStream() {
			try {
				Stream tcpStream = new NetworkStream(tcpSocket);
				tcpStreamReader = new BinaryReader(tcpStream);
				tcpStreamWriter = new BinaryWriter(tcpStream);
			} catch (IOException ex) {
				throw new TcpStreamIoException("An error occurred when attaching TCP stream.", ex);
			}
		}

		private void CloseTcpSocket() {
			// We have to abort the TCP connection.
			tcpSocket.Close();
		}

		/// <summary>
		/// The number is assigned before ConstructBytes because the header carries it.
		/// </summary>
		private void SendFrameSynchronously(Frame frame) {
			// We prepare the frame.
			frame.SequenceNumber = frameSequenceNumberGenerator.GenerateSequenceNumber();

			// We get the byte representation of the frame.
			byte[] frameBytes = frame.ConstructBytes();

			// We write the byte representation of the frame to TCP stream.
			try {
				// Header and content go out in a single write of the whole array.
				tcpStreamWriter.Write(frameBytes);
			} catch (IOException ex) {
				throw new TcpStreamIoException("An error occurred when writing data to TCP stream.", ex);
			}
		}

		private Frame ReceiveFrameSynchronously() {
			byte[] headerBytes = new byte[Frame.HeaderLength];
			int headerBytesRead = 0;

			// We receive the frame header.
			try {
				int headerBytesReadInStep;
				do {
					// Read may return fewer bytes than asked for. The loop stops at 12 bytes, or
					// when Read returns 0 at end of stream.
					headerBytesReadInStep = tcpStreamReader.Read(headerBytes, headerBytesRead, Frame.HeaderLength - headerBytesRead);
					headerBytesRead += headerBytesReadInStep;
				} while ((headerBytesReadInStep > 0) && (headerBytesRead < Frame.HeaderLength));
			} catch (IOException ex) {
				// Transfer facing interface exceptions to internal ones.
				throw new TcpStreamIoException("An error occurred when reading data from TCP stream.", ex);
			}
			// A peer that closes before or during a header counts as a stream error, not a
			// protocol error.
			if (headerBytesRead < Frame.HeaderLength) {
				// The frame header had to have required length.
				throw new TcpStreamIoException("Not enough bytes could be read from TCP stream to form a frame header.", null);
			}

			// We have to analyze the bytes for header match.
			bool headerRecognized = ((headerBytes[0] == Frame.HeaderMagicByte1) && (headerBytes[1] == Frame.HeaderMagicByte2));
			// The magic bytes are checked before the length field is trusted.
			if (!headerRecognized) {
				// Transfer facing interface exceptions to internal ones.
				string errorMessage = String.Format(
														"Sequence of 0x{0:X2}{1:X2} was not recognized as a valid frame header magic byte sequence.",
														headerBytes[0], headerBytes[1]
													);
				throw new FrameProcessingException(errorMessage);
			}

			// We analyze the bytes for further content frame processing.
			byte frameTypeByte = headerBytes[2];
			int sequenceNumber = FramedTransportHelper.DeserializeInt32(headerBytes, 4);
			int contentLength = FramedTransportHelper.DeserializeInt32(headerBytes, 8);

			// The length is signed, so a field with its top bit set reads as negative and is
			// rejected. All FF bytes, for example, read as -1.
			if (contentLength < 0) {
				string errorMessage = String.Format(
														"Invalid frame content length of {0} was encountered.",
														contentLength
													);
				throw new FrameProcessingException(errorMessage);
			}

			// We receive the golden payload.
			// The buffer grows with the data actually received instead of being allocated up front.
			byte[] contentBytes;
			if (contentLength != 0) {
				using (MemoryStream contentStream = new MemoryStream()) {
					byte[] chunkBytes = new byte[ChunkSize];
					int bytesLeft = contentLength;
					do {
						// Read in chunks.
						int bytesReadInChunk = 0;
						try {
							// Math.Min keeps the read from consuming the next frame's header. A
							// 2500-byte content is read as up to 1024, 1024 and 452 bytes.
							bytesReadInChunk = tcpStreamReader.Read(chunkBytes, 0, Math.Min(bytesLeft, ChunkSize));
						} catch (IOException ex) {
							// Transfer facing interface exceptions to internal ones.
							throw new TcpStreamIoException("An error occurred when reading data from TCP stream.", ex);
						}
						if (bytesReadInChunk == 0) {
							// The connection was closed before the whole content arrived.
							throw new TcpStreamIoException("Not enough bytes could be read from TCP stream to form a frame content.", null);
						}

						// Store the chunk and update left byte number.
						contentStream.Write(chunkBytes, 0, bytesReadInChunk);
						bytesLeft -= bytesReadInChunk;
					} while (bytesLeft != 0);

					contentBytes = contentStream.ToArray();
				}
			} else {
				contentBytes = new byte[0];
			}

			FrameType frameType;
			try {
				frameType = FramedTransportHelper.ByteToFrameType(frameTypeByte);
			} catch (Exception) {
				// Transfer facing interface exceptions to internal ones.
				string errorMessage = String.Format(
														"Unknown frame type of 0x{0:X2} was encountered.",
														frameTypeByte
													);
				throw new FrameProcessingException(errorMessage);
			}

			// We construct the result frame.
			Frame resultFrame = new Frame(contentBytes) {
				Type = frameType,
				SequenceNumber = sequenceNumber
			};

			// We return the result frame.
			return resultFrame;
		}

	}

}
