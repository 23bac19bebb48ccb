using System.Net;
using System.Net.Sockets;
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

			var exception = Assert.Throws<ApiException>(() => client.Connect("127.0.0.1", port));
			Assert.That(exception.ApiErrorCode, Is.EqualTo(ApiErrorCode.ConnectionFailed));
			Assert.That(exception.InnerException, Is.InstanceOf<EndpointException>());
		}
	}
}
