/*
 * Client-side proxy for a remote IParallelIllumination object, plus the factory that creates it.
 * Each public method builds a CallRequest naming the remote method, turns any argument into a
 * GenericValue through a Generalize helper, sends it with IClient.PerformCall, turns a failed
 * response into an exception and turns the returned GenericValue back into a typed value through a
 * Specialize helper. Structures travel as numbered members, so each Generalize helper and its
 * matching Specialize helper must agree on the ordinal of every field. The constructor registers
 * handling for ITask references and three enumerations before any call is made.
 */
using Sky.CallContext;
using Sky.CallContext.Clients;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.ParallelIllumination {

  internal class ClientParallelIllumination : IClientObject, IParallelIllumination {

    /// <summary>
    /// Identity of this proxy: every call derives its ExecutingObject from it, and Destroy hands it
    /// to DestroyObject.
    /// </summary>
    private readonly ObjectReference localReference;
    /// <summary>
    /// The one client built from the constructor's channel and scope. Every remote call and every
    /// enumeration to-string registration goes through it.
    /// </summary>
    private readonly IClient genericClient;

    internal ClientParallelIllumination(ObjectReference globalReference, IChannel channel, IScope scope) {
      // Type and lifetime are taken from the global reference, but the identifier is a fresh
      // object, so two proxies for the same remote type still get distinct identities. Null is
      // passed where the server-side code in this document passes the object accessor.
      this.localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
      this.genericClient = ClientFactory.CreateClient(channel, scope);
      // Task() returns ITask references, so the scope is given a factory that builds a ClientTask
      // for that type name, and a ServiceTask is registered as the specific service. Each new
      // proxy on the same scope repeats these TryAdd calls.
      scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (globalReference_, channel_, scope_) => new ClientTask(globalReference_, channel_, scope_));
      scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new ServiceTask());
      // These callbacks let the client render the three enumerations as names. Each one checks the
      // value's type description first, then casts and calls the enum's ToString.
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
      genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
    }

    /// <summary>
    /// Safety net for proxies that were never destroyed explicitly. Destroy calls SuppressFinalize,
    /// so a proxy already destroyed by hand does not reach this finalizer.
    /// </summary>
    ~ClientParallelIllumination() {
      ((IClientObject)this).Destroy();
    }

    public ObjectReference LocalReference {
      get {
        return localReference;
      }
    }

    void IClientObject.Destroy() {
      // DestroyObject runs before SuppressFinalize. If it throws, finalization is not suppressed,
      // and the finalizer will call Destroy again later.
      genericClient.DestroyObject(localReference);
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The argument is generalized before PerformCall, so a null settings value meets
    /// TypeChecker.CheckValueIsNotNull before anything is sent.
    /// </summary>
    public void SetSettings(Settings settings) {
      CallRequest callRequest = new CallRequest();
      // A new local reference is built from LocalReference on every call instead of passing the
      // stored field itself.
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "SetSettings";
      CallParameter parameter1 = new CallParameter("settings", GeneralizeEvberaAutoStarParallelIlluminationSettings(settings));
      callRequest.AddParameter(parameter1);
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      // The two checks must stay in this order. The first throws CustomException only when the
      // failure carries that exact type name. The second throws UnknownException for every other
      // failure. Swapped, every failure would surface as UnknownException.
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    }

    /// <summary>
    /// Both failure checks run before ReturnValue is read, so the Specialize helper only ever sees
    /// the return value of a successful response.
    /// </summary>
    public Settings GetSettings() {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetSettings";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      return SpecializeEvberaAutoStarParallelIlluminationSettings(callResponse.ReturnValue);
    }

    /// <summary>
    /// Same request shape as GetSettings. Only the remote method name differs, and the reply is
    /// decoded with the same Settings ordinals 1 to 5.
    /// </summary>
    public Settings GetDefaultSettings() {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetDefaultSettings";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      return SpecializeEvberaAutoStarParallelIlluminationSettings(callResponse.ReturnValue);
    }

    /// <summary>
    /// The returned structure is decoded by SpecializeEvberaAutoStarParallelIlluminationResult into
    /// quality, two doubles and a message, read by ordinals 1 to 4.
    /// </summary>
    public Result GetResult() {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetResult";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      return SpecializeEvberaAutoStarParallelIlluminationResult(callResponse.ReturnValue);
    }

    public DiagnosticDataSettings GetDiagnosticDataSettings() {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetDiagnosticDataSettings";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callResponse.ReturnValue);
    }

    public void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings) {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "SetDiagnosticDataSettings";
      CallParameter parameter1 = new CallParameter("diagnosticDataSettings", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
      callRequest.AddParameter(parameter1);
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
    }

    /// <summary>
    /// The reply must be an object reference with TRANSIENT lifetime. Its accessor is handed back
    /// as the ITask, as checked in SpecializeTransientEvberaAutoStarCommonTaskITask.
    /// </summary>
    public ITask Task() {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "Task";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
    }

    /// <summary>
    /// Decoded by ordinals 1 to 4 into Major, Minor, Patch and Build. The server-side
    /// GeneralizeEvberaAutoStarCommonTypesVersion writes the same numbering.
    /// </summary>
    public Version GetSoftwareVersion() {
      CallRequest callRequest = new CallRequest();
      callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
      callRequest.MethodName = "GetSoftwareVersion";
      CallResponse callResponse = genericClient.PerformCall(callRequest);
      SpecializeAndThrowSkyExceptionsCustomException(callResponse);
      SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
    }

    /// <summary>
    /// Enumerations travel as STRUCTURE_INSTANCE values whose payload is the int behind the member.
    /// For example, a member with underlying value 2 is sent as int 2 and cast back by the matching
    /// Specialize helper.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue) {
      return new GenericValue(new Type(TypeKind.STRUCTURE_INSTANCE) {Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.INT32}, (int)specificValue);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue) {
      return new GenericValue(new Type(TypeKind.STRUCTURE_INSTANCE) {Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.INT32}, (int)specificValue);
    }

    /// <summary>
    /// Member ordinals 1 to 3 must match those read back in
    /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings and on the remote side.
    /// Renumbering or reordering breaks the mapping even though the names still match.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure) {
      // The structure itself is checked for null before any member is built. Of its members, only
      // RootDirectory can be null, and GeneralizeString checks it again.
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.CUSTOM_STRUCTURE, null);
      GenericStructureMatter structureGenericMatter = new GenericStructureMatter();
      GenericStructureMember member1 = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
      structureGenericMatter.AddMember(member1);
      GenericStructureMember member2 = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
      structureGenericMatter.AddMember(member2);
      GenericStructureMember member3 = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
      structureGenericMatter.AddMember(member3);
      return new GenericValue(new Type(TypeKind.CUSTOM_STRUCTURE, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), structureGenericMatter);
    }

    /// <summary>
    /// Ordinals 1 to 5 are paired by number with
    /// SpecializeEvberaAutoStarParallelIlluminationSettings. A new field needs the next free
    /// ordinal on both sides.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarParallelIlluminationSettings(Settings specificStructure) {
      // All five members are value types, so the null check on the structure is the only one this
      // conversion needs.
      TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.CUSTOM_STRUCTURE, null);
      GenericStructureMatter structureGenericMatter = new GenericStructureMatter();
      GenericStructureMember member1 = new GenericStructureMember(1, "ConvergenceAngle", GeneralizeDouble(specificStructure.ConvergenceAngle));
      structureGenericMatter.AddMember(member1);
      GenericStructureMember member2 = new GenericStructureMember(2, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
      structureGenericMatter.AddMember(member2);
      GenericStructureMember member3 = new GenericStructureMember(3, "ConvergenceAngleTolerance", GeneralizeDouble(specificStructure.ConvergenceAngleTolerance));
      structureGenericMatter.AddMember(member3);
      GenericStructureMember member4 = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
      structureGenericMatter.AddMember(member4);
      GenericStructureMember member5 = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
      structureGenericMatter.AddMember(member5);
      // The type name written here must equal the name that
      // SpecializeEvberaAutoStarParallelIlluminationSettings checks, or reading a Settings back
      // fails its type check.
      return new GenericValue(new Type(TypeKind.CUSTOM_STRUCTURE, "Evbera.AutoStar.ParallelIllumination.Settings"), structureGenericMatter);
    }

    private GenericValue GeneralizeBool(bool specificValue) {
      return new GenericValue(new Type(TypeKind.BOOL), specificValue);
    }

    private GenericValue GeneralizeDouble(double specificValue) {
      return new GenericValue(new Type(TypeKind.FLOAT64), specificValue);
    }

    private GenericValue GeneralizeInt32(int specificValue) {
      return new GenericValue(new Type(TypeKind.INT32), specificValue);
    }

    /// <summary>
    /// This is the only primitive wrapper with a null check, since string is the only reference
    /// type among them.
    /// </summary>
    private GenericValue GeneralizeString(string specificValue) {
      TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.STRING, null);
      return new GenericValue(new Type(TypeKind.STRING), specificValue);
    }

    /// <summary>
    /// Matching is by exact string equality on ErrorData.ExceptionType. The server-side
    /// GeneralizeSkyExceptionsCustomException writes the same string. Only the message crosses
    /// over; any other exception data is not rebuilt here.
    /// </summary>
    private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse) {
      if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException") {
        throw new CustomException(callResponse.ErrorData.Message);
      }
    }

    /// <summary>
    /// Relies on running after the custom check: any failure still present at this point becomes
    /// UnknownException with the remote message.
    /// </summary>
    private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse) {
      if (callResponse.IsFailure) {
        throw new UnknownException(callResponse.ErrorData.Message);
      }
    }

    /// <summary>
    /// The payload is an int boxed as object. C# allows unboxing it straight into an enum with an
    /// int underlying type. A number with no defined member still converts, and its ToString then
    /// shows the number.
    /// </summary>
    private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue) {
      TypeChecker.Check(genericValue, TypeKind.STRUCTURE_INSTANCE, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.INT32);
      return (DiagnosticDataImageFileFormat)genericValue.Value;
    }

    private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue) {
      TypeChecker.Check(genericValue, TypeKind.STRUCTURE_INSTANCE, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.INT32);
      return (DiagnosticDataSaveStrategy)genericValue.Value;
    }

    private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure) {
      TypeChecker.Check(genericStructure, TypeKind.CUSTOM_STRUCTURE, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
      // The cast is done after the type check, so a value that passed as CUSTOM_STRUCTURE is
      // expected to carry a GenericStructureMatter.
      GenericStructureMatter structureGenericMatter = (GenericStructureMatter)genericStructure.Matter;
      // Members are fetched by ordinal, not by name. Ordinal 1 becomes ImageFileFormat, 2 becomes
      // SaveStrategy and 3 becomes RootDirectory, matching the order in the Generalize
      // counterpart.
      return new DiagnosticDataSettings {ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureGenericMatter, 1)), SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureGenericMatter, 2)), RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureGenericMatter, 3))};
    }

    private ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue) {
      TypeChecker.Check(genericValue, TypeKind.STRUCTURE_INSTANCE, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.INT32);
      return (ResultQuality)genericValue.Value;
    }

    private Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure) {
      TypeChecker.Check(genericStructure, TypeKind.CUSTOM_STRUCTURE, "Evbera.AutoStar.Common.Types.Version");
      GenericStructureMatter structureGenericMatter = (GenericStructureMatter)genericStructure.Matter;
      // Ordinal 1 is Major, 2 is Minor, 3 is Patch and 4 is Build. A reply laid out as 1, 0, 3, 7
      // builds a Version with Major 1, Minor 0, Patch 3 and Build 7.
      return new Version {Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureGenericMatter, 1)), Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureGenericMatter, 2)), Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureGenericMatter, 3)), Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureGenericMatter, 4))};
    }

    private Result SpecializeEvberaAutoStarParallelIlluminationResult(GenericValue genericStructure) {
      TypeChecker.Check(genericStructure, TypeKind.CUSTOM_STRUCTURE, "Evbera.AutoStar.ParallelIllumination.Result");
      GenericStructureMatter structureGenericMatter = (GenericStructureMatter)genericStructure.Matter;
      // Quality is read as the ResultQuality enumeration, ConvergenceAngle and
      // ConvergenceAngleDeviation as FLOAT64, and Message as a string, from ordinals 1 to 4 in
      // that order.
      return new Result {Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Result", structureGenericMatter, 1)), ConvergenceAngle = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Result", structureGenericMatter, 2)), ConvergenceAngleDeviation = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Result", structureGenericMatter, 3)), Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Result", structureGenericMatter, 4))};
    }

    private Settings SpecializeEvberaAutoStarParallelIlluminationSettings(GenericValue genericStructure) {
      TypeChecker.Check(genericStructure, TypeKind.CUSTOM_STRUCTURE, "Evbera.AutoStar.ParallelIllumination.Settings");
      GenericStructureMatter structureGenericMatter = (GenericStructureMatter)genericStructure.Matter;
      // Reads back exactly the ordinals that GeneralizeEvberaAutoStarParallelIlluminationSettings
      // writes, with the same kinds: double, int, double, bool, bool.
      return new Settings {ConvergenceAngle = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Settings", structureGenericMatter, 1)), MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Settings", structureGenericMatter, 2)), ConvergenceAngleTolerance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Settings", structureGenericMatter, 3)), StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Settings", structureGenericMatter, 4)), CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.ParallelIllumination.Settings", structureGenericMatter, 5))};
    }

    private bool SpecializeBool(GenericValue genericValue) {
      // The kind check comes before the cast. A mismatched payload is therefore reported by
      // TypeChecker rather than surfacing as a bare cast failure.
      TypeChecker.Check(genericValue, TypeKind.BOOL);
      return (bool)genericValue.Value;
    }

    private double SpecializeDouble(GenericValue genericValue) {
      TypeChecker.Check(genericValue, TypeKind.FLOAT64);
      return (double)genericValue.Value;
    }

    private int SpecializeInt32(GenericValue genericValue) {
      TypeChecker.Check(genericValue, TypeKind.INT32);
      return (int)genericValue.Value;
    }

    private string SpecializeString(GenericValue genericValue) {
      TypeChecker.Check(genericValue, TypeKind.STRING);
      return (string)genericValue.Value;
    }

    private ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference) {
      TypeChecker.Check(genericReference, TypeKind.OBJECT_REFERENCE);
      // The accessor is taken from the reference itself, so the ITask returned is whatever object
      // the scope attached to it.
      ObjectReference globalReference = (ObjectReference)genericReference.Matter;
      ITask specificReference = (ITask)globalReference.ObjectAccessor;
      // Only references with TRANSIENT lifetime are accepted, matching the lifetime the server
      // side assigns when it sends an ITask.
      ObjectReferenceChecker.Check(globalReference, ObjectLifetime.TRANSIENT);
      return specificReference;
    }

    /// <summary>
    /// Registered in the constructor. Each of the three to-string callbacks applies the same type
    /// check as the matching Specialize helper before formatting.
    /// </summary>
    private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue) {
      TypeChecker.Check(genericValue, TypeKind.STRUCTURE_INSTANCE, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.INT32);
      return ((DiagnosticDataImageFileFormat)genericValue.Value).ToString();
    }

    private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue) {
      TypeChecker.Check(genericValue, TypeKind.STRUCTURE_INSTANCE, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.INT32);
      return ((DiagnosticDataSaveStrategy)genericValue.Value).ToString();
    }

    private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue) {
      TypeChecker.Check(genericValue, TypeKind.STRUCTURE_INSTANCE, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.INT32);
      return ((ResultQuality)genericValue.Value).ToString();
    }
  }

  public class ClientParallelIlluminationFactory {

    public static IParallelIllumination CreateParallelIllumination(IChannel channel) {
      // Convenience overload that uses ScopeFactory.DefaultScope, so every proxy created this way
      // shares that scope's registrations.
      return CreateParallelIllumination(channel, ScopeFactory.DefaultScope);
    }

    public static IParallelIllumination CreateParallelIllumination(IChannel channel, IScope scope) {
      // The factory method is registered before CreatePrimaryObject so the scope has a constructor
      // for this type name when it builds the object.
      scope.TryAddObjectFactoryMethod("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", (globalReference_, channel_, scope_) => new ClientParallelIllumination(globalReference_, channel_, scope_));
      // The created reference's accessor is the ClientParallelIllumination built by the factory
      // method above.
      return (IParallelIllumination)scope.CreatePrimaryObject("Evbera.AutoStar.ParallelIllumination.IParallelIllumination", channel).ObjectAccessor;
    }
  }

}
