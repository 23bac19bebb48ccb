/*
 * Turns calls on ICenterObjectiveAperture into generic remote calls and converts the replies back
 * into typed values. Each public method builds a CallRequest that names the remote method and
 * wraps any argument as a GenericValue using a Generalize method. It sends the request through the
 * shared genericClient, throws if the response reports failure, and unwraps the return value with
 * a Specialize method. The constructor has to run first: it fixes the local reference that every
 * call targets, and it registers the ITask factory and the enum-to-string helpers. Destroy, called
 * directly or by the finalizer, releases the object through the same client.
 */
using System.Collections.Generic;
using Evbera.AutoStar.Common.Types;
using Sky.CallContext.Clients;
using Sky.Rpc;

namespace Evbera.AutoStar.CenterObjectiveAperture
{

/// <summary>
/// Implements IClientObject for lifetime handling through LocalReference and Destroy, and
/// ICenterObjectiveAperture, whose calls it forwards.
/// </summary>
internal class ClientCenterObjectiveAperture: IClientObject, ICenterObjectiveAperture
{

  // Object data.
  private readonly ObjectReference localReference;
  /// <summary>
  /// Carries every remote call and the final DestroyObject; it is built from the channel and scope
  /// given to the constructor.
  /// </summary>
  private readonly IClient genericClient;

  // Construction and destruction.

