/*
 * Runs a real ORC client-server exchange over loopback with logging written to a fresh temp file,
 * then reads that file back through LogFileProcessingService and checks the call records it
 * extracts. The logger is registered for both the Orc and Core domains before any endpoint exists,
 * so the session's records land in the file. The server adapter is a substitute that answers every
 * call with a serialized void result. The client makes one call and disconnects, and the server is
 * stopped before the file is opened for processing.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;
using NSubstitute;
using NUnit.Framework;

namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics.Tests
{
	[TestFixture]
	public class LogFileProcessingServiceTests
	{
		[Test, Timeout(30000)]
		public void OpenFiles_LogOfOrcSession_ListsCallRecordsOfTheSession()
		{
			// A GUID in the name keeps repeated or parallel runs from reading each other's log.
			string logFilePath = Path.Combine(Path.GetTempPath(), "OrcDiagnosticsTest_" + System.Guid.NewGuid().ToString("N") + ".log");
			var logger = new InfraLogger("OrcDiagnosticsTest", logFilePath);
			Logging.RegisterLogger(logger, LogDomain.Orc);
			Logging.RegisterLogger(logger, LogDomain.Core);

			// A short ORC session on loopback: one call from client to server.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// Binding to port 0 lets the OS choose a free port, which is released at once so the
			// server endpoint can bind it.
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			var serverAdapter = Substitute.For<IApplicationServerAdapter>();
			serverAdapter.PerformCall(Arg.Any<CallRequest>()).Returns(_ =>
			{
				var result = new CallResult(DataType.Void, null);
				// The test serializes values itself before they reach the endpoint, here for the
				// result and below for the call parameters.
				new AdvancedValueSerializer().SerializeValues(result);
				return new CallResponse(result);
			});
			IServerEndpoint server = EndpointFactory.CreateServerEndpoint(serverAdapter, new TransportEndpointDefinition("127.0.0.1", port));
			server.Start();
			IClientEndpoint client = EndpointFactory.CreateClientEndpoint(Substitute.For<IApplicationClientAdapter>());
			string sessionId;
			try
			{
				client.Connect(new TransportEndpointDefinition("127.0.0.1", port));
				// Single also asserts that exactly one client session is active after Connect;
				// every record must carry that session's id.
				sessionId = server.ActiveClientsSessionId.Single();
				var parameters = new CallParameters();
				new AdvancedValueSerializer().SerializeValues(parameters);
				client.PerformCall(new CallRequest { ObjectId = "Test", MethodName = "Ping", Parameters = parameters });
				client.Disconnect();
			}
			finally
			{
				server.Stop();
			}

			using (var service = new LogFileProcessingService())
			{
				service.OpenFiles(new[] { logFilePath });

				CallRecord[] callRecords = service.Records.CallRecords.ToArray();
				Assert.That(callRecords.Select(r => r.Operation), Does.Contain("ENTER").And.Contain("REQRCV").And.Contain("LEAVE"));
				Assert.That(callRecords, Has.All.Property("SessionId").EqualTo(sessionId));
				// The one call made has id "1", and no record may belong to any other call.
				Assert.That(callRecords.Select(r => r.CallId).Distinct(), Is.EqualTo(new[] { "1" }));
				// Of all the records, only the request receipt is checked for its side, which must
				// be the server.
				Assert.That(callRecords.Where(r => r.Operation == "REQRCV").Single().CommunicationSide, Is.EqualTo("SERVER"));
				service.CloseFiles();
			}
			File.Delete(logFilePath);
		}
	}
}
