/*
 * Tests the framed transport's client socket against a raw loopback peer: a TcpListener accepts
 * the ClientFrameSocket's connection, and the test writes bytes to it directly. It checks that a
 * bad header is refused with FrameSocketException and the ErrorDetected state, and that a header
 * split over two sends still yields one frame. It also checks that a thread blocked in
 * ServerGate.DequeueSocket is released by Close with a FrameSocketException.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using BrimeTor.Common.CSharp;
using BrimeTor.FramedTransport.CSharp;
using NUnit.Framework;

namespace BrimeTor.Orc.CSharp.Tests
{
	/// <summary>
	/// The fixture-wide timeout bounds every test, since a receive that never returns would
	/// otherwise hang the run.
	/// </summary>
	[TestFixture, Timeout(10000)]
	public class FrameSocketTests
	{
		[Test]
		public void FrameWithBadHeaderIsRefused()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				var socket = new ClientFrameSocket();
				socket.Connect(new TransportEndpointDefinition("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
				using (Socket peer = listener.AcceptSocket())
				{
					peer.Send(new byte[] { (byte)'X', (byte)'Y', 1, 0, 0, 0, 0, 1, 0, 0, 0, 0 });

					Assert.Throws<FrameSocketException>(() => socket.ReceiveFrame());
					Assert.That(socket.State, Is.EqualTo(FrameSocketState.ErrorDetected));
				}
			}
			finally
			{
				listener.Stop();
			}
		}

		[Test]
		public void FrameWithHeaderInTwoPiecesIsReceived()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				var socket = new ClientFrameSocket();
				socket.Connect(new TransportEndpointDefinition("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
				using (Socket peer = listener.AcceptSocket())
				{
					peer.Send(new byte[] { (byte)'F', (byte)'T', 1, 0, 0 });
					// The pause makes it likely that the first five bytes arrive alone, so
					// ReceiveFrame has to wait for the rest of the header.
					Thread.Sleep(200);
					peer.Send(new byte[] { 0, 0, 1, 0, 0, 0, 1, 42 });

					Assert.That(socket.ReceiveFrame().Content, Is.EqualTo(new byte[] { 42 }));
					Assert.That(socket.State, Is.EqualTo(FrameSocketState.Connected));
				}
			}
			finally
			{
				listener.Stop();
			}
		}

		[Test]
		public void WaitingForSocketEndsWhenGateCloses()
		{
			var gate = new ServerGate();
			gate.Open(new TransportEndpointDefinition("127.0.0.1", 0));
			var waiting = Task.Run(() => gate.DequeueSocket());
			// The sleep gives the task time to block inside DequeueSocket before Close is called.
			Thread.Sleep(200);

			gate.Close();

			// GetAwaiter().GetResult() rethrows the task's own exception instead of an
			// AggregateException, so Assert.Throws sees FrameSocketException.
			Assert.Throws<FrameSocketException>(() => waiting.GetAwaiter().GetResult());
		}
	}
}
