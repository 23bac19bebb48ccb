/*
 * Hosts the TemMicroscope application server: it owns a server endpoint, converts call and stream
 * data between wire form and library types, and passes each request to the base implementation
 * class. The constructor builds things in a fixed order: the endpoint, then the serializer pair,
 * then one executor per dynamic-object type, then the feature-area objects, each of which gets a
 * reference to this server. PerformCall deserializes the parameters, runs the call synchronously
 * or asynchronously, then serializes the result. The stream methods follow the same log-and-wrap
 * pattern. Errors are logged against the call or stream id; ApiException passes through unchanged,
 * and any other exception is wrapped in a server or marshalling exception.
 */
namespace BrimeTor.Servers
{
  /// <summary>
  /// Implements the application-server adapter, call engine and stream engine roles in one object,
  /// so the endpoint created in the constructor can use this instance for all three.
  /// </summary>
  public class TemMicroscopeServer : TemMicroscopeServerImplementation, BrimeTor.Orc.Interfaces.CSharp.IApplicationServerAdapter, BrimeTor.Orc.Interfaces.CSharp.ICallEngine, BrimeTor.Orc.Interfaces.CSharp.IStreamEngine
  {
    /// <summary>
    /// Used when the constructor gets a null transport endpoint: any local address on port 7521.
    /// </summary>
    public static readonly BrimeTor.Common.CSharp.TransportEndpointDefinition DefaultTransportEndpoint = new BrimeTor.Common.CSharp.TransportEndpointDefinition(BrimeTor.Common.CSharp.TransportEndpointDefinition.AnyAddress, 7521);
    /// <summary>
    /// Assigned once by InitializeSerialization. It converts call results in PerformCall and
    /// impulse data in TransmitStreamImpulse before they leave the server.
    /// </summary>
    private BrimeTor.Serialization.CSharp .IValueSerializer valueSerializer;
    /// <summary>
    /// Assigned once by InitializeSerialization with all structure, list and handle factories
    /// already registered. PerformCall uses it on every incoming parameter set.
    /// </summary>
    private BrimeTor.Serialization.CSharp .IValueDeserializer valueDeserializer;
    /// <summary>
    /// One executor for each of the thirteen dynamic-object types whose handles are registered in
    /// RegisterStructureAndListConstructors. Each executor is built in the constructor with a
    /// reference to this server.
    /// </summary>
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.ApertureMechanismExecutor apertureMechanismExecutor;
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.BiPrismExecutor biPrismExecutor;
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.BiPrismVoltageExecutor biPrismVoltageExecutor;
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.BiPrismRotationExecutor biPrismRotationExecutor;
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.ScanningDetectorExecutor scanningDetectorExecutor;
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.DetectorSegmentExecutor detectorSegmentExecutor;
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.EdsDetectorExecutor edsDetectorExecutor;
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.EdsDetectorSegmentExecutor edsDetectorSegmentExecutor;
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.CameraDetectorExecutor cameraDetectorExecutor;
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.LensExecutor lensExecutor;
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.AdornedSpectrumImageExecutor adornedSpectrumImageExecutor;
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.PresetRawExecutor presetRawExecutor;
    /// <summary>
    /// The field has the same name as its type. The constructor uses the fully qualified type name
    /// in its new expression, so the two stay distinct.
    /// </summary>
    private BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.XLensAlignmentExecutor XLensAlignmentExecutor;

