/*
 * Acts as the client-side proxy for a remote eucentric-height service. Each interface method
 * builds a CallRequest with the method name and a reference derived from this object, and sends it
 * through one generic client. Failed responses are turned into exceptions. A successful reply's
 * return value goes through a Specialize helper, which checks its type and reads structure members
 * by number. Outgoing arguments go through matching Generalize helpers that assign the same
 * numbers. The constructor registers ITask handling on the shared scope and enumeration formatters
 * on the client, and Destroy, called directly or by the finalizer, releases the remote object.
 */
using Evbera.AutoStar.Common.Task;
using Sky.CallContext.Clients;
using Sky.Rpc;

namespace Evbera.AutoStar.SetEucentricHeightUsingStageTilt
{
  /// <summary>
  /// Internal, so callers obtain instances through the factory method that
  /// ClientSetEucentricHeightUsingStageTiltFactory registers on the scope under the interface's
  /// type name.
  /// </summary>
  class ClientSetEucentricHeightUsingStageTilt : IClientObject, ISetEucentricHeightUsingStageTilt
  {
    /// <summary>
    /// Every call builds a new local reference from this one for its ExecutingObject, and Destroy
    /// passes this same reference to DestroyObject.
    /// </summary>
    private readonly ObjectReference localReference;
    /// <summary>
    /// All calls and the final destroy go through this client, which is bound to the channel and
    /// scope given to the constructor.
    /// </summary>
    private readonly IClient genericClient;

