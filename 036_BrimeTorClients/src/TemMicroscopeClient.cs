/*
 * Connects to a TemMicroscope server, authenticates, and then passes calls and data streams
 * between the server and the client-side subsystem objects. The constructor builds the object
 * registrar, the stream tracker, the endpoint and the value serializers, and only then creates the
 * subsystem objects, which all share this client. Every Connect overload tries the endpoint first,
 * turns any failure into an ApiException, and runs authentication only after a connection
 * succeeds. Calls serialize their parameters, go through the endpoint, and have their results
 * deserialized. Streams are tied to a registered target object when opened, so later impulses can
 * be routed to it by stream id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BrimeTor.Clients._TemMicroscope;
using BrimeTor.Clients.TemMicroscope;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.CSharp;
using BrimeTor.Orc.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Presentation.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Clients
{
	/// <summary>Represents a client connection to the TemMicroscope system.</summary>
	public class TemMicroscopeClient : IApplicationClientAdapter, ICallEngine, IAbortableCallEngine, IStreamEngine
	{
		/// <summary>Initializes a new instance of the TemMicroscopeClient connection class.</summary>
		/// <param name="configuration">The client configuration.</param>
		public TemMicroscopeClient(ClientConfiguration configuration = null)
		{
			// The endpoint factory is given this instance, so the registrar and tracker are
			// created before the endpoint exists.
			this.objectRegistrar = new ApplicationClientObjectRegistrar();
			this.streamTracker = new StreamTracker();

			// The configuration may be null because the constructor parameter defaults to null;
			// the factory receives it unchanged.
			Endpoint = EndpointFactory.CreateClientEndpoint(this, configuration);

			// Must run before any call is made, because PerformCall and TransmitStreamImpulse use
			// the serializer fields it assigns.
			this.InitializeSerialization();

			var thisClient = this;

			// Each subsystem object receives the same client, so every subsystem shares one
			// endpoint and one connection.
			this.AutoFunctions = new AutoFunctions(thisClient);
			this.Detectors = new Detectors(thisClient);
			this.Optics = new Optics(thisClient);
			this.Specimen = new Specimen(thisClient);
			this.Acquisition = new Acquisition(thisClient);
			this.Analysis = new Analysis(thisClient);
			this.Vacuum = new Vacuum(thisClient);
			this.Service = new Service(thisClient);
			this.State = new State(thisClient);
		}

		/// <summary>Gets TemMicroscope AutoFunctions interface.</summary>
		public IAutoFunctions AutoFunctions { get; private set; }

		/// <summary>Gets TemMicroscope Detectors interface.</summary>
		public IDetectors Detectors { get; private set; }

		/// <summary>Gets TemMicroscope Optics interface.</summary>
		public IOptics Optics { get; private set; }

		/// <summary>Gets TemMicroscope Specimen interface.</summary>
		public ISpecimen Specimen { get; private set; }

		/// <summary>Gets TemMicroscope Acquisition interface.</summary>
		public IAcquisition Acquisition { get; private set; }

		/// <summary>Gets TemMicroscope Analysis interface.</summary>
		public IAnalysis Analysis { get; private set; }

		/// <summary>Gets TemMicroscope Vacuum interface.</summary>
		public IVacuum Vacuum { get; private set; }

		/// <summary>Gets TemMicroscope Service interface.</summary>
		public IService Service { get; private set; }

		/// <summary>Gets TemMicroscope State interface.</summary>
		public IState State { get; private set; }

		/// <summary>Gets the name of the application the client is connected to.</summary>
		public string ApplicationName => "TemMicroscope";

		/// <summary>The default transport endpoint used for establishing connection with the Application server.</summary>
		public static readonly TransportEndpointDefinition DefaultTransportEndpoint = new TransportEndpointDefinition("192.168.0.1", 7521);

		/// <summary>
		/// Assigned once in the constructor; every connect, call and stream operation goes through
		/// this single endpoint.
		/// </summary>
		internal IClientEndpoint Endpoint { get; private set; }
		internal ApplicationClientObjectRegistrar ObjectRegistrar => this.objectRegistrar;

		#region Connection

		/// <summary>Connects to the Application using the default host address and port number. To connect to a specific host address and port number use a different overload of this method.</summary>
		public void Connect()
		{
			// HandleConnectException always throws, so AuthenticateClient below is reached only
			// when TryConnect succeeds.
			try
			{
				this.TryConnect(DefaultTransportEndpoint);
			}
			catch (Exception ex)
			{
				this.HandleConnectException(ex, DefaultTransportEndpoint);
			}

			this.AuthenticateClient();
		}

		/// <summary>Connects to a specific host (AllAutomation object control server) using its IP address or host name.</summary>
		/// <param name="host">The IP address or host name.</param>
		/// <remarks>It is assumed host application server is running at this address at the default port number.</remarks>
		public void Connect(string host)
		{
			// Uses the port of DefaultTransportEndpoint with the given host, so Connect("host")
			// connects to port 7521 on that host.
			this.Connect(host, DefaultTransportEndpoint.Port);
		}

		/// <summary>Connects to a specific host (AllAutomation object control server) using its IP address or host name and port number.</summary>
		/// <param name="host">The IP address or host name.</param>
		/// <param name="port">The port number.</param>
		public void Connect(string host, int port)
		{
			var serverTransportEndpoint = new TransportEndpointDefinition(host, port);

			this.Connect(serverTransportEndpoint);
		}

		/// <summary>Connects to a specific host (AllAutomation object control server) using the specified transport endpoint.</summary>
		/// <param name="serverTransportEndpoint">The server transport endpoint.</param>
		public void Connect(TransportEndpointDefinition serverTransportEndpoint)
		{
			try
			{
				this.TryConnect(serverTransportEndpoint);
			}
			catch (Exception ex)
			{
				this.HandleConnectException(ex, serverTransportEndpoint);
			}

			this.AuthenticateClient();
		}

		/// <summary>Tries to connect to the Application using any of the endpoints in the given list. Processing stops at the first connection endpoint that succeeds.</summary>
		/// <param name="serverTransportEndpoints">The server transport endpoints.</param>
		public void Connect(IEnumerable<TransportEndpointDefinition> serverTransportEndpoints)
		{
			// Builds a list once so the code can read the count, index into it, and compare the
			// index with the last position; a null sequence makes ToList throw before any
			// connection attempt.
			var endpointList = serverTransportEndpoints.ToList();

			// With no endpoints there is nothing to try, so this logs the error and throws an
			// ApiException wrapping an ArgumentException that names the parameter.
			if (endpointList.Count == 0)
			{
				var message = "Client cannot establish connection because no server endpoint was given.";

				this.Logger.LogError(message, null);
				throw new ApiException(ApiErrorCode.ConnectionFailed, message, new ArgumentException(message, nameof(serverTransportEndpoints)));
			}

			// Tries endpoints in order. Example with three endpoints: the first fails and is
			// logged as a notification, the second connects and the loop breaks, so the third is
			// never tried. If all three fail, only the third failure is thrown.
			for (var index = 0; index < endpointList.Count; index++)
			{
				var serverTransportEndpoint = endpointList[index];

				try
				{
					this.TryConnect(serverTransportEndpoint);

					// Stops after the first successful connection, so later endpoints are not
					// contacted.
					break;
				}
				catch (Exception ex)
				{
					// Only the final endpoint's failure is rethrown as an ApiException; earlier
					// failures are just logged.
					if (index == endpointList.Count - 1)
					{
						this.HandleConnectException(ex, serverTransportEndpoint);
					}
					else
					{
						this.Logger.LogNotification($"Client tried to connect to {serverTransportEndpoint} and failed.");
					}
				}
			}

			// Reached only after some endpoint connected, because a failure on the last endpoint
			// throws out of the loop.
			this.AuthenticateClient();
		}

		/// <summary>Gets the string representation of the connected server endpoint.</summary>
		public string ServerHost
		{
			get
			{
				// Returns null instead of throwing when the endpoint reports no server host.
				var endpoint = this.Endpoint.ServerHost;
				var endpointString = endpoint?.ToString(false);

				return endpointString;
			}
		}

		/// <summary>
		/// Looks up the client-domain logger from the shared Logging registry on every access; no
		/// logger is stored in this instance.
		/// </summary>
		private ILogger Logger => Logging.Loggers[LogDomain.Client];

		private void TryConnect(TransportEndpointDefinition serverTransportEndpoint)
		{
			this.Logger.LogNotification($"Client connecting to {serverTransportEndpoint}...");

			// Any exception from the endpoint passes to the caller unchanged; the public Connect
			// overloads then wrap it.
			this.Endpoint.Connect(serverTransportEndpoint);

			this.Logger.LogNotification($"Client connected to server at {serverTransportEndpoint}.");
		}

		private void AuthenticateClient()
		{
			this.Logger.LogNotification("Authenticating client...");

			// Runs after the transport connection is up; an exception here is not wrapped by
			// HandleConnectException and reaches the caller as thrown.
			TemMicroscopeClientExtensions.AuthenticateClient(this);

			this.Logger.LogNotification("Client authenticated.");
		}

		/// <summary>
		/// Always ends by throwing an ApiException with ApiErrorCode.ConnectionFailed, with the
		/// original exception as inner exception, so callers never continue after it.
		/// </summary>
		private void HandleConnectException(Exception ex, TransportEndpointDefinition serverTransportEndpoint)
		{
			string message;

			// An EndpointException whose cause is State is treated as a second connect on the same
			// instance and gets its own message; every other failure gets the generic message that
			// names the endpoint.
			if (ex is EndpointException && ((EndpointException)ex).Cause == EndpointExceptionCause.State)
			{
				message = "Client cannot connect because it has already been connected before. Please create a new client instance to create a new connection.";
			}
			else
			{
				message = $"Client cannot establish connection with server at {serverTransportEndpoint}.";
			}

			this.Logger.LogError(message, ex);

			throw new ApiException(ApiErrorCode.ConnectionFailed, message, ex);
		}

		#endregion

		#region Disconnection

		/// <summary>Disconnects from the Application.</summary>
		public void Disconnect()
		{
			// Any disconnect failure is logged and wrapped in an ApiException with
			// ConnectionFailed, the same error code used for connect failures.
			try
			{
				this.Endpoint.Disconnect();
			}
			catch (Exception ex)
			{
				var message = "Client cannot disconnect.";

				this.Logger.LogError(message, ex);
				throw new ApiException(ApiErrorCode.ConnectionFailed, message, ex);
			}

			this.Logger.LogNotification("Client disconnected");
		}

		#endregion

		#region Calls

		/// <summary>
		/// Sends one call in three stages, each logged against the call's WideCallId on failure.
		/// Failures to serialize the parameters or deserialize the result are wrapped in
		/// MarshallingException. Transport failures are rethrown unchanged with their original
		/// stack. LogCallLeave runs only when all three stages succeed.
		/// </summary>
		public CallResponse PerformCall(CallRequest callRequest)
		{
			ApplicationClientLoggingHelper.LogCallEnter(callRequest);

			try
			{
				// Parameters are serialized before the request reaches the endpoint; a failure
				// here means nothing was sent.
				this.valueSerializer.SerializeValues(callRequest.Parameters);
			}
			catch (Exception ex)
			{
				ApplicationClientLoggingHelper.LogCallError(callRequest.WideCallId, ex);

				throw new MarshallingException(ex);
			}

			CallResponse callResponse;

			try
			{
				// The endpoint is used through its ICallEngine interface, which this class also
				// implements, so callers see the same contract.
				callResponse = ((ICallEngine)this.Endpoint).PerformCall(callRequest);
			}
			catch (Exception ex)
			{
				ApplicationClientLoggingHelper.LogCallError(callRequest.WideCallId, ex);

				throw;
			}

			try
			{
				// The result is deserialized with the registered structure, list and handle
				// constructors before it is returned, so callers such as TryAbortPendingCall read
				// typed values.
				this.valueDeserializer.DeserializeValues(callResponse.Result);
			}
			catch (Exception ex)
			{
				ApplicationClientLoggingHelper.LogCallError(callRequest.WideCallId, ex);

				throw new MarshallingException(ex);
			}

			ApplicationClientLoggingHelper.LogCallLeave();

			return callResponse;
		}

		#endregion

		#region Streaming

		/// <summary>
		/// The target object is looked up before the stream is opened, so an unknown object id
		/// fails before the endpoint is asked to open anything. The tracker is keyed by the stream
		/// id from the response, which later impulses carry. Failures are logged with the request's
		/// stream id and rethrown.
		/// </summary>
		public StreamOpenResponse OpenStream(StreamOpenRequest streamOpenRequest)
		{
			ApplicationClientLoggingHelper.LogStreamOpenStart(streamOpenRequest);

			StreamOpenResponse streamOpenResponse;

			try
			{
				var streamTargetObject = this.ObjectRegistrar.LookupStreamTarget(streamOpenRequest.ObjectId);

				streamOpenResponse = this.Endpoint.AsStreamEngine().OpenStream(streamOpenRequest);

				this.streamTracker.AssociateStreamEngine(streamOpenResponse.WideStreamId, streamTargetObject.AsStreamEngine());
			}
			catch (Exception ex)
			{
				ApplicationClientLoggingHelper.LogStreamControlError(streamOpenRequest.WideStreamId, ex);

				throw;
			}

			ApplicationClientLoggingHelper.LogStreamOpenFinish();

			return streamOpenResponse;
		}

		/// <summary>
		/// The stream is removed from the tracker before the endpoint closes it; if removal throws,
		/// the endpoint close is not attempted, and the error is logged and rethrown.
		/// </summary>
		public void CloseStream(StreamCloseRequest streamCloseRequest)
		{
			ApplicationClientLoggingHelper.LogStreamCloseStart(streamCloseRequest);

			try
			{
				this.streamTracker.DissociateStreamEngine(streamCloseRequest.WideStreamId);

				this.Endpoint.AsStreamEngine().CloseStream(streamCloseRequest);
			}
			catch (Exception ex)
			{
				ApplicationClientLoggingHelper.LogStreamControlError(streamCloseRequest.WideStreamId, ex);

				throw;
			}

			ApplicationClientLoggingHelper.LogStreamCloseFinish(streamCloseRequest.WideStreamId);
		}

		/// <summary>
		/// Incoming stream data is deserialized first, then passed to the stream engine recorded
		/// for that stream id in OpenStream. Deserialization failures are logged and wrapped in
		/// MarshallingException.
		/// </summary>
		public void TransmitStreamImpulse(StreamImpulse streamImpulse)
		{
			try
			{
				this.valueDeserializer.DeserializeValues(streamImpulse.Data);
			}
			catch (Exception ex)
			{
				ApplicationClientLoggingHelper.LogStreamTransmissionError(streamImpulse.WideStreamId, ex);

				throw new MarshallingException(ex);
			}

			try
			{
				var streamEngine = this.streamTracker.LookupStreamEngine(streamImpulse.WideStreamId);

				streamEngine.TransmitStreamImpulse(streamImpulse);
			}
			catch (StreamRoutingException)
			{
				// Routing failures are rethrown without the transmission-error log; every other
				// exception is logged and then rethrown.
				throw;
			}
			catch (Exception ex)
			{
				ApplicationClientLoggingHelper.LogStreamTransmissionError(streamImpulse.WideStreamId, ex);

				throw;
			}
		}

		/// <summary>
		/// Sends an infrastructure request through PerformCall, so it gets the same serialization,
		/// logging and error wrapping as any other call. The deserialized result value must be a
		/// boolean, or the cast throws.
		/// </summary>
		public bool TryAbortPendingCall()
		{
			var callRequest = InfrastructureCall.ConstructRequest(InfrastructureCallMethod.TryAbortPendingCall);
			var callResponse = this.PerformCall(callRequest);

			return (bool)callResponse.Result.Value;
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Constructors are registered on the concrete AdvancedValueDeserializer before it is
		/// stored behind the IValueDeserializer interface, so all registration is done before any
		/// call can use it.
		/// </summary>
		private void InitializeSerialization()
		{
			var valueSerializer = new AdvancedValueSerializer();
			var valueDeserializer = new AdvancedValueDeserializer();

			this.RegisterStructureAndListConstructors(valueDeserializer);

			this.valueSerializer = valueSerializer;
			this.valueDeserializer = valueDeserializer;
		}

		private IValueSerializer valueSerializer;
		private IValueDeserializer valueDeserializer;

		/// <summary>
		/// Maps server type identifiers to local factories in three groups: structures by name,
		/// lists by element type, and dynamic object handles by name plus an id. For example, a
		/// structure named "StagePosition" is rebuilt with new StagePosition(). A type missing from
		/// these tables has no local constructor here.
		/// </summary>
		private void RegisterStructureAndListConstructors(AdvancedValueDeserializer deserializer)
		{
			deserializer.RegisterStructureConstructor("Region", () => new Region());
			deserializer.RegisterStructureConstructor("Rectangle", () => new Rectangle());
			deserializer.RegisterStructureConstructor("StagePosition", () => new StagePosition());
			deserializer.RegisterStructureConstructor("StageVelocity", () => new StageVelocity());
			deserializer.RegisterStructureConstructor("CameraLengthData", () => new CameraLengthData());
			deserializer.RegisterStructureConstructor("MagnificationData", () => new MagnificationData());
			deserializer.RegisterStructureConstructor("Limits", () => new Limits());
			deserializer.RegisterStructureConstructor("Point", () => new Point());
			deserializer.RegisterStructureConstructor("Aperture", () => new Aperture());
			deserializer.RegisterStructureConstructor("Unit", () => new Unit());
			deserializer.RegisterStructureConstructor("ValueAndType", () => new ValueAndType());
			deserializer.RegisterStructureConstructor("ImageMatch", () => new ImageMatch());
			deserializer.RegisterStructureConstructor("AdornedImageMetadata", () => new AdornedImageMetadata());
			deserializer.RegisterStructureConstructor("AdornedImage", () => new AdornedImage());
			deserializer.RegisterStructureConstructor("AdornedSpectrum", () => new AdornedSpectrum());
			deserializer.RegisterStructureConstructor("RunBeamTiltAutoFocusSettings", () => new RunBeamTiltAutoFocusSettings());
			deserializer.RegisterStructureConstructor("RunBeamTiltAutoFocusResults", () => new RunBeamTiltAutoFocusResults());
			deserializer.RegisterStructureConstructor("RunStemAutoFocusSettings", () => new RunStemAutoFocusSettings());
			deserializer.RegisterStructureConstructor("RunStemAutoFocusResults", () => new RunStemAutoFocusResults());
			deserializer.RegisterStructureConstructor("RunObjectiveAutoStigmatorSettings", () => new RunObjectiveAutoStigmatorSettings());
			deserializer.RegisterStructureConstructor("RunObjectiveAutoStigmatorResults", () => new RunObjectiveAutoStigmatorResults());
			deserializer.RegisterStructureConstructor("RunAutoComaCorrectionSettings", () => new RunAutoComaCorrectionSettings());
			deserializer.RegisterStructureConstructor("RunAutoComaCorrectionResults", () => new RunAutoComaCorrectionResults());
			deserializer.RegisterStructureConstructor("CameraAcquisitionSettings", () => new CameraAcquisitionSettings());
			deserializer.RegisterStructureConstructor("StemAcquisitionSettings", () => new StemAcquisitionSettings());
			deserializer.RegisterStructureConstructor("MoveToPixelSettings", () => new MoveToPixelSettings());
			deserializer.RegisterStructureConstructor("EdsAcquisitionSettings", () => new EdsAcquisitionSettings());
			deserializer.RegisterStructureConstructor("EdsStreamSettings", () => new EdsStreamSettings());
			deserializer.RegisterStructureConstructor("RunOptiStemSettings", () => new RunOptiStemSettings());
			deserializer.RegisterStructureConstructor("RunOptiStemResults", () => new RunOptiStemResults());
			deserializer.RegisterStructureConstructor("RunImageCorrectorSettings", () => new RunImageCorrectorSettings());
			deserializer.RegisterStructureConstructor("RunImageCorrectorResults", () => new RunImageCorrectorResults());
			deserializer.RegisterStructureConstructor("RunProbeCorrectorSettings", () => new RunProbeCorrectorSettings());
			deserializer.RegisterStructureConstructor("RunProbeCorrectorResults", () => new RunProbeCorrectorResults());
		
			// List factories are keyed either by a plain DataType or by a DataTypeDefinition that
			// pairs a primary id kind with a name. For example, a list of "Aperture" structures
			// becomes a ListApertureWrapper, and a list of Int32 becomes a ListInt32Wrapper.
			deserializer.RegisterListConstructor(DataType.String, () => new ListStringWrapper());
			deserializer.RegisterListConstructor(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), () => new ListDetectorSegmentWrapper());
			deserializer.RegisterListConstructor(new DataTypeDefinition(DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment"), () => new ListEdsDetectorSegmentWrapper());
			deserializer.RegisterListConstructor(new DataTypeDefinition(DataType.StructurePrimaryId, "Aperture"), () => new ListApertureWrapper());
			deserializer.RegisterListConstructor(DataType.Int32, () => new ListInt32Wrapper());
			deserializer.RegisterListConstructor(DataType.Double, () => new ListDoubleWrapper());
			deserializer.RegisterListConstructor(new DataTypeDefinition(DataType.StructurePrimaryId, "CameraLengthData"), () => new ListCameraLengthDataWrapper());
			deserializer.RegisterListConstructor(new DataTypeDefinition(DataType.StructurePrimaryId, "MagnificationData"), () => new ListMagnificationDataWrapper());
			deserializer.RegisterListConstructor(new DataTypeDefinition(DataType.StructurePrimaryId, "AdornedImage"), () => new ListAdornedImageWrapper());
		
			// Each handle factory receives the object id sent by the server and wraps it in the
			// matching handle type, for example "Lens" becomes a LensHandle.
			deserializer.RegisterDynamicObjectHandleConstructor("ApertureMechanism", id => new ApertureMechanismHandle(id));
			deserializer.RegisterDynamicObjectHandleConstructor("ScanningDetector", id => new ScanningDetectorHandle(id));
			deserializer.RegisterDynamicObjectHandleConstructor("DetectorSegment", id => new DetectorSegmentHandle(id));
			deserializer.RegisterDynamicObjectHandleConstructor("EdsDetector", id => new EdsDetectorHandle(id));
			deserializer.RegisterDynamicObjectHandleConstructor("EdsDetectorSegment", id => new EdsDetectorSegmentHandle(id));
			deserializer.RegisterDynamicObjectHandleConstructor("CameraDetector", id => new CameraDetectorHandle(id));
			deserializer.RegisterDynamicObjectHandleConstructor("Lens", id => new LensHandle(id));
			deserializer.RegisterDynamicObjectHandleConstructor("EdsStream", id => new EdsStreamHandle(id));
		}

		#endregion
		
		#region Implementation Details

		// Infrastructure
		protected readonly ApplicationClientObjectRegistrar objectRegistrar;
		/// <summary>
		/// Maps stream ids to the stream engines of their target objects; OpenStream adds entries,
		/// CloseStream removes them, and TransmitStreamImpulse reads them.
		/// </summary>
		protected readonly StreamTracker streamTracker;

		#endregion
	}
}