    /// <summary>
    /// Both arguments are optional. A null transport endpoint falls back to
    /// DefaultTransportEndpoint, while a null configuration is handed to the endpoint factory as it
    /// is.
    /// </summary>
    public TemMicroscopeServer(BrimeTor.Common.CSharp .TransportEndpointDefinition transportEndpoint = null, BrimeTor.Orc.Interfaces.CSharp.ServerConfiguration configuration = null)
    {
      // The endpoint is created first and receives this instance while the serializers, executors
      // and feature areas are still unset. Incoming work therefore belongs after the constructor
      // returns, which is what Start provides.
      Endpoint = BrimeTor.Orc.CSharp.EndpointFactory.CreateServerEndpoint(this, transportEndpoint ?? DefaultTransportEndpoint, configuration);
      // Serialization must exist before the first PerformCall or TransmitStreamImpulse, because
      // both use the fields without a null check.
      InitializeSerialization();
      // A single local alias is passed to every executor and feature-area constructor below, so
      // all of them share this same server instance.
      var __server = this;
      apertureMechanismExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.ApertureMechanismExecutor(__server);
      biPrismExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.BiPrismExecutor(__server);
      biPrismVoltageExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.BiPrismVoltageExecutor(__server);
      biPrismRotationExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.BiPrismRotationExecutor(__server);
      scanningDetectorExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.ScanningDetectorExecutor(__server);
      detectorSegmentExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.DetectorSegmentExecutor(__server);
      edsDetectorExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.EdsDetectorExecutor(__server);
      edsDetectorSegmentExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.EdsDetectorSegmentExecutor(__server);
      cameraDetectorExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.CameraDetectorExecutor(__server);
      lensExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.LensExecutor(__server);
      adornedSpectrumImageExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.AdornedSpectrumImageExecutor(__server);
      presetRawExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.PresetRawExecutor(__server);
      XLensAlignmentExecutor = new BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors.XLensAlignmentExecutor(__server);
      // The feature areas are built after the executors, so by the time the constructor finishes
      // every executor field and every area property is set.
      Acquisition = new BrimeTor.Servers._TemMicroscope.Acquisition(__server);
      Analysis = new BrimeTor.Servers._TemMicroscope.Analysis(__server);
      AutoFunctions = new BrimeTor.Servers._TemMicroscope.AutoFunctions(__server);
      Detectors = new BrimeTor.Servers._TemMicroscope.Detectors(__server);
      Optics = new BrimeTor.Servers._TemMicroscope.Optics(__server);
      Service = new BrimeTor.Servers._TemMicroscope.Service(__server);
      Specimen = new BrimeTor.Servers._TemMicroscope.Specimen(__server);
      State = new BrimeTor.Servers._TemMicroscope.State(__server);
      Vacuum = new BrimeTor.Servers._TemMicroscope.Vacuum(__server);
    }

    /// <summary>
    /// Feature-area properties are internal and have private setters. They are assigned only in the
    /// constructor and stay fixed for the life of the server.
    /// </summary>
    internal BrimeTor.Servers._TemMicroscope.Acquisition Acquisition { get; private set; }

    internal BrimeTor.Servers._TemMicroscope.Analysis Analysis { get; private set; }

    internal BrimeTor.Servers._TemMicroscope.AutoFunctions AutoFunctions { get; private set; }

    internal BrimeTor.Servers._TemMicroscope.Detectors Detectors { get; private set; }

    internal BrimeTor.Servers._TemMicroscope.Optics Optics { get; private set; }

    internal BrimeTor.Servers._TemMicroscope.Service Service { get; private set; }

    internal BrimeTor.Servers._TemMicroscope.Specimen Specimen { get; private set; }

    internal BrimeTor.Servers._TemMicroscope.State State { get; private set; }

    internal BrimeTor.Servers._TemMicroscope.Vacuum Vacuum { get; private set; }

