/*
 * Proxies tune image corrector calls over an RPC channel. Each public method builds a CallRequest
 * that names the remote method, sends it through the generic client and turns the reply back into
 * local types. Outgoing arguments go through the Generalize helpers, which wrap values as typed
 * GenericValue structures. Return values go through the Specialize helpers, which check the type
 * tag and rebuild the local struct member by member. Failures are turned into exceptions by a
 * chain of SpecializeAndThrow checks that runs before any return value is read, and the remote
 * object is released through Destroy, either explicitly or from the finalizer.
 */
using Sky.Rpc;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;

using CustomException = Sky.Exceptions.CustomException;

using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Exceptions;

using ITaskTask = Evbera.AutoStar.Common.Task.ITask;

namespace Evbera.AutoStar.TuneImageCorrector_Unpublished
{
  /// <summary>
  /// Built only by the scope factory method registered in ClientTuneImageCorrectorFactory; the
  /// constructor is internal, so outside code gets instances through the ITuneImageCorrector
  /// interface.
  /// </summary>
  internal class ClientTuneImageCorrector : IClientObject, ITuneImageCorrector
  {
    /// <summary>
    /// Handle that identifies this proxy in every request and in DestroyObject; it is built once in
    /// the constructor and never replaced.
    /// </summary>
    private readonly ObjectReference localReference;
    /// <summary>
    /// Sends every request and destroys the remote object; it also holds the enum-to-string
    /// converters added in the constructor.
    /// </summary>
    private readonly IClient genericClient;

