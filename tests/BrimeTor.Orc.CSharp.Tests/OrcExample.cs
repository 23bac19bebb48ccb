/*
 * Provides the two application adapters that OrcEndpointTests connects to each other.
 * GreeterServer deserializes incoming parameters, refuses any method but Greet with
 * ApplicationServerException, and returns a serialized string result. It also queues the id of
 * every opened stream so a test can wait for it. GreeterClient creates its own client endpoint in
 * its constructor and forwards calls and stream requests to it. It deserializes each impulse the
 * endpoint hands back and queues the impulse's first value as a string.
 */
using System;
using System.Collections.Concurrent;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Orc.CSharp.Tests
{
	/// <summary>
	/// The README example: a server application that answers "Greet", refuses every other method
	/// and records the streams that clients open.
	/// </summary>
	public class GreeterServer : IApplicationServerAdapter, IStreamEngine
	{
		/// <summary>
		/// A blocking collection, so a test can Take and wait until OpenStream has run.
		/// </summary>
		public readonly BlockingCollection<WideStreamId> OpenedStreams = new BlockingCollection<WideStreamId>();
		public string ApplicationName => "Greeter";
		public void Start() { }
		public void Stop() { }

		public CallResponse PerformCall(CallRequest request)
		{
			// Parameters arrive serialized; deserializing them first lets the indexer read the
			// argument.
			new BasicValueDeserializer().DeserializeValues(request.Parameters);
			if (request.MethodName != "Greet")
				throw new ApplicationServerException("Unknown method " + request.MethodName);
			// For Greet with the argument "world" the result is "Hello, world".
			var result = new CallResult(DataType.String, "Hello, " + request.Parameters[0]);
			// The result is serialized before it is returned, matching the client side, which
			// deserializes it.
			new BasicValueSerializer().SerializeValues(result);
			return new CallResponse(result);
		}

		public StreamOpenResponse OpenStream(StreamOpenRequest request)
		{
			OpenedStreams.Add(request.WideStreamId);
			// The response echoes the requested stream id.
			return new StreamOpenResponse { WideStreamId = request.WideStreamId };
		}

		public void CloseStream(StreamCloseRequest request) { }
		public void TransmitStreamImpulse(StreamImpulse impulse) { }
	}

	/// <summary>
	/// The README example: a client application that owns its endpoint and collects the impulses
	/// the server transmits.
	/// </summary>
	public class GreeterClient : IApplicationClientAdapter, IStreamEngine
	{
		public readonly BlockingCollection<string> Impulses = new BlockingCollection<string>();
		public readonly IClientEndpoint Endpoint;
		/// <summary>
		/// The endpoint gets this instance as its adapter, which is how impulses it receives reach
		/// TransmitStreamImpulse below.
		/// </summary>
		public GreeterClient() { Endpoint = EndpointFactory.CreateClientEndpoint(this); }
		public string ApplicationName => "Greeter";

		public void Connect() => Connect("127.0.0.1");
		public void Connect(string host) => Connect(host, 5000);
		public void Connect(string host, int port) => Connect(new TransportEndpointDefinition(host, port));
		public void Connect(TransportEndpointDefinition server) => Endpoint.Connect(server);
		public void Disconnect() => Endpoint.Disconnect();

		public CallResponse PerformCall(CallRequest request) => Endpoint.PerformCall(request);
		/// <summary>
		/// Always reports that no pending call was aborted.
		/// </summary>
		public bool TryAbortPendingCall() => false;

		public StreamOpenResponse OpenStream(StreamOpenRequest request) => Endpoint.OpenStream(request);
		public void CloseStream(StreamCloseRequest request) => Endpoint.CloseStream(request);

		public void TransmitStreamImpulse(StreamImpulse impulse)
		{
			new BasicValueDeserializer().DeserializeValues(impulse.Data);
			// Only the first value is taken, cast to string; an impulse whose first value is of
			// another type would fail the cast.
			Impulses.Add((string)impulse.Data.GetValue(0));
		}

		/// <summary>
		/// Builds a one-argument request for object Greeter whose parameters are already
		/// serialized, as GreeterServer expects.
		/// </summary>
		public static CallRequest Call(string method, string argument)
		{
			var parameters = new CallParameters();
			parameters.AddParameter(DataType.String, argument);
			new BasicValueSerializer().SerializeValues(parameters);
			return new CallRequest { ObjectId = "Greeter", MethodName = method, Parameters = parameters };
		}
	}
}