    /// <summary>
    /// Runs one call in four phases: deserialize the parameters, log entry, run the sync or async
    /// implementation, then serialize the result and log the exit. A failure in any phase is logged
    /// under the call's WideCallId and stops the later phases.
    /// </summary>
    public BrimeTor.Orc.Interfaces.CSharp .CallResponse PerformCall(BrimeTor.Orc.Interfaces.CSharp .CallRequest callRequest)
    {
      BrimeTor.Orc.Interfaces.CSharp .CallResponse callResponse;
      try {
        // The return value, if any, is not used. The conversion must therefore take effect on
        // callRequest.Parameters itself before the implementation reads it.
        valueDeserializer.DeserializeValues(callRequest.Parameters);
      } catch(System.Exception deserializationException) {
        // A parameter that cannot be deserialized is logged before LogCallEnter, so that call
        // leaves an error entry but no enter or leave entry.
        BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogCallError(callRequest.WideCallId, deserializationException);
        throw new BrimeTor.Orc.Interfaces.CSharp .Exceptions.MarshallingException(deserializationException);
      }
      BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogCallEnter(callRequest);
      try {
        // IsAsync alone picks the path. For example, a request with IsAsync false goes to
        // PerformCallImplementation, and its response is what gets serialized below.
        if(!callRequest.IsAsync) {
          callResponse = PerformCallImplementation(callRequest);
        } else {
          callResponse = PerformAsyncCallImplementation(callRequest);
        }
      } catch(BrimeTor.Orc.Interfaces.CSharp .Exceptions.ApiException apiException) {
        BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogCallError(callRequest.WideCallId, apiException);
        throw;
      } catch(System.Exception unexpectedException) {
        BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogCallError(callRequest.WideCallId, unexpectedException);
        throw new BrimeTor.Orc.Interfaces.CSharp .Exceptions.ApplicationServerException("An unexpected error occurred in the application server.", unexpectedException);
      }
      try {
        // The result is serialized only after the implementation has finished. If this fails, the
        // work has already been done but the caller receives a MarshallingException instead of the
        // response.
        valueSerializer.SerializeValues(callResponse.Result);
      } catch(System.Exception serializationException) {
        BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogCallError(callRequest.WideCallId, serializationException);
        throw new BrimeTor.Orc.Interfaces.CSharp .Exceptions.MarshallingException(serializationException);
      }
      // The leave entry is logged only when every earlier phase succeeded, so each call that was
      // entered is closed by either this entry or an error entry.
      BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogCallLeave(callRequest.WideCallId);
      return callResponse;
    }

    /// <summary>
    /// Logs the start, opens the stream through the implementation and logs the finish. There is no
    /// value conversion here, so only implementation errors are handled, and they are logged under
    /// WideStreamId.
    /// </summary>
    public BrimeTor.Orc.Interfaces.CSharp .StreamOpenResponse OpenStream(BrimeTor.Orc.Interfaces.CSharp .StreamOpenRequest streamOpenRequest)
    {
      BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogStreamOpenStart(streamOpenRequest);
      BrimeTor.Orc.Interfaces.CSharp .StreamOpenResponse streamOpenResponse;
      try {
        streamOpenResponse = OpenStreamImplementation(streamOpenRequest);
      } catch(BrimeTor.Orc.Interfaces.CSharp .Exceptions.ApiException apiException) {
        // The same pass-through rule as in PerformCall applies: an ApiException keeps its type,
        // and anything else becomes an ApplicationServerException.
        BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogStreamControlError(streamOpenRequest.WideStreamId, apiException);
        throw;
      } catch(System.Exception unexpectedException) {
        BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogStreamControlError(streamOpenRequest.WideStreamId, unexpectedException);
        throw new BrimeTor.Orc.Interfaces.CSharp .Exceptions.ApplicationServerException("An unexpected error occurred in the application server.", unexpectedException);
      }
      // The finish entry and the returned response are reached only when OpenStreamImplementation
      // returned normally.
      BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogStreamOpenFinish(streamOpenRequest.WideStreamId);
      return streamOpenResponse;
    }

    /// <summary>
    /// Mirrors OpenStream for closing. The close-finish entry is written only if
    /// CloseStreamImplementation did not throw.
    /// </summary>
    public void CloseStream(BrimeTor.Orc.Interfaces.CSharp .StreamCloseRequest streamCloseRequest)
    {
      BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogStreamCloseStart(streamCloseRequest);
      try {
        CloseStreamImplementation(streamCloseRequest);
      } catch(BrimeTor.Orc.Interfaces.CSharp .Exceptions.ApiException apiException) {
        BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogStreamControlError(streamCloseRequest.WideStreamId, apiException);
        throw;
      } catch(System.Exception unexpectedException) {
        BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogStreamControlError(streamCloseRequest.WideStreamId, unexpectedException);
        throw new BrimeTor.Orc.Interfaces.CSharp .Exceptions.ApplicationServerException("An unexpected error occurred in the application server.", unexpectedException);
      }
      BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogStreamCloseFinish(streamCloseRequest.WideStreamId);
    }