    /// <summary>
    /// Registers on the scope a factory and a service for the task interface type name, which lets
    /// the scope build a ClientTask for references of that type, such as the one Task() receives.
    /// The TryAdd calls run for every instance, so each new proxy on the same scope repeats the
    /// same registrations.
    /// </summary>
    internal ClientTuneImageCorrector(ObjectReference globalReference, IChannel channel, IScope scope)
    {
      // The local reference takes its object type and lifetime from the global reference passed in
      // by the scope.
      localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
      genericClient = ClientFactory.CreateClient(channel, scope);
      scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (globalReference_, channel_, scope_) => new Common.Task.ClientTask(globalReference_, channel_, scope_));
      scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Common.Task.ServiceTask());
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.TuneImageCorrector_Unpublished.PctfTargetPhaseSignType", EvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignTypeToString);
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
    }

    /// <summary>
    /// Runs Destroy when the proxy is collected without an explicit Destroy; Destroy suppresses
    /// finalization, so an explicit Destroy keeps this finalizer from destroying the remote object
    /// a second time.
    /// </summary>
    ~ClientTuneImageCorrector()
    {
      ((IClientObject)this).Destroy();
    }

    public ObjectReference LocalReference
    {
      get { return localReference; }
    }

    void IClientObject.Destroy()
    {
      genericClient.DestroyObject(localReference);
      System.GC.SuppressFinalize(this);
    }

    public void SetSettings(Settings settings)
    {
      // Every call method follows the same steps: a fresh request bound to this proxy's reference,
      // a method name string for the remote method, any named parameters, PerformCall, then the
      // error checks in a fixed order.
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "SetSettings";
      // Settings is converted to a generic structure with member ids 1 and 2 before it is sent
      // under the parameter name "settings".
      CallParameter callParameter = new CallParameter("settings", GeneralizeEvberaAutoStarTuneImageCorrector_UnpublishedSettings(settings));
      callRequest.AddParameter(callParameter);
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      // Specific checks must come before the UnknownException check, because that check throws on
      // any failure. A TaskSettingsNotSetException reply to this call therefore surfaces as
      // UnknownException, since only TaskNotSupportedException is mapped here.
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
      // GetSettings also maps TaskSettingsNotSetException, so a failure reply with that type name
      // throws that type with the remote message instead of UnknownException.
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // The return value is read only after every check has passed, so a failed response never
      // reaches the structure conversion.
      return SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedSettings(callResponse.ReturnValue);
    }

    public Settings GetDefaultSettings()
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetDefaultSettings";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      return SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedSettings(callResponse.ReturnValue);
    }

    public Result GetResult()
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetResult";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
      // TaskResultNotAvailableException is mapped only in GetResult. For example, a failure reply
      // with that exact type name raises it with the remote message, while any other type name
      // falls through to UnknownException.
      SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      return SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedResult(callResponse.ReturnValue);
    }

    public ITaskTask Task()
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "Task";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      // Task and GetSoftwareVersion map Sky's CustomException instead of the task exceptions, so a
      // task exception type name arriving here becomes UnknownException.
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      // The reply carries an object reference rather than a value; the helper checks its kind and
      // lifetime before handing the object out.
      return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
    }

    public Common.Types.Version GetSoftwareVersion()
    {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetSoftwareVersion";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
    }

    /// <summary>
    /// An enumeration travels as its int value, tagged with the enum's full type name and the Int32
    /// underlying kind; the Specialize and ToString helpers check that same name and kind when they
    /// read it back.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignType(PctfTargetPhaseSignType specificValue)
    {
      return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.TuneImageCorrector_Unpublished.PctfTargetPhaseSignType", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
    }

    /// <summary>
    /// Member ids 1 and 2 here are the same ids that the Settings Specialize helper reads, so both
    /// directions share one layout; changing an id on one side only would break the other side.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarTuneImageCorrector_UnpublishedSettings(Settings specificStructure)
    {
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
      GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
      GenericStructureMember structureMember1 = new GenericStructureMember(1, "PctfGMaxInverse", GeneralizeDouble(specificStructure.PctfGMaxInverse));
      genericStructureMatter.AddMember(structureMember1);
      GenericStructureMember structureMember2 = new GenericStructureMember(2, "PctfTargetPhaseSign", GeneralizeEvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignType(specificStructure.PctfTargetPhaseSign));
      genericStructureMatter.AddMember(structureMember2);
      return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector_Unpublished.Settings"), genericStructureMatter);
    }

    private GenericValue GeneralizeDouble(double specificValue)
    {
      return new GenericValue(new Type(TypeKind.Float64), specificValue);
    }

    private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(CallResponse callResponse)
    {
      // Matches on the full exception type name string. The test is skipped for successful
      // responses, so ErrorData is only read on failure.
      if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException")
      {
        throw new TaskNotSupportedException(callResponse.ErrorData.Message);
      }
    }

    private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(CallResponse callResponse)
    {
      if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException")
      {
        throw new TaskResultNotAvailableException(callResponse.ErrorData.Message);
      }
    }

    private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(CallResponse callResponse)
    {
      if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException")
      {
        throw new TaskSettingsNotSetException(callResponse.ErrorData.Message);
      }
    }

    private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
    {
      if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
      {
        throw new CustomException(callResponse.ErrorData.Message);
      }
    }

    private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
    {
      // Has no type name test: this is the catch-all for any failure not mapped by an earlier
      // check, and any check placed after it would never be reached.
      if (callResponse.IsFailure)
      {
        throw new UnknownException(callResponse.ErrorData.Message);
      }
    }

    private Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
      return (Common.Types.ResultQuality)genericValue.Value;
    }

    private Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
    {
      // Members are fetched by id: 1 Major, 2 Minor, 3 Patch, 4 Build, each converted through the
      // Int32 check.
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
      GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
      return new Common.Types.Version
      {
        Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 1)),
        Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 2)),
        Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 3)),
        Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 4))
      };
    }

    private PctfTargetPhaseSignType SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignType(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.TuneImageCorrector_Unpublished.PctfTargetPhaseSignType", TypeKind.Int32);
      return (PctfTargetPhaseSignType)genericValue.Value;
    }

    private Result SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedResult(GenericValue genericStructure)
    {
      // Result layout by member id: 1 Quality as the ResultQuality enum, 2 Message as a string, 3
      // ErrorCode as an int.
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector_Unpublished.Result");
      GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
      return new Result
      {
        Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector_Unpublished.Result", genericStructureMatter, 1)),
        Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector_Unpublished.Result", genericStructureMatter, 2)),
        ErrorCode = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector_Unpublished.Result", genericStructureMatter, 3))
      };
    }

    private Settings SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedSettings(GenericValue genericStructure)
    {
      TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneImageCorrector_Unpublished.Settings");
      GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
      return new Settings
      {
        PctfGMaxInverse = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector_Unpublished.Settings", genericStructureMatter, 1)),
        PctfTargetPhaseSign = SpecializeEvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignType(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneImageCorrector_Unpublished.Settings", genericStructureMatter, 2))
      };
    }

    /// <summary>
    /// Each scalar helper checks the type kind before the unboxing cast, so the cast only runs on a
    /// value tagged with the matching kind.
    /// </summary>
    private double SpecializeDouble(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Float64);
      return (double)genericValue.Value;
    }

    private int SpecializeInt32(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Int32);
      return (int)genericValue.Value;
    }

    private string SpecializeString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.String);
      return (string)genericValue.Value;
    }

    private ITaskTask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
    {
      // The accessor is cast to ITask before ObjectReferenceChecker checks for the primary
      // lifetime, so the object reaches the caller only after that check returns.
      TypeChecker.Check(genericReference, TypeKind.ObjectReference);
      ObjectReference specificReference = (ObjectReference)genericReference.Matter;
      ITaskTask specificObject = (ITaskTask)specificReference.ObjectAccessor;
      ObjectReferenceChecker.Check(specificReference, ObjectLifetime.Primary);
      return specificObject;
    }

    /// <summary>
    /// Registered with the client in the constructor; it turns enumeration values tagged with this
    /// type name into their member names after the same name and kind check used for
    /// specialization.
    /// </summary>
    private string EvberaAutoStarTuneImageCorrector_UnpublishedPctfTargetPhaseSignTypeToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.TuneImageCorrector_Unpublished.PctfTargetPhaseSignType", TypeKind.Int32);
      return ((PctfTargetPhaseSignType)genericValue.Value).ToString();
    }

    private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
      return ((Common.Types.ResultQuality)genericValue.Value).ToString();
    }
  }
}
