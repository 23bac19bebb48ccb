/*
 * Checks that TemMicroscopeClient.Connect reports an unreachable server as ApiException with
 * ConnectionFailed, wrapping an EndpointException, both for a host and port and for a sequence of
 * endpoint definitions.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using NUnit.Framework;

namespace BrimeTor.Clients.Tests
{
	[TestFixture]
	public class TemMicroscopeClientTests
	{
		[Test, Timeout(20000)]
		public void Connect_NothingListening_ThrowsConnectionFailed()
		{
			// A port that was free a moment ago: bind to port 0, read the port, let it go.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();

			var client = new TemMicroscopeClient();

			// Connecting to the freshly released port should find nothing listening.
			var exception = Assert.Throws<ApiException>(() => client.Connect("127.0.0.1", port));
			Assert.That(exception.ApiErrorCode, Is.EqualTo(ApiErrorCode.ConnectionFailed));
			Assert.That(exception.InnerException, Is.InstanceOf<EndpointException>());
		}

		[Test, Timeout(20000)]
		public void Connect_EndpointsBuiltOnEnumeration_NothingListening_ThrowsConnectionFailed()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();

			var client = new TemMicroscopeClient();
			// Each enumeration of the sequence yields new endpoint objects.
			var endpoints = new[] { port }.Select(p => new TransportEndpointDefinition("127.0.0.1", p));

			// The lazy sequence is passed as it is, so Connect gets different objects each time it
			// enumerates it.
			var exception = Assert.Throws<ApiException>(() => client.Connect(endpoints));
			Assert.That(exception.ApiErrorCode, Is.EqualTo(ApiErrorCode.ConnectionFailed));
			Assert.That(exception.InnerException, Is.InstanceOf<EndpointException>());
		}
	}
}