  internal ClientCenterObjectiveAperture(ObjectReference globalReference, IChannel channel, IScope scope)
  {
    // Only ObjectType and ObjectLifetime are taken from globalReference; the other arguments are a
    // new object created for each proxy, and null.
    localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
    genericClient = ClientFactory.CreateClient(channel, scope);
    // Task() unpacks its reply by casting the reference's ObjectAccessor to ITask; this line gives
    // the scope a ClientTask factory under that same type name, built from the reference, channel
    // and scope it is handed.
    scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (globalReference_, channel_, scope_) => { return new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_); });
    // Also places a ServiceTask instance in the scope under the ITask type name.
    scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
    // Each of the three enum types that can appear in a GenericValue gets a to-string helper on
    // genericClient, keyed by its full type name; the helpers sit at the end of this class.
    genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
    genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
    genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
  }

  /// <summary>
  /// Runs on the finalizer thread when the proxy is collected without an explicit Destroy, so
  /// genericClient.DestroyObject still runs for this reference.
  /// </summary>
  ~ClientCenterObjectiveAperture()
  {
    ((IClientObject)this).Destroy();
  }

  public ObjectReference LocalReference
  {
    get
    {
      return localReference;
    }
  }

  /// <summary>
  /// Explicit interface member, reachable only through an IClientObject reference.
  /// </summary>
  void IClientObject.Destroy()
  {
    genericClient.DestroyObject(localReference);
    // After an explicit Destroy, this stops the finalizer from calling DestroyObject a second
    // time.
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Void remote call: the response is checked only for failure, and no return value is read.
  /// </summary>
  public void SetSettings(Settings settings)
  {
    CallRequest callRequest = new CallRequest();
    // A new local reference is derived from LocalReference for each request instead of passing the
    // field itself.
    callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
    // The method name string is all that identifies the operation in the request, so it must match
    // the remote method exactly.
    callRequest.MethodName = "SetSettings";
    // A null settings throws during generalization, either in the null check or when its first
    // member is read, so PerformCall is never reached.
    CallParameter callParameter = new CallParameter("settings", GeneralizeEvberaAutoStarCenterObjectiveApertureSettings(settings));
    callRequest.AddParameter(callParameter);
    // Failures reported in the response are handled below through IsFailure and ErrorData.
    CallResponse callResponse = genericClient.PerformCall(callRequest);
    // Order matters: a remote CustomException is rethrown as CustomException first, and only
    // failures of any other type reach the next line, which turns them into UnknownException.
    // Swapping the two calls would turn every failure into UnknownException.
    SpecializeAndThrowSkyExceptionsCustomException(callResponse);
    SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
  }

  /// <summary>
  /// Reads back the structure that SetSettings writes. ReturnValue is converted only after both
  /// failure checks, so it is never read from a failed response.
  /// </summary>
  public Settings GetSettings()
  {
    CallRequest callRequest = new CallRequest();
    callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
    callRequest.MethodName = "GetSettings";
    CallResponse callResponse = genericClient.PerformCall(callRequest);
    SpecializeAndThrowSkyExceptionsCustomException(callResponse);
    SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    return SpecializeEvberaAutoStarCenterObjectiveApertureSettings(callResponse.ReturnValue);
  }

  /// <summary>
  /// Same request shape as GetSettings under another method name; the reply goes through the same
  /// Settings specializer, so it must carry all six member ids.
  /// </summary>
  public Settings GetDefaultSettings()
  {
    CallRequest callRequest = new CallRequest();
    callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
    callRequest.MethodName = "GetDefaultSettings";
    CallResponse callResponse = genericClient.PerformCall(callRequest);
    SpecializeAndThrowSkyExceptionsCustomException(callResponse);
    SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    return SpecializeEvberaAutoStarCenterObjectiveApertureSettings(callResponse.ReturnValue);
  }

  /// <summary>
  /// The Result carries a quality, a list of per-aperture entries and a message, and the
  /// specializer requires all three.
  /// </summary>
  public Result GetResult()
  {
    CallRequest callRequest = new CallRequest();
    callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
    callRequest.MethodName = "GetResult";
    CallResponse callResponse = genericClient.PerformCall(callRequest);
    SpecializeAndThrowSkyExceptionsCustomException(callResponse);
    SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    return SpecializeEvberaAutoStarCenterObjectiveApertureResult(callResponse.ReturnValue);
  }

  /// <summary>
  /// Returns the common DiagnosticDataSettings structure, unpacked by ids 0x01 to 0x03.
  /// </summary>
  public DiagnosticDataSettings GetDiagnosticDataSettings()
  {
    CallRequest callRequest = new CallRequest();
    callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
    callRequest.MethodName = "GetDiagnosticDataSettings";
    CallResponse callResponse = genericClient.PerformCall(callRequest);
    SpecializeAndThrowSkyExceptionsCustomException(callResponse);
    SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callResponse.ReturnValue);
  }

  /// <summary>
  /// The parameter name sent is "diagnosticDataSettings"; a null argument throws during
  /// generalization, before PerformCall.
  /// </summary>
  public void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings)
  {
    CallRequest callRequest = new CallRequest();
    callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
    callRequest.MethodName = "SetDiagnosticDataSettings";
    CallParameter callParameter = new CallParameter("diagnosticDataSettings", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
    callRequest.AddParameter(callParameter);
    CallResponse callResponse = genericClient.PerformCall(callRequest);
    SpecializeAndThrowSkyExceptionsCustomException(callResponse);
    SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
  }

  /// <summary>
  /// Returns an object rather than data: the reply holds a transient object reference, which
  /// SpecializeTransientEvberaAutoStarCommonTaskITask turns into an ITask.
  /// </summary>
  public Evbera.AutoStar.Common.Task.ITask Task()
  {
    CallRequest callRequest = new CallRequest();
    callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
    callRequest.MethodName = "Task";
    CallResponse callResponse = genericClient.PerformCall(callRequest);
    SpecializeAndThrowSkyExceptionsCustomException(callResponse);
    SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
  }

  /// <summary>
  /// The Version is rebuilt from four Int32 members, Major, Minor, Patch and Build, at ids 0x01 to
  /// 0x04.
  /// </summary>
  public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
  {
    CallRequest callRequest = new CallRequest();
    callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
    callRequest.MethodName = "GetSoftwareVersion";
    CallResponse callResponse = genericClient.PerformCall(callRequest);
    SpecializeAndThrowSkyExceptionsCustomException(callResponse);
    SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
  }

  // Generalization and specialization.

  private GenericValue GeneralizeEvberaAutoStarCenterObjectiveApertureSettings(Settings specificStructure)
  {
    TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
    GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
    // The member ids 0x01 to 0x06 must match the ids that
    // SpecializeEvberaAutoStarCenterObjectiveApertureSettings reads back. Changing one side
    // alone breaks the round trip.
    GenericStructureMember genericStructureMember = new GenericStructureMember(0x01, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
    genericStructureMatter.AddMember(genericStructureMember);
    // MaximumNumberOfIterations travels as Int32 and MaximumAllowedDistance as Float64; the
    // reading side expects exactly these kinds for ids 0x01 and 0x02.
    GenericStructureMember genericStructureMember_ = new GenericStructureMember(0x02, "MaximumAllowedDistance", GeneralizeDouble(specificStructure.MaximumAllowedDistance));
    genericStructureMatter.AddMember(genericStructureMember_);
    // The list and each element are passed to TypeChecker.CheckValueIsNotNull; an empty list
    // yields an empty GenericListMatter.
    GenericStructureMember genericStructureMember_i = new GenericStructureMember(0x03, "ApertureNames", GeneralizeListString(specificStructure.ApertureNames));
    genericStructureMatter.AddMember(genericStructureMember_i);
    GenericStructureMember genericStructureMember_ii = new GenericStructureMember(0x04, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
    genericStructureMatter.AddMember(genericStructureMember_ii);
    GenericStructureMember genericStructureMember_iii = new GenericStructureMember(0x05, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
    genericStructureMatter.AddMember(genericStructureMember_iii);
    GenericStructureMember genericStructureMember_iv = new GenericStructureMember(0x06, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
    genericStructureMatter.AddMember(genericStructureMember_iv);
    // The Type carries the structure's full name, and
    // SpecializeEvberaAutoStarCenterObjectiveApertureSettings checks this same name when reading.
    return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.CenterObjectiveAperture.Settings"), genericStructureMatter);
  }

  private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
  {
    // Sent as its int value, tagged with the enum's full name and Int32 as the underlying kind;
    // for example, a member whose value is 2 travels as the int 2.
    return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
  }

  private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
  {
    // Same encoding as the image file format: the int value plus the type name and the Int32
    // underlying kind.
    return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
  }

  private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure)
  {
    TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
    GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
    // The ids here match the ones read in
    // SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings. RootDirectory must not be null.
    GenericStructureMember genericStructureMember = new GenericStructureMember(0x01, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
    genericStructureMatter.AddMember(genericStructureMember);
    GenericStructureMember genericStructureMember_ = new GenericStructureMember(0x02, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
    genericStructureMatter.AddMember(genericStructureMember_);
    GenericStructureMember genericStructureMember_i = new GenericStructureMember(0x03, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
    genericStructureMatter.AddMember(genericStructureMember_i);
    return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructureMatter);
  }

  private GenericValue GeneralizeBool(bool specificValue)
  {
    return new GenericValue(new Type(TypeKind.Bool), specificValue);
  }

  private GenericValue GeneralizeDouble(double specificValue)
  {
    // A C# double maps to TypeKind.Float64, the kind SpecializeDouble checks for.
    return new GenericValue(new Type(TypeKind.Float64), specificValue);
  }

  private GenericValue GeneralizeInt32(int specificValue)
  {
    return new GenericValue(new Type(TypeKind.Int32), specificValue);
  }

  /// <summary>
  /// Converts each string in order with GeneralizeString; the list Type carries only TypeKind.List,
  /// so each element's kind is known only from its own GenericValue.
  /// </summary>
  private GenericValue GeneralizeListString(List<string> specificList)
  {
    TypeChecker.CheckValueIsNotNull(specificList, TypeKind.List);
    GenericListMatter genericListMatter = new GenericListMatter();
    foreach (string specificElement in specificList)
    {
      GenericValue genericElement = GeneralizeString(specificElement);
      genericListMatter.AddElement(genericElement);
    }
    return new GenericValue(new Type(TypeKind.List), genericListMatter);
  }

  private GenericValue GeneralizeString(string specificValue)
  {
    // Every string sent passes through this check, including RootDirectory and each ApertureNames
    // entry.
    TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
    return new GenericValue(new Type(TypeKind.String), specificValue);
  }

  // Exceptions.

  private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
  {
    // Requires both a failure and this exact exception type name; only the message is carried into
    // the new exception.
    if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
      throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
  }

  private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
  {
    // Catches any failure the previous check did not match; on success neither method throws and
    // the caller goes on to read ReturnValue.
    if (callResponse.IsFailure)
      throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
  }

  // Specialization.

  private ApertureResult SpecializeEvberaAutoStarCenterObjectiveApertureApertureResult(GenericValue genericStructure)
  {
    // Each entry holds Name at id 0x01 as a String and OffCenterDistance at id 0x02 as a Float64.
    TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.CenterObjectiveAperture.ApertureResult");
    // The cast relies on the structure-kind check above; Matter is expected to be a
    // GenericStructureMatter for that kind.
    GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
    ApertureResult specificStructure = new ApertureResult();
    // Members are looked up by id alone; the structure name passed to GetRequiredMemberValue is
    // the same name the check above uses.
    specificStructure.Name = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.ApertureResult", genericStructureMatter, 0x01));
    specificStructure.OffCenterDistance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.ApertureResult", genericStructureMatter, 0x02));
    return specificStructure;
  }

  private Result SpecializeEvberaAutoStarCenterObjectiveApertureResult(GenericValue genericStructure)
  {
    TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.CenterObjectiveAperture.Result");
    GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
    Result specificStructure = new Result();
    // Id 0x01 is the quality enum, checked as ResultQuality with an Int32 underlying kind; 0x02 is
    // a list of ApertureResult structures; 0x03 is the message string.
    specificStructure.Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Result", genericStructureMatter, 0x01));
    // Each element is unpacked as an ApertureResult; an empty list gives an empty List, not null.
    specificStructure.ApertureOffCenterDistances = SpecializeListEvberaAutoStarCenterObjectiveApertureApertureResult(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Result", genericStructureMatter, 0x02));
    specificStructure.Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Result", genericStructureMatter, 0x03));
    return specificStructure;
  }

  private Settings SpecializeEvberaAutoStarCenterObjectiveApertureSettings(GenericValue genericStructure)
  {
    // Reads the same six ids that GeneralizeEvberaAutoStarCenterObjectiveApertureSettings writes;
    // the member names written there are not consulted, only the ids.
    TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.CenterObjectiveAperture.Settings");
    GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
    Settings specificStructure = new Settings();
    specificStructure.MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", genericStructureMatter, 0x01));
    specificStructure.MaximumAllowedDistance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", genericStructureMatter, 0x02));
    specificStructure.ApertureNames = SpecializeListString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", genericStructureMatter, 0x03));
    specificStructure.BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", genericStructureMatter, 0x04));
    specificStructure.StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", genericStructureMatter, 0x05));
    specificStructure.CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.CenterObjectiveAperture.Settings", genericStructureMatter, 0x06));
    return specificStructure;
  }

  private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
  {
    TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
    // Unboxes Value straight to the enum, which succeeds only if the boxed value is the enum
    // itself or its underlying integral type. There is no check that the number names a defined
    // member, so an unknown number comes through as an unnamed enum value.
    return (DiagnosticDataImageFileFormat)genericValue.Value;
  }

  private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
  {
    TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
    // Same unboxing rule and the same lack of a defined-member check as the image file format.
    return (DiagnosticDataSaveStrategy)genericValue.Value;
  }

  private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
  {
    TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
    GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
    DiagnosticDataSettings specificStructure = new DiagnosticDataSettings();
    specificStructure.ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 0x01));
    specificStructure.SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 0x02));
    specificStructure.RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 0x03));
    return specificStructure;
  }

  private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
  {
    TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
    // Same unboxing rule as the other enums; an unknown number passes through as an unnamed
    // ResultQuality.
    return (ResultQuality)genericValue.Value;
  }

  private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
  {
    TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
    GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;
    Evbera.AutoStar.Common.Types.Version specificStructure = new Evbera.AutoStar.Common.Types.Version();
    specificStructure.Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 0x01));
    specificStructure.Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 0x02));
    specificStructure.Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 0x03));
    specificStructure.Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 0x04));
    return specificStructure;
  }

  private bool SpecializeBool(GenericValue genericValue)
  {
    TypeChecker.Check(genericValue, TypeKind.Bool);
    // The unboxing cast needs a boxed bool; any other boxed type throws InvalidCastException.
    return (bool)genericValue.Value;
  }

  private double SpecializeDouble(GenericValue genericValue)
  {
    TypeChecker.Check(genericValue, TypeKind.Float64);
    // The unboxing cast needs a boxed double; a boxed float or int throws InvalidCastException,
    // even though both are numbers.
    return (double)genericValue.Value;
  }

  private int SpecializeInt32(GenericValue genericValue)
  {
    TypeChecker.Check(genericValue, TypeKind.Int32);
    // Unboxing must match exactly: a boxed long holding 5 throws InvalidCastException here, even
    // though 5 fits in an int.
    return (int)genericValue.Value;
  }

  /// <summary>
  /// Builds a new List in element order and specializes each element on its own; if one element's
  /// check throws, the whole conversion ends there.
  /// </summary>
  private List<ApertureResult> SpecializeListEvberaAutoStarCenterObjectiveApertureApertureResult(GenericValue genericList)
  {
    TypeChecker.Check(genericList, TypeKind.List);
    GenericListMatter genericListMatter = (GenericListMatter)genericList.Matter;
    List<ApertureResult> specificList = new List<ApertureResult>();
    foreach (GenericValue genericElement in genericListMatter.Elements)
    {
      ApertureResult specificElement = SpecializeEvberaAutoStarCenterObjectiveApertureApertureResult(genericElement);
      specificList.Add(specificElement);
    }
    return specificList;
  }

  /// <summary>
  /// Reverses GeneralizeListString: strings come back in the order they are stored in Elements.
  /// </summary>
  private List<string> SpecializeListString(GenericValue genericList)
  {
    TypeChecker.Check(genericList, TypeKind.List);
    GenericListMatter genericListMatter = (GenericListMatter)genericList.Matter;
    List<string> specificList = new List<string>();
    foreach (GenericValue genericElement in genericListMatter.Elements)
    {
      string specificElement = SpecializeString(genericElement);
      specificList.Add(specificElement);
    }
    return specificList;
  }

  private string SpecializeString(GenericValue genericValue)
  {
    TypeChecker.Check(genericValue, TypeKind.String);
    return (string)genericValue.Value;
  }

  /// <summary>
  /// After the kind check, Matter is taken as the ObjectReference and its ObjectAccessor is cast to
  /// ITask, the type name for which the constructor registers a ClientTask factory. The Transient
  /// lifetime check runs after the cast, so an accessor of the wrong type throws
  /// InvalidCastException before the lifetime is examined.
  /// </summary>
  private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
  {
    TypeChecker.Check(genericReference, TypeKind.TransientObjectReference);
    ObjectReference objectReference = (ObjectReference)genericReference.Matter;
    Evbera.AutoStar.Common.Task.ITask obj = (Evbera.AutoStar.Common.Task.ITask)objectReference.ObjectAccessor;
    ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
    return obj;
  }

  /// <summary>
  /// genericClient uses this for the image file format enum. An int with no named member prints as
  /// its digits, so 7 gives "7", because Enum.ToString falls back to the number.
  /// </summary>
  private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
  {
    TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
    return ((DiagnosticDataImageFileFormat)genericValue.Value).ToString();
  }

  /// <summary>
  /// Same pattern for the save strategy enum: type check, unbox, then Enum.ToString.
  /// </summary>
  private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
  {
    TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
    return ((DiagnosticDataSaveStrategy)genericValue.Value).ToString();
  }

  /// <summary>
  /// Same pattern for ResultQuality; an unnamed value prints as its number.
  /// </summary>
  private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
  {
    TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
    return ((ResultQuality)genericValue.Value).ToString();
  }
}

}
