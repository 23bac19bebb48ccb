/*
 * Runs GreeterServer and GreeterClient against each other on a fresh loopback port for every test;
 * SetUp starts the server endpoint and connects the client, and TearDown disconnects before
 * stopping. One test walks through a successful call, a call the server rejects, and a stream
 * impulse sent from server to client. The other drops the server's connections and checks that the
 * client's next call still gets its answer.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Serialization.CSharp;
using NUnit.Framework;

namespace BrimeTor.Orc.CSharp.Tests
{
	[TestFixture, Timeout(30000)]
	public class OrcEndpointTests
	{
		private GreeterServer server;
		private IServerEndpoint serverEndpoint;
		private GreeterClient client;

		[SetUp]
		public void StartServerAndConnectClient()
		{
			int port = FreeLoopbackPort();
			server = new GreeterServer();
			serverEndpoint = EndpointFactory.CreateServerEndpoint(server, new TransportEndpointDefinition("127.0.0.1", port));
			serverEndpoint.Start();
			client = new GreeterClient();
			client.Connect("127.0.0.1", port);
		}

		[TearDown]
		public void DisconnectAndStop()
		{
			client.Disconnect();
			serverEndpoint.Stop();
		}

		[Test]
		public void ClientCallsGetsErrorAndReceivesStreamImpulse()
		{
			CallResponse response = client.PerformCall(GreeterClient.Call("Greet", "world"));
			// Results arrive serialized, so the test deserializes them before reading Value.
			new BasicValueDeserializer().DeserializeValues(response.Result);
			Assert.That(response.Result.Value, Is.EqualTo("Hello, world"));

			// The server's ApplicationServerException reaches the client as the same type with the
			// same message.
			var error = Assert.Throws<ApplicationServerException>(() => client.PerformCall(GreeterClient.Call("Shout", "world")));
			Assert.That(error.Message, Is.EqualTo("Unknown method Shout"));

			client.OpenStream(new StreamOpenRequest { ObjectId = "Greeter", OutletName = "Ticks" });
			// Take blocks until the server has handled the open request, and it yields the stream
			// id the impulse must carry.
			WideStreamId stream = server.OpenedStreams.Take();
			var data = new StreamImpulseData();
			data.AddValue(DataType.String, "tick");
			new BasicValueSerializer().SerializeValues(data);
			serverEndpoint.TransmitStreamImpulse(new StreamImpulse { WideStreamId = stream, Data = data });
			// TryTake waits up to five seconds for the client adapter to receive the impulse.
			Assert.That(client.Impulses.TryTake(out string impulse, 5000), Is.True);
			Assert.That(impulse, Is.EqualTo("tick"));
		}

		[Test]
		public void ClientSessionRecoversAfterItsConnectionDrops()
		{
			serverEndpoint.DropConnections();

			// The call runs on a task so that a hang shows up as a failed ten-second wait rather
			// than only as the fixture timeout.
			Task<CallResponse> call = Task.Run(() => client.PerformCall(GreeterClient.Call("Greet", "again")));
			Assert.That(call.Wait(10000), Is.True, "the call did not finish after the connection dropped");
			new BasicValueDeserializer().DeserializeValues(call.Result.Result);
			Assert.That(call.Result.Result.Value, Is.EqualTo("Hello, again"));
			// After recovery exactly one client is counted as active.
			Assert.That(serverEndpoint.NumberOfActiveClients, Is.EqualTo(1));
		}

		/// <summary>
		/// Binding to port 0 makes the OS pick a free port, which is released at once for the
		/// server endpoint to bind.
		/// </summary>
		private static int FreeLoopbackPort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}
}