    internal ClientSetEucentricHeightUsingStageTilt(ObjectReference globalReference, IChannel channel, IScope scope)
    {
      // Only the object type and lifetime are taken from the global reference; the global
      // reference itself is not kept.
      localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
      genericClient = ClientFactory.CreateClient(channel, scope);
      // Task() casts the ObjectAccessor of its returned reference to ITask, so the scope needs
      // this factory for that type name before Task is called.
      scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (globalReference_, channel_, scope_) => { return new ClientTask(globalReference_, channel_, scope_); });
      scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new ServiceTask());
      // Registers formatters for the three enumerations so the generic client can render their
      // values as text; the converter methods are at the end of the class.
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
    }

    /// <summary>
    /// Runs only if Destroy was never called, because Destroy suppresses finalization; this keeps
    /// the remote object from being released twice.
    /// </summary>
    ~ClientSetEucentricHeightUsingStageTilt()
    {
      ((IClientObject)this).Destroy();
    }

    public ObjectReference LocalReference => localReference;

    void IClientObject.Destroy()
    {
      // The remote destroy comes first; if it throws, SuppressFinalize is skipped and the
      // finalizer will try again.
      genericClient.DestroyObject(localReference);
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Every public method follows the same pattern: build the request, add the generalized
    /// arguments, perform the call, raise any failure, then specialize the return value.
    /// </summary>
    public void SetSettings(Settings settings)
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "SetSettings";

      // A null settings argument is rejected here by the not-null check before any request is
      // sent.
      var settingsParameter = new CallParameter("settings", GeneralizeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings(settings));
      callRequest.AddParameter(settingsParameter);

      var callResponse = genericClient.PerformCall(callRequest);

      // This check must come before the unknown-exception check, which throws on any failure;
      // swapping them would report a CustomException as UnknownException.
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);

      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    }

    public Settings GetSettings()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetSettings";

      var callResponse = genericClient.PerformCall(callRequest);

      SpecializeAndThrowSkyExceptionsCustomException(callResponse);

      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

      // If the reply lacks any of members 1 to 5, or has the wrong type name, the conversion fails
      // instead of returning partly filled settings.
      return SpecializeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings(callResponse.ReturnValue);
    }

    public Settings GetDefaultSettings()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetDefaultSettings";

      var callResponse = genericClient.PerformCall(callRequest);

      SpecializeAndThrowSkyExceptionsCustomException(callResponse);

      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

      return SpecializeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings(callResponse.ReturnValue);
    }

    public Result GetResult()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetResult";

      var callResponse = genericClient.PerformCall(callRequest);

      SpecializeAndThrowSkyExceptionsCustomException(callResponse);

      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

      return SpecializeEvberaAutoStarSetEucentricHeightUsingStageTiltResult(callResponse.ReturnValue);
    }

    public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetDiagnosticDataSettings";

      var callResponse = genericClient.PerformCall(callRequest);

      SpecializeAndThrowSkyExceptionsCustomException(callResponse);

      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

      return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callResponse.ReturnValue);
    }

    public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "SetDiagnosticDataSettings";

      var diagnosticDataSettingsParameter = new CallParameter("diagnosticDataSettings", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
      callRequest.AddParameter(diagnosticDataSettingsParameter);

      var callResponse = genericClient.PerformCall(callRequest);

      SpecializeAndThrowSkyExceptionsCustomException(callResponse);

      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    }

    /// <summary>
    /// The returned task is a reference to a remote object whose lifetime must be Transient; this
    /// is checked in SpecializeTransientEvberaAutoStarCommonTaskITask.
    /// </summary>
    public Evbera.AutoStar.Common.Task.ITask Task()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "Task";

      var callResponse = genericClient.PerformCall(callRequest);

      SpecializeAndThrowSkyExceptionsCustomException(callResponse);

      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

      // The ITask instance comes from the reference's ObjectAccessor rather than being built here.
      return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
    }

    public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
    {
      var callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetSoftwareVersion";

      var callResponse = genericClient.PerformCall(callRequest);

      SpecializeAndThrowSkyExceptionsCustomException(callResponse);

      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

      return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
    {
      // Sends the enumeration as its integer value with its full type name, so a value whose
      // underlying number is 2 travels as 2 tagged with that name.
      return new GenericValue(new Type(Sky.Rpc.TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (int)specificValue);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
    {
      return new GenericValue(new Type(Sky.Rpc.TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32 }, (int)specificValue);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
    {
      // A null structure is rejected before any member is read, which would otherwise throw a
      // NullReferenceException.
      TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure, null);

      var genericStructure = new GenericStructureMatter();

      // Numbers 1 to 3 must match those read back in
      // SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings.
      var imageFileFormatMember = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
      genericStructure.AddMember(imageFileFormatMember);

      var saveStrategyMember = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
      genericStructure.AddMember(saveStrategyMember);

      // GeneralizeString rejects null, so settings with a null RootDirectory can't be sent.
      var rootDirectoryMember = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
      genericStructure.AddMember(rootDirectoryMember);

      return new GenericValue(new Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructure);
    }

    private GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings(Settings specificStructure)
    {
      TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure, null);

      var genericStructure = new GenericStructureMatter();

      // Members are numbered 1 to 5 in this order; the same numbers are read back in
      // SpecializeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings, so both sides change
      // together.
      var maximumNumberOfIterationsMember = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
      genericStructure.AddMember(maximumNumberOfIterationsMember);

      var maximumAllowedEucentricOffsetInZMember = new GenericStructureMember(2, "MaximumAllowedEucentricOffsetInZ", GeneralizeDouble(specificStructure.MaximumAllowedEucentricOffsetInZ));
      genericStructure.AddMember(maximumAllowedEucentricOffsetInZMember);

      var beamDiameterChangeAllowedMember = new GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
      genericStructure.AddMember(beamDiameterChangeAllowedMember);

      var stageMovementAllowedMember = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
      genericStructure.AddMember(stageMovementAllowedMember);

      var checkOnlyMember = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
      genericStructure.AddMember(checkOnlyMember);

      // The receiving side checks against this exact type name, the same string used in
      // SpecializeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings.
      return new GenericValue(new Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings"), genericStructure);
    }

    /// <summary>
    /// The value-type helpers need no null check; only GeneralizeString has one.
    /// </summary>
    private GenericValue GeneralizeBool(bool specificValue) 
    { 
      return new GenericValue(new Type(Sky.Rpc.TypeKind.Boolean), specificValue);
    }

    private GenericValue GeneralizeDouble(double specificValue) 
    { 
      return new GenericValue(new Type(Sky.Rpc.TypeKind.Double), specificValue);
    }

    private GenericValue GeneralizeInt32(int specificValue) 
    { 
      return new GenericValue(new Type(Sky.Rpc.TypeKind.Int32), specificValue);
    }

    private GenericValue GeneralizeString(string specificValue) 
    { 
      TypeChecker.CheckValueIsNotNull(specificValue, Sky.Rpc.TypeKind.String, null);
      return new GenericValue(new Type(Sky.Rpc.TypeKind.String), specificValue);
    }

    /// <summary>
    /// Matches on the exact exception type string and carries over only the message; any other
    /// failure falls through to the next check.
    /// </summary>
    private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
    {
      if ((callResponse.IsFailure) && (callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException"))
      {
        throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
      }
    }

    /// <summary>
    /// Treats every failure not already thrown as UnknownException, so it must run last.
    /// </summary>
    private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
    {
      if (callResponse.IsFailure)
      {
        throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
      }
    }

    /// <summary>
    /// The check covers the enumeration name and Int32 underlying kind before the boxed value is
    /// cast.
    /// </summary>
    private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
      return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
    }

    private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
      return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
    }

    /// <summary>
    /// Reads members by number, not name. Each member is required, so a missing member fails the
    /// whole conversion.
    /// </summary>
    private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
    {
      TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
      var specificStructure = new Evbera.AutoStar.Common.Types.DiagnosticDataSettings();

      // Safe to cast only after the Structure check above.
      var genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;

      specificStructure.ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1));

      specificStructure.SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2));

      specificStructure.RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3));

      return specificStructure;
    }

    private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", Sky.Rpc.TypeKind.Int32);
      return (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
    }

    /// <summary>
    /// Has only a Specialize helper, because Version is received and never sent; it reads four
    /// Int32 members numbered 1 to 4.
    /// </summary>
    private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
    {
      TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
      var specificStructure = new Evbera.AutoStar.Common.Types.Version();

      var genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;

      specificStructure.Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 1));

      specificStructure.Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 2));

      specificStructure.Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 3));

      specificStructure.Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 4));

      return specificStructure;
    }

    /// <summary>
    /// Like Version, Result is only received, so it has no Generalize counterpart. Its members are
    /// Quality (1), EucentricOffsetInZ (2) and Message (3).
    /// </summary>
    private Result SpecializeEvberaAutoStarSetEucentricHeightUsingStageTiltResult(GenericValue genericStructure)
    {
      TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Result");
      var specificStructure = new Result();

      var genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;

      specificStructure.Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Result", genericStructureMatter, 1));

      specificStructure.EucentricOffsetInZ = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Result", genericStructureMatter, 2));

      specificStructure.Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Result", genericStructureMatter, 3));

      return specificStructure;
    }

    /// <summary>
    /// Mirrors GeneralizeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings member for member,
    /// using numbers 1 to 5.
    /// </summary>
    private Settings SpecializeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings(GenericValue genericStructure)
    {
      TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings");
      var specificStructure = new Settings();

      var genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;

      specificStructure.MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings", genericStructureMatter, 1));

      specificStructure.MaximumAllowedEucentricOffsetInZ = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings", genericStructureMatter, 2));

      specificStructure.BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings", genericStructureMatter, 3));

      specificStructure.StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings", genericStructureMatter, 4));

      specificStructure.CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings", genericStructureMatter, 5));

      return specificStructure;
    }

    /// <summary>
    /// The type-kind check runs before the cast, so a mismatched reply fails in the checker, not in
    /// the cast.
    /// </summary>
    private bool SpecializeBool(GenericValue genericValue) 
    {
      TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Boolean);
      return (bool)genericValue.Value;
    }

    private double SpecializeDouble(GenericValue genericValue) 
    {
      TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Double);
      return (double)genericValue.Value;
    }

    private int SpecializeInt32(GenericValue genericValue) 
    {
      TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Int32);
      return (int)genericValue.Value;
    }

    private string SpecializeString(GenericValue genericValue) 
    {
      TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.String);
      return (string)genericValue.Value;
    }

    /// <summary>
    /// The value must be a Reference. Its accessor is cast to ITask first, and only then is the
    /// lifetime checked to be Transient.
    /// </summary>
    private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
    {
      TypeChecker.Check(genericReference, Sky.Rpc.TypeKind.Reference);
      var objectReference = (ObjectReference)genericReference.Matter;
      // If the accessor isn't an ITask, this cast throws before the lifetime check runs.
      var globalReference = (Evbera.AutoStar.Common.Task.ITask)objectReference.ObjectAccessor;
      ObjectReferenceChecker.Check(objectReference, Sky.Rpc.ObjectLifetime.Transient);
      return globalReference;
    }

    /// <summary>
    /// Enum ToString gives the member name, or the plain number when the value has no named member.
    /// </summary>
    private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
      return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
    }

    private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
      return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
    }

    private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
    {
      TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", Sky.Rpc.TypeKind.Int32);
      return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
    }
  }
}
