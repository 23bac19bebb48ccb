/*
 * Stands in on the client side for a remote second-order aberration tuning object that is reached
 * through an RPC channel. The constructor must run first: it builds the local reference that every
 * call targets and the generic client that carries every call, and it registers the ITask factory
 * and the enumeration formatters. Each interface method other than LocalReference follows the same
 * sequence. It encodes its arguments with the Generalize helpers and sends the request. It then
 * runs the exception checks in a fixed order, specific types first, and decodes the reply with the
 * Specialize helpers. Destroy, whether called directly or from the finalizer, asks the client to
 * destroy the object behind the local reference.
 */
using System;
using Sky.Exceptions;
using Sky.Rpc;
using Type = Sky.Rpc.Type;


namespace Evbera.AutoStar.TuneSecondOrderAberrations
{
  /// <summary>
  /// Proxy that turns each interface call into a generic call request on the shared client and maps
  /// failures back to typed exceptions; one instance stands for one remote object. Written after
  /// ClientTuneFirstOrderAberrations for the calls ServiceTuneSecondOrderAberrations binds.
  /// </summary>
  internal class ClientTuneSecondOrderAberrations: IClientObject, ITuneSecondOrderAberrations
  {
    internal ClientTuneSecondOrderAberrations(ObjectReference globalReference, IChannel channel, IScope scope)
    {
      // The local reference keeps the remote object's type and lifetime from the global reference.
      // Each call below targets a fresh reference made from it, and Destroy passes this same field
      // to the client.
      localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new Object(), null, globalReference.ObjectLifetime);
      // The generic client is built on the given channel and scope, and every PerformCall below
      // goes through it.
      genericClient = ClientFactory.CreateClient(channel, scope);
      // Task() returns a reference whose object accessor is cast to ITask. This factory,
      // registered under the ITask type name, builds ClientTask proxies from the reference,
      // channel and scope it is given.
      scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (ObjectReference globalReference_, IChannel channel_, IScope scope_) => { return new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_); });
      scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());

      // Formatters for the three enumerations this proxy exchanges, keyed by the same full type
      // names that the Generalize and Specialize helpers check.
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
    }

    /// <summary>
    /// If the proxy is collected without an explicit Destroy, the finalizer still releases the
    /// remote object by the same path.
    /// </summary>
    ~ClientTuneSecondOrderAberrations()
    {
      (this as IClientObject).Destroy();
    }

    public ObjectReference LocalReference
    {
      get { return localReference; }
    }

    /// <summary>
    /// Destroys the object behind the local reference, then suppresses finalization so the
    /// finalizer does not send a second destroy for the same object.
    /// </summary>
    void IClientObject.Destroy()
    {
      genericClient.DestroyObject(localReference);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Settings are sent as a structure with DwellTime as member 1. A null argument is rejected by
    /// TypeChecker before any request is sent.
    /// </summary>
    public void SetSettings(Settings settings)
    {
      // Every call starts the same way: a new request, a fresh local reference to this object as
      // the executing object, and the method name the remote side dispatches on.
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "SetSettings";
      CallParameter parameter_settings = new CallParameter("settings", GeneralizeEvberaAutoStarTuneSecondOrderAberrationsSettings(settings));
      callRequest.AddParameter(parameter_settings);

      CallResponse callResponse = genericClient.PerformCall(callRequest);
      // Order matters here. The specific checks need an exact match on ExceptionType, while the
      // UnknownException check throws on any failure, so placing it first would hide every typed
      // exception.
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    }

    public Settings GetSettings()
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetSettings";


      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
      // GetSettings can also fail with TaskSettingsNotSetException. For example, a failed response
      // whose ExceptionType is the TaskSettingsNotSetException name passes the first check and
      // throws at this one, carrying the remote message. A failure of any other type reaches the
      // last check and surfaces as UnknownException.
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // Reached only on success. The return value must be a Settings structure holding a double at
      // member 1.
      return SpecializeEvberaAutoStarTuneSecondOrderAberrationsSettings(callResponse.ReturnValue);
    }

    public Settings GetDefaultSettings()
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetDefaultSettings";


      CallResponse callResponse = genericClient.PerformCall(callRequest);
      // Unlike GetSettings, this call has no settings-not-set mapping: every failure other than
      // TaskNotSupportedException surfaces as UnknownException.
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      return SpecializeEvberaAutoStarTuneSecondOrderAberrationsSettings(callResponse.ReturnValue);
    }

    public Result GetResult()
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetResult";


      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
      // A failure typed TaskResultNotAvailableException is rethrown as that type rather than as
      // UnknownException, so callers can tell the two apart.
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // The Result is decoded from members 1 to 3: Quality, Message and ErrorCode.
      return SpecializeEvberaAutoStarTuneSecondOrderAberrationsResult(callResponse.ReturnValue);
    }

    public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetDiagnosticDataSettings";


      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // Decodes the three members of the diagnostic structure. The two enumerations are checked
      // against their type names before they are cast.
      return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callResponse.ReturnValue);
    }

    public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "SetDiagnosticDataSettings";
      // The structure is encoded before the request exists, so a null structure or a null
      // RootDirectory throws locally and nothing reaches the service.
      CallParameter parameter_diagnosticDataSettings = new CallParameter("diagnosticDataSettings", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
      callRequest.AddParameter(parameter_diagnosticDataSettings);

      CallResponse callResponse = genericClient.PerformCall(callRequest);
      // The service reports failures of this call as CustomException.
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    }

    public bool IsCalibratedAndTrained()
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "IsCalibratedAndTrained";


      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // The reply must be a Boolean generic value. Any other kind fails in TypeChecker instead of
      // being converted.
      return SpecializeBool(callResponse.ReturnValue);
    }

    public Evbera.AutoStar.Common.Task.ITask Task()
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "Task";


      CallResponse callResponse = genericClient.PerformCall(callRequest);
      // Failures of this call are mapped through CustomException, not through the task-specific
      // exceptions.
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // The returned reference must carry a transient lifetime.
      return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
    }

    public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetSoftwareVersion";


      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // Version is decoded from four Int32 members: Major is 1, Minor is 2, Patch is 3 and Build
      // is 4.
      return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
    }


    /// <summary>
    /// An enumeration is sent as its Int32 value, tagged with the full type name and an Int
    /// underlying kind; the Specialize and ToString helpers check exactly these. For example, a
    /// member whose underlying value is 2 goes out as an Enumeration of this name with kind Int and
    /// value 2.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
    {
      Type type = new Type(TypeKind.Enumeration);
      type.Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat";
      type.EnumerationUnderlyingTypeKind = TypeKind.Int;
      return new GenericValue(type, (Int32)specificValue);
    }

    /// <summary>
    /// Same encoding as the image file format, under the save strategy type name.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
    {
      Type type = new Type(TypeKind.Enumeration);
      type.Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy";
      type.EnumerationUnderlyingTypeKind = TypeKind.Int;
      return new GenericValue(type, (Int32)specificValue);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
    {
      // Rejects a null structure before any member is encoded.
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
      GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
      // The decoder reads members 1, 2 and 3 back by number, so renumbering on one side breaks the
      // other.
      GenericStructureMember member_ImageFileFormat = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
      genericStructureMatter.AddMember(member_ImageFileFormat);
      GenericStructureMember member_SaveStrategy = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
      genericStructureMatter.AddMember(member_SaveStrategy);
      // RootDirectory passes through GeneralizeString, whose null check throws for a null
      // directory even when the structure itself is set.
      GenericStructureMember member_RootDirectory = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
      genericStructureMatter.AddMember(member_RootDirectory);
      return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructureMatter);
    }

    private GenericValue GeneralizeEvberaAutoStarTuneSecondOrderAberrationsSettings(Settings specificStructure)
    {
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
      GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
      // DwellTime is the only member and is number 1. Adding a member needs a matching number in
      // SpecializeEvberaAutoStarTuneSecondOrderAberrationsSettings.
      GenericStructureMember member_DwellTime = new GenericStructureMember(1, "DwellTime", GeneralizeDouble(specificStructure.DwellTime));
      genericStructureMatter.AddMember(member_DwellTime);
      return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.TuneSecondOrderAberrations.Settings"), genericStructureMatter);
    }

    /// <summary>
    /// No null check is needed, since a double cannot be null.
    /// </summary>
    private GenericValue GeneralizeDouble(Double specificValue)
    {
      return new GenericValue(new Type(TypeKind.Double), specificValue);
    }

    private GenericValue GeneralizeString(string specificValue)
    {
      TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
      return new GenericValue(new Type(TypeKind.String), specificValue);
    }


    private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(CallResponse callResponse)
    {
      // Every SpecializeAndThrow helper has this form. It does nothing on success or when the type
      // name differs. Otherwise it throws the local exception with the remote message.
      if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException")
      {
        throw new Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException(callResponse.ErrorData.Message);
      }
    }

    private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(CallResponse callResponse)
    {
      if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException")
      {
        throw new Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException(callResponse.ErrorData.Message);
      }
    }

    private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(CallResponse callResponse)
    {
      if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException")
      {
        throw new Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException(callResponse.ErrorData.Message);
      }
    }

    private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
    {
      if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
      {
        throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
      }
    }

    private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
    {
      // This is the catch-all: it ignores ExceptionType and throws on any failure, which is why
      // every method calls it last.
      if (callResponse.IsFailure)
      {
        throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
      }
    }


    private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
    {
      // Checks the kind, the type name and the Int underlying kind before casting the value to the
      // enumeration.
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int);
      return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
    }

    private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int);
      return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
    }

    private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
    {
      // Checks the structure's kind and name, then reads each member by number with
      // GetRequiredMemberValue. Each member is decoded with its own type check.
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
      GenericStructureMatter genericStructurerMatter = (GenericStructureMatter)genericStructure.Matter;
      return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings()
      {
        ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructurerMatter, 1)), 
        SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructurerMatter, 2)), 
        RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructurerMatter, 3)) 
      };
    }

    private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int);
      return (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
    }

    private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
    {
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
      GenericStructureMatter genericStructurerMatter = (GenericStructureMatter)genericStructure.Matter;
      return new Evbera.AutoStar.Common.Types.Version()
      {
        Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructurerMatter, 1)), 
        Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructurerMatter, 2)), 
        Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructurerMatter, 3)), 
        Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructurerMatter, 4)) 
      };
    }

    private Result SpecializeEvberaAutoStarTuneSecondOrderAberrationsResult(GenericValue genericStructure)
    {
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneSecondOrderAberrations.Result");
      GenericStructureMatter genericStructurerMatter = (GenericStructureMatter)genericStructure.Matter;
      return new Result()
      {
        Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneSecondOrderAberrations.Result", genericStructurerMatter, 1)), 
        Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneSecondOrderAberrations.Result", genericStructurerMatter, 2)), 
        ErrorCode = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneSecondOrderAberrations.Result", genericStructurerMatter, 3)) 
      };
    }

    private Settings SpecializeEvberaAutoStarTuneSecondOrderAberrationsSettings(GenericValue genericStructure)
    {
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneSecondOrderAberrations.Settings");
      GenericStructureMatter genericStructurerMatter = (GenericStructureMatter)genericStructure.Matter;
      // Only member 1 is read, so any further members the service sends are not used.
      return new Settings()
      {
        DwellTime = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneSecondOrderAberrations.Settings", genericStructurerMatter, 1))
      };
    }

    /// <summary>
    /// The primitive decoders check the generic kind before casting, so a mismatch fails in
    /// TypeChecker rather than as an invalid cast.
    /// </summary>
    private bool SpecializeBool(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Boolean);
      return (bool)genericValue.Value;
    }

    private Double SpecializeDouble(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Double);
      return (Double)genericValue.Value;
    }

    private Int32 SpecializeInt32(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Int);
      return (Int32)genericValue.Value;
    }

    private string SpecializeString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.String);
      return (string)genericValue.Value;
    }

    private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
    {
      // Checks that the kind is Reference and takes the ObjectReference from Matter. It casts the
      // reference's accessor to ITask, then checks that the lifetime is Transient before returning
      // the proxy.
      TypeChecker.Check(genericReference, TypeKind.Reference);
      ObjectReference objectReference = (ObjectReference)genericReference.Matter;
      Evbera.AutoStar.Common.Task.ITask transientProxyObject = (Evbera.AutoStar.Common.Task.ITask)objectReference.ObjectAccessor;
      ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
      return transientProxyObject;
    }


    /// <summary>
    /// Formatter registered in the constructor. After the type check it returns Enum.ToString,
    /// which gives the number as text for a value with no named member; for example, 7 becomes "7".
    /// </summary>
    private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int);
      return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
    }

    private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int);
      return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
    }

    private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int);
      return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
    }


    /// <summary>
    /// Set once in the constructor. It identifies this proxy's remote object for every call and for
    /// Destroy.
    /// </summary>
    private readonly ObjectReference localReference;
    /// <summary>
    /// Created in the constructor for this proxy. It carries every call and holds the enumeration
    /// formatters.
    /// </summary>
    private readonly IClient genericClient;
  }
}