    /// <summary>
    /// Sends outgoing stream data: the impulse data is serialized first, and only then is the
    /// impulse handed to the endpoint's stream engine.
    /// </summary>
    public void TransmitStreamImpulse(BrimeTor.Orc.Interfaces.CSharp .StreamImpulse streamImpulse)
    {
      try {
        // If serialization fails, nothing is transmitted and the caller gets a
        // MarshallingException. Transmission errors further down are logged with the same
        // WideStreamId.
        valueSerializer.SerializeValues(streamImpulse.Data);
      } catch(System.Exception serializationException) {
        BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogStreamTransmissionError(streamImpulse.WideStreamId, serializationException);
        throw new BrimeTor.Orc.Interfaces.CSharp .Exceptions.MarshallingException(serializationException);
      }
      try {
        // The endpoint is viewed as a stream engine through the helper on every impulse, so this
        // method never holds a stream engine of its own.
        BrimeTor.Presentation.CSharp .StreamingHelper.AsStreamEngine(Endpoint).TransmitStreamImpulse(streamImpulse);
      } catch(BrimeTor.Orc.Interfaces.CSharp .Exceptions.ApiException apiException) {
        BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogStreamTransmissionError(streamImpulse.WideStreamId, apiException);
        throw;
      } catch(System.Exception unexpectedException) {
        BrimeTor.Presentation.CSharp .ApplicationServerLoggingHelper.LogStreamTransmissionError(streamImpulse.WideStreamId, unexpectedException);
        throw new BrimeTor.Orc.Interfaces.CSharp .Exceptions.ApplicationServerException("An unexpected error occurred in the application server.", unexpectedException);
      }
    }

    /// <summary>
    /// A fixed name that identifies this server as "TemMicroscope" to the hosting framework.
    /// </summary>
    public string ApplicationName => "TemMicroscope";

    /// <summary>
    /// Set once in the constructor. Start, Stop and TransmitStreamImpulse all go through this
    /// single endpoint.
    /// </summary>
    internal BrimeTor.Orc.Interfaces.CSharp.IServerEndpoint Endpoint { get; private set; }


    /// <summary>
    /// The implementation is started before the endpoint, so the endpoint only runs once the
    /// implementation side is ready. If StartImplementation throws, Endpoint.Start is never reached
    /// and "Server started" is not logged.
    /// </summary>
    public void Start()
    {
      BrimeTor.Common.CSharp .Logging.Loggers[BrimeTor.Common.CSharp .LogDomain.ApplicationServer].LogNotification("Server starting...");
      StartImplementation();
      Endpoint.Start();
      BrimeTor.Common.CSharp .Logging.Loggers[BrimeTor.Common.CSharp .LogDomain.ApplicationServer].LogNotification("Server started");
    }

    /// <summary>
    /// Shuts down in the reverse order of Start: the endpoint stops first, then the implementation.
    /// The implementation is therefore still running while the endpoint winds down.
    /// </summary>
    public void Stop()
    {
      BrimeTor.Common.CSharp .Logging.Loggers[BrimeTor.Common.CSharp .LogDomain.ApplicationServer].LogNotification("Server stopping...");
      Endpoint.Stop();
      StopImplementation();
      BrimeTor.Common.CSharp .Logging.Loggers[BrimeTor.Common.CSharp .LogDomain.ApplicationServer].LogNotification("Server stopped");
    }

