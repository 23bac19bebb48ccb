// Stand-in for the vendor's Sky RPC framework (assembly Sky): the client end of a connection to a
// service over TCP, carrying calls, their responses and events in the stand-in's own frames.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Sky.Exceptions.Infrastructure;

namespace Sky.Rpc
{
	public interface IChannel
	{
		bool IsConnected { get; }
		void Disconnect();
	}

	public static class ChannelFactory
	{
		/// <summary>
		/// Connects to a service at "host:port"; throws InfrastructureException when it cannot.
		/// </summary>
		public static IChannel CreateAndConnectChannel(string endPoint)
		{
			int colon = endPoint == null ? -1 : endPoint.LastIndexOf(':');
			int port;
			if (colon <= 0 || !int.TryParse(endPoint.Substring(colon + 1), out port))
			{
				throw new InfrastructureException($"The end point \"{endPoint}\" is not of the form host:port.");
			}
			string host = endPoint.Substring(0, colon);
			try
			{
				var tcpClient = new TcpClient();
				tcpClient.NoDelay = true;
				tcpClient.Connect(host, port);
				return new TcpChannel(tcpClient, endPoint);
			}
			catch (SocketException exception)
			{
				throw new InfrastructureException($"Cannot connect to {endPoint}: {exception.Message}", exception);
			}
		}
	}

	internal sealed class TcpChannel : IChannel
	{
		sealed class PendingCall
		{
			public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
			public byte[] Payload;
		}

		readonly TcpClient tcpClient;
		readonly NetworkStream stream;
		readonly string endPoint;
		readonly object writeLock = new object();
		readonly ConcurrentDictionary<long, PendingCall> pendingCalls = new ConcurrentDictionary<long, PendingCall>();
		readonly ConcurrentDictionary<long, Action<BinaryReader>> subscriptions = new ConcurrentDictionary<long, Action<BinaryReader>>();
		readonly BlockingCollection<byte[]> events = new BlockingCollection<byte[]>();
		long lastId;
		volatile bool connected = true;

		public TcpChannel(TcpClient tcpClient, string endPoint)
		{
			this.tcpClient = tcpClient;
			this.endPoint = endPoint;
			stream = tcpClient.GetStream();
			new Thread(ReadLoop) { IsBackground = true, Name = "Sky channel " + endPoint }.Start();
			// Events are handed to subscribers in order on a thread of their own, so a subscriber
			// may call the service again while the reader goes on.
			new Thread(DispatchEvents) { IsBackground = true, Name = "Sky events " + endPoint }.Start();
		}

		public bool IsConnected => connected;

		public void Disconnect()
		{
			Close();
		}

		public long NextId()
		{
			return Interlocked.Increment(ref lastId);
		}

		/// <summary>
		/// Sends a message that expects a response and waits for it; returns the response payload
		/// after its kind byte and call id.
		/// </summary>
		public BinaryReader Request(long callId, byte[] message, string what)
		{
			var pending = new PendingCall();
			pendingCalls[callId] = pending;
			try
			{
				Send(message, what);
				pending.Done.Wait();
			}
			finally
			{
				pendingCalls.TryRemove(callId, out pending);
			}
			if (pending.Payload == null)
			{
				throw new InfrastructureException($"{what} failed: the connection to {endPoint} was closed.");
			}
			var reader = new BinaryReader(new MemoryStream(pending.Payload));
			reader.ReadByte();
			reader.ReadInt64();
			return reader;
		}

		public void Send(byte[] message, string what)
		{
			if (!connected)
			{
				throw new InfrastructureException($"{what} failed: the channel to {endPoint} is closed.");
			}
			try
			{
				lock (writeLock)
				{
					Wire.WriteFrame(stream, message);
				}
			}
			catch (Exception exception) when (exception is IOException || exception is ObjectDisposedException)
			{
				Close();
				throw new InfrastructureException($"{what} failed: the connection to {endPoint} was lost.", exception);
			}
		}

		public void AddSubscription(long subscriptionId, Action<BinaryReader> onEvent)
		{
			subscriptions[subscriptionId] = onEvent;
		}

		public void RemoveSubscription(long subscriptionId)
		{
			Action<BinaryReader> removed;
			subscriptions.TryRemove(subscriptionId, out removed);
		}

		void ReadLoop()
		{
			try
			{
				byte[] payload;
				while ((payload = Wire.ReadFrame(stream)) != null)
				{
					var kind = (MessageKind)payload[0];
					if (kind == MessageKind.Response)
					{
						PendingCall pending;
						if (pendingCalls.TryGetValue(BitConverter.ToInt64(payload, 1), out pending))
						{
							pending.Payload = payload;
							pending.Done.Set();
						}
					}
					else if (kind == MessageKind.Event)
					{
						events.Add(payload);
					}
				}
			}
			catch (Exception)
			{
				// A broken connection ends the channel like a closed one.
			}
			Close();
		}

		void DispatchEvents()
		{
			foreach (byte[] payload in events.GetConsumingEnumerable())
			{
				var reader = new BinaryReader(new MemoryStream(payload));
				reader.ReadByte();
				Action<BinaryReader> onEvent;
				if (subscriptions.TryGetValue(reader.ReadInt64(), out onEvent))
				{
					try
					{
						onEvent(reader);
					}
					catch (Exception)
					{
						// A failing subscriber must not stop the delivery to the others.
					}
				}
			}
		}

		void Close()
		{
			if (!connected)
			{
				return;
			}
			connected = false;
			try
			{
				tcpClient.Close();
			}
			catch (Exception)
			{
			}
			events.CompleteAdding();
			foreach (KeyValuePair<long, PendingCall> pending in pendingCalls)
			{
				pending.Value.Done.Set();
			}
		}
	}
}