    /// <summary>
    /// The locals are the concrete advanced types, because registration needs
    /// AdvancedValueDeserializer. The interface-typed fields are assigned only after every factory
    /// is registered, so the fields never refer to a partly set-up deserializer.
    /// </summary>
    private void InitializeSerialization()
    {
      var valueSerializer = new BrimeTor.Serialization.CSharp .AdvancedValueSerializer();
      var valueDeserializer = new BrimeTor.Serialization.CSharp .AdvancedValueDeserializer();
      RegisterStructureAndListConstructors(valueDeserializer);
      this.valueSerializer = valueSerializer;
      this.valueDeserializer = valueDeserializer;
    }

    /// <summary>
    /// Fills the three lookup tables the deserializer uses. Structure names map to parameterless
    /// factories, list element types map to list-wrapper factories, and dynamic-object type names
    /// map to handle factories that take an id.
    /// </summary>
    private void RegisterStructureAndListConstructors(BrimeTor.Serialization.CSharp .AdvancedValueDeserializer deserializer)
    {
      // Each lambda builds a fresh object on every call, so deserialized values never share an
      // instance. For example, an incoming value named "StagePosition" becomes a new StagePosition
      // from the library's Structures namespace.
      deserializer.RegisterStructureConstructor("Region", () => new BrimeTor.Libraries.TemMicroscope .Structures.Region());
      deserializer.RegisterStructureConstructor("DriftCompensation", () => new BrimeTor.Libraries.TemMicroscope .Structures.DriftCompensation());
      deserializer.RegisterStructureConstructor("Rectangle", () => new BrimeTor.Libraries.TemMicroscope .Structures.Rectangle());
      deserializer.RegisterStructureConstructor("StagePosition", () => new BrimeTor.Libraries.TemMicroscope .Structures.StagePosition());
      deserializer.RegisterStructureConstructor("StageVelocity", () => new BrimeTor.Libraries.TemMicroscope .Structures.StageVelocity());
      deserializer.RegisterStructureConstructor("CameraLengthData", () => new BrimeTor.Libraries.TemMicroscope .Structures.CameraLengthData());
      deserializer.RegisterStructureConstructor("MagnificationData", () => new BrimeTor.Libraries.TemMicroscope .Structures.MagnificationData());
      deserializer.RegisterStructureConstructor("Limits", () => new BrimeTor.Libraries.TemMicroscope .Structures.Limits());
      deserializer.RegisterStructureConstructor("Point", () => new BrimeTor.Libraries.TemMicroscope .Structures.Point());
      deserializer.RegisterStructureConstructor("Aperture", () => new BrimeTor.Libraries.TemMicroscope .Structures.Aperture());
      deserializer.RegisterStructureConstructor("Unit", () => new BrimeTor.Libraries.TemMicroscope .Structures.Unit());
      deserializer.RegisterStructureConstructor("ValueAndType", () => new BrimeTor.Libraries.TemMicroscope .Structures.ValueAndType());
      deserializer.RegisterStructureConstructor("ImageMatch", () => new BrimeTor.Libraries.TemMicroscope .Structures.ImageMatch());
      deserializer.RegisterStructureConstructor("AdornedImageMetadata", () => new BrimeTor.Libraries.TemMicroscope .Structures.AdornedImageMetadata());
      deserializer.RegisterStructureConstructor("AdornedImage", () => new BrimeTor.Libraries.TemMicroscope .Structures.AdornedImage());
      deserializer.RegisterStructureConstructor("AdornedSpectrum", () => new BrimeTor.Libraries.TemMicroscope .Structures.AdornedSpectrum());
      deserializer.RegisterStructureConstructor("RunBeamTiltAutoFocusSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunBeamTiltAutoFocusSettings());
      deserializer.RegisterStructureConstructor("RunBeamTiltAutoFocusResults", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunBeamTiltAutoFocusResults());
      deserializer.RegisterStructureConstructor("RunStemAutoFocusSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunStemAutoFocusSettings());
      deserializer.RegisterStructureConstructor("RunStemAutoFocusResults", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunStemAutoFocusResults());
      deserializer.RegisterStructureConstructor("RunObjectiveAutoStigmatorSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunObjectiveAutoStigmatorSettings());
      deserializer.RegisterStructureConstructor("RunObjectiveAutoStigmatorResults", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunObjectiveAutoStigmatorResults());
      deserializer.RegisterStructureConstructor("RunAutoComaCorrectionSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunAutoComaCorrectionSettings());
      deserializer.RegisterStructureConstructor("RunAutoComaCorrectionResults", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunAutoComaCorrectionResults());
      deserializer.RegisterStructureConstructor("CameraAcquisitionSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.CameraAcquisitionSettings());
      deserializer.RegisterStructureConstructor("StemAcquisitionSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.StemAcquisitionSettings());
      deserializer.RegisterStructureConstructor("MoveToPixelSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.MoveToPixelSettings());
      deserializer.RegisterStructureConstructor("EdsAcquisitionSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.EdsAcquisitionSettings());
      deserializer.RegisterStructureConstructor("EelsAcquisitionSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.EelsAcquisitionSettings());
      deserializer.RegisterStructureConstructor("EelsExposureSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.EelsExposureSettings());
      deserializer.RegisterStructureConstructor("EdsSpectrumImageSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.EdsSpectrumImageSettings());
      deserializer.RegisterStructureConstructor("RunOptiStemSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunOptiStemSettings());
      deserializer.RegisterStructureConstructor("RunOptiStemResults", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunOptiStemResults());
      deserializer.RegisterStructureConstructor("RunImageCorrectorSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunImageCorrectorSettings());
      deserializer.RegisterStructureConstructor("RunImageCorrectorResults", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunImageCorrectorResults());
      deserializer.RegisterStructureConstructor("RunProbeCorrectorSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunProbeCorrectorSettings());
      deserializer.RegisterStructureConstructor("RunProbeCorrectorResults", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunProbeCorrectorResults());
      deserializer.RegisterStructureConstructor("RunBeamCenteringSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunBeamCenteringSettings());
      deserializer.RegisterStructureConstructor("RunBeamCenteringResults", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunBeamCenteringResults());
      deserializer.RegisterStructureConstructor("RunApertureCenteringSettings", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunApertureCenteringSettings());
      deserializer.RegisterStructureConstructor("RunApertureCenteringResults", () => new BrimeTor.Libraries.TemMicroscope .Structures.RunApertureCenteringResults());
      deserializer.RegisterStructureConstructor("CenteringResult", () => new BrimeTor.Libraries.TemMicroscope .Structures.CenteringResult());
      deserializer.RegisterStructureConstructor("OpticsAlignmentParameter", () => new BrimeTor.Libraries.TemMicroscope .Structures.OpticsAlignmentParameter());
      // Variant is registered as a structure here and is also used as a list element type below,
      // so both single values and lists of Variant can be deserialized.
      deserializer.RegisterStructureConstructor("Variant", () => new BrimeTor.Libraries.TemMicroscope .Structures.Variant());

      // Lists of plain element types such as String, Int32 and Double are keyed by the DataType
      // value alone. All other lists are keyed by a DataTypeDefinition that pairs a primary id
      // with a type name.
      deserializer.RegisterListConstructor(BrimeTor.Common.CSharp .DataType.String, () => new BrimeTor.Libraries.TemMicroscope .ListStringWrapper());
      // A handle list is keyed by DynamicObjectHandlePrimaryId plus the object name. For example,
      // a list of "DetectorSegment" handles becomes a ListDetectorSegmentWrapper, while
      // "EelsExposureSettings" below uses StructurePrimaryId because it is a structure.
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.DynamicObjectHandlePrimaryId, "DetectorSegment"), () => new BrimeTor.Libraries.TemMicroscope .ListDetectorSegmentWrapper());
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.DynamicObjectHandlePrimaryId, "EdsDetectorSegment"), () => new BrimeTor.Libraries.TemMicroscope .ListEdsDetectorSegmentWrapper());
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.StructurePrimaryId, "EelsExposureSettings"), () => new BrimeTor.Libraries.TemMicroscope .ListEelsExposureSettingsWrapper());
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.StructurePrimaryId, "CenteringResult"), () => new BrimeTor.Libraries.TemMicroscope .ListCenteringResultWrapper());
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.StructurePrimaryId, "Aperture"), () => new BrimeTor.Libraries.TemMicroscope .ListApertureWrapper());
      deserializer.RegisterListConstructor(BrimeTor.Common.CSharp .DataType.Int32, () => new BrimeTor.Libraries.TemMicroscope .ListInt32Wrapper());
      deserializer.RegisterListConstructor(BrimeTor.Common.CSharp .DataType.Double, () => new BrimeTor.Libraries.TemMicroscope .ListDoubleWrapper());
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.StructurePrimaryId, "AdornedImage"), () => new BrimeTor.Libraries.TemMicroscope .ListAdornedImageWrapper());
      // AdornedSpectrumImage is a dynamic object, not a structure, so its list key uses the handle
      // primary id. The AdornedSpectrum structure list on the next line uses the structure id
      // instead.
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.DynamicObjectHandlePrimaryId, "AdornedSpectrumImage"), () => new BrimeTor.Libraries.TemMicroscope .ListAdornedSpectrumImageWrapper());
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.StructurePrimaryId, "AdornedSpectrum"), () => new BrimeTor.Libraries.TemMicroscope .ListAdornedSpectrumWrapper());
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.StructurePrimaryId, "Variant"), () => new BrimeTor.Libraries.TemMicroscope .ListVariantWrapper());
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.StructurePrimaryId, "OpticsAlignmentParameter"), () => new BrimeTor.Libraries.TemMicroscope .ListOpticsAlignmentParameterWrapper());
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.StructurePrimaryId, "CameraLengthData"), () => new BrimeTor.Libraries.TemMicroscope .ListCameraLengthDataWrapper());
      deserializer.RegisterListConstructor(new BrimeTor.Common.CSharp .DataTypeDefinition(BrimeTor.Common.CSharp .DataType.StructurePrimaryId, "MagnificationData"), () => new BrimeTor.Libraries.TemMicroscope .ListMagnificationDataWrapper());

      // Handle factories receive the id read from the incoming data and wrap it in the matching
      // handle type. For example, an "ApertureMechanism" handle with some id becomes a new
      // ApertureMechanismHandle built from that id.
      deserializer.RegisterDynamicObjectHandleConstructor("ApertureMechanism", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.ApertureMechanismHandle(id));
      deserializer.RegisterDynamicObjectHandleConstructor("BiPrism", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.BiPrismHandle(id));
      deserializer.RegisterDynamicObjectHandleConstructor("BiPrismVoltage", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.BiPrismVoltageHandle(id));
      deserializer.RegisterDynamicObjectHandleConstructor("BiPrismRotation", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.BiPrismRotationHandle(id));
      deserializer.RegisterDynamicObjectHandleConstructor("ScanningDetector", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.ScanningDetectorHandle(id));
      deserializer.RegisterDynamicObjectHandleConstructor("DetectorSegment", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.DetectorSegmentHandle(id));
      deserializer.RegisterDynamicObjectHandleConstructor("EdsDetector", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.EdsDetectorHandle(id));
      deserializer.RegisterDynamicObjectHandleConstructor("EdsDetectorSegment", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.EdsDetectorSegmentHandle(id));
      deserializer.RegisterDynamicObjectHandleConstructor("CameraDetector", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.CameraDetectorHandle(id));
      deserializer.RegisterDynamicObjectHandleConstructor("Lens", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.LensHandle(id));
      deserializer.RegisterDynamicObjectHandleConstructor("AdornedSpectrumImage", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.AdornedSpectrumImageHandle(id));
      deserializer.RegisterDynamicObjectHandleConstructor("PresetRaw", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.PresetRawHandle(id));
      // This last registration completes the thirteen handle types, one for each executor field
      // set in the constructor.
      deserializer.RegisterDynamicObjectHandleConstructor("XLensAlignment", id => new BrimeTor.Libraries.TemMicroscope .DynamicObjects.Handles.XLensAlignmentHandle(id));
    }
  }
}
