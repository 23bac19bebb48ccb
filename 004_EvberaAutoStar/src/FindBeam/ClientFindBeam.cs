/*
 * Acts as the client-side proxy for a remote find-beam object: every IFindBeam call is packed into
 * a CallRequest with a method name and generic parameters, sent through a generic client, and its
 * CallResponse is turned back into typed values or exceptions. The Generalize helpers turn typed
 * settings into GenericValue trees, and the Specialize helpers check and unpack replies, reading
 * structure members by the same numbers the Generalize side writes. The constructor must run
 * first, since it builds the local reference that every request names and registers what the scope
 * and client need for ITask references and enumeration text.
 */
using System;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;
using Evbera.AutoStar.Common.Types;
using Version = Evbera.AutoStar.Common.Types.Version;
using Type = Sky.Rpc.Type;
namespace Evbera.AutoStar.FindBeam {
/// <summary>
/// Destroy is an explicit IClientObject implementation, so it is reachable only through a cast to
/// that interface, as the finalizer does.
/// </summary>
internal class ClientFindBeam : IClientObject, IFindBeam {
    /// <summary>
    /// Built once in the constructor and never replaced; each call wraps it again with
    /// CreateLocalReference rather than sending this instance.
    /// </summary>
    private readonly ObjectReference localReference;
    /// <summary>
    /// Carries every remote call and the final DestroyObject, and holds the enumeration-to-text
    /// methods registered in the constructor.
    /// </summary>
    private readonly IClient genericClient;
    
    internal ClientFindBeam(
        ObjectReference globalReference,
        IChannel channel,
        IScope scope) {
        // The local reference copies the object type and lifetime of the global reference but gets
        // a fresh Object as its accessor and null as the third argument; the global reference
        // itself is not kept.
        this.localReference = ObjectReferenceFactory.CreateLocalReference(
            globalReference.ObjectType,
            new Object(),
            null,
            globalReference.ObjectLifetime);
        // Each proxy gets its own generic client on the given channel and scope.
        this.genericClient = ClientFactory.CreateClient(channel, scope);
        // Registering a ClientTask factory under the ITask type name gives the scope a way to
        // build proxies for ITask references that arrive in replies, such as the one Task()
        // returns.
        scope.TryAddObjectFactoryMethod(
            "Evbera.AutoStar.Common.Task.ITask",
            delegate (ObjectReference globalReference_, IChannel channel_, IScope scope_) {
                return new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_);
            });
        scope.TryAddSpecificService(
            "Evbera.AutoStar.Common.Task.ITask",
            new Evbera.AutoStar.Common.Task.ServiceTask());
        // Each of the three enumeration types that travel in these calls gets a to-string method,
        // keyed by the same type name the Generalize and Specialize helpers use.
        genericClient.TryAddEnumerationToStringMethod(
            "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
            EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
        genericClient.TryAddEnumerationToStringMethod(
            "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
            EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
        genericClient.TryAddEnumerationToStringMethod(
            "Evbera.AutoStar.Common.Types.ResultQuality",
            EvberaAutoStarCommonTypesResultQualityToString);
    }

    /// <summary>
    /// Runs only when Destroy was not called first, because Destroy suppresses finalization; the
    /// cast is needed because Destroy is implemented explicitly.
    /// </summary>
    ~ClientFindBeam() {
        ((IClientObject) this).Destroy();
    }

    public ObjectReference LocalReference {
        get {
            return this.localReference;
        }
    }

    void IClientObject.Destroy() {
        // The local reference tells the client which object to drop; SuppressFinalize then keeps
        // the finalizer from calling Destroy again for this proxy.
        this.genericClient.DestroyObject(this.localReference);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Sends the settings as one parameter named "settings", after the Generalize step has passed
    /// them to TypeChecker.CheckValueIsNotNull; a successful reply carries nothing to decode and is
    /// only checked for failure.
    /// </summary>
    public void SetSettings(
        Settings settings) {
        CallRequest callRequest = new CallRequest();
        // Every call derives a new executing-object reference from LocalReference instead of
        // putting the stored field into the request.
        callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(
            LocalReference);
        // The remote method is chosen by this string alone; renaming the C# method does not change
        // what is called.
        callRequest.MethodName = "SetSettings";
        CallParameter settingsCallParameter = new CallParameter(
            "settings",
            this.GeneralizeEvberaAutoStarFindBeamSettings(
                settings));
        callRequest.AddParameter(settingsCallParameter);
        CallResponse callResponse = this.genericClient.PerformCall(callRequest);
        // Order matters here: a failure whose ExceptionType is exactly
        // "Sky.Exceptions.CustomException" is rethrown as CustomException first, and any other
        // failure falls through to UnknownException; swapping the two calls would turn every
        // failure into UnknownException.
        SpecializeAndThrowSkyExceptionsCustomException(
            callResponse);
        SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(
            callResponse);
    }

    /// <summary>
    /// Takes no parameters; the reply must decode as a Settings structure with members 1 to 5.
    /// </summary>
    public Settings GetSettings() {
        CallRequest callRequest = new CallRequest();
        callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(
            LocalReference);
        callRequest.MethodName = "GetSettings";
        CallResponse callResponse = this.genericClient.PerformCall(callRequest);
        SpecializeAndThrowSkyExceptionsCustomException(
            callResponse);
        SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(
            callResponse);
        // Decoding happens only after both error checks, so the ReturnValue of a failed reply is
        // never read.
        return this.SpecializeEvberaAutoStarFindBeamSettings(
            callResponse.ReturnValue);
    }

    /// <summary>
    /// Follows the same path as GetSettings and differs only in the method name sent; the same
    /// helper decodes the reply.
    /// </summary>
    public Settings GetDefaultSettings() {
        CallRequest callRequest = new CallRequest();
        callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(
            LocalReference);
        callRequest.MethodName = "GetDefaultSettings";
        CallResponse callResponse = this.genericClient.PerformCall(callRequest);
        SpecializeAndThrowSkyExceptionsCustomException(
            callResponse);
        SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(
            callResponse);
        return this.SpecializeEvberaAutoStarFindBeamSettings(
            callResponse.ReturnValue);
    }

    /// <summary>
    /// The reply decodes into a Result holding quality, final beam diameter, screen current and
    /// message.
    /// </summary>
    public Result GetResult() {
        CallRequest callRequest = new CallRequest();
        callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(
            LocalReference);
        callRequest.MethodName = "GetResult";
        CallResponse callResponse = this.genericClient.PerformCall(callRequest);
        SpecializeAndThrowSkyExceptionsCustomException(
            callResponse);
        SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(
            callResponse);
        return this.SpecializeEvberaAutoStarFindBeamResult(
            callResponse.ReturnValue);
    }

    /// <summary>
    /// The reply decodes into a DiagnosticDataSettings with image format, save strategy and root
    /// directory.
    /// </summary>
    public DiagnosticDataSettings GetDiagnosticDataSettings() {
        CallRequest callRequest = new CallRequest();
        callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(
            LocalReference);
        callRequest.MethodName = "GetDiagnosticDataSettings";
        CallResponse callResponse = this.genericClient.PerformCall(callRequest);
        SpecializeAndThrowSkyExceptionsCustomException(
            callResponse);
        SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(
            callResponse);
        return this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(
            callResponse.ReturnValue);
    }

    /// <summary>
    /// The argument is sent as one structure parameter named "diagnosticDataSettings"; its root
    /// directory is also passed to the string helper's not-null check.
    /// </summary>
    public void SetDiagnosticDataSettings(
        DiagnosticDataSettings diagnosticDataSettings) {
        CallRequest callRequest = new CallRequest();
        callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(
            LocalReference);
        callRequest.MethodName = "SetDiagnosticDataSettings";
        CallParameter diagnosticDataSettingsCallParameter = new CallParameter(
            "diagnosticDataSettings",
            this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(
                diagnosticDataSettings));
        callRequest.AddParameter(diagnosticDataSettingsCallParameter);
        CallResponse callResponse = this.genericClient.PerformCall(callRequest);
        SpecializeAndThrowSkyExceptionsCustomException(
            callResponse);
        SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(
            callResponse);
    }

    /// <summary>
    /// Unlike the other getters, this reply is an object reference rather than a value; the ITask
    /// returned is that reference's accessor, and the reference must have a Transient lifetime.
    /// </summary>
    public Evbera.AutoStar.Common.Task.ITask Task() {
        CallRequest callRequest = new CallRequest();
        callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(
            LocalReference);
        callRequest.MethodName = "Task";
        CallResponse callResponse = this.genericClient.PerformCall(callRequest);
        SpecializeAndThrowSkyExceptionsCustomException(
            callResponse);
        SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(
            callResponse);
        return this.SpecializeTransientEvberaAutoStarCommonTaskITask(
            callResponse.ReturnValue);
    }

    /// <summary>
    /// The reply is a Version structure of four Int32 members.
    /// </summary>
    public Version GetSoftwareVersion() {
        CallRequest callRequest = new CallRequest();
        callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(
            LocalReference);
        callRequest.MethodName = "GetSoftwareVersion";
        CallResponse callResponse = this.genericClient.PerformCall(callRequest);
        SpecializeAndThrowSkyExceptionsCustomException(
            callResponse);
        SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(
            callResponse);
        return this.SpecializeEvberaAutoStarCommonTypesVersion(
            callResponse.ReturnValue);
    }
    /// <summary>
    /// An enumeration travels as its int value, tagged with the enumeration's type name and an
    /// Int32 underlying kind; a member whose value is 2 is sent as int 2, and only the name says
    /// which enum it belongs to.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
        DiagnosticDataImageFileFormat specificValue) {
        return new GenericValue(
            new Type(
                TypeKind.Enumeration) {Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32},
            (int) specificValue);
    }

    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
        DiagnosticDataSaveStrategy specificValue) {
        return new GenericValue(
            new Type(
                TypeKind.Enumeration) {Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32},
            (int) specificValue);
    }

    /// <summary>
    /// Writes ImageFileFormat as member 1, SaveStrategy as 2 and RootDirectory as 3; the matching
    /// Specialize helper reads those same numbers, so changing either side alone breaks the round
    /// trip.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(
        DiagnosticDataSettings specificStructure) {
        // The structure is passed to the not-null check before any of its members is read.
        TypeChecker.CheckValueIsNotNull(
            specificStructure,
            TypeKind.Structure);
        GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
        GenericStructureMember imageFileFormatMember = new GenericStructureMember(
            1,
            "ImageFileFormat",
            GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
                specificStructure.ImageFileFormat));
        genericStructureMatter.AddMember(imageFileFormatMember);
        GenericStructureMember saveStrategyMember = new GenericStructureMember(
            2,
            "SaveStrategy",
            GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
                specificStructure.SaveStrategy));
        genericStructureMatter.AddMember(saveStrategyMember);
        // RootDirectory goes through GeneralizeString, which passes it to its own not-null check
        // for the String kind.
        GenericStructureMember rootDirectoryMember = new GenericStructureMember(
            3,
            "RootDirectory",
            GeneralizeString(
                specificStructure.RootDirectory));
        genericStructureMatter.AddMember(rootDirectoryMember);
        return new GenericValue(
            new Type(
                TypeKind.Structure,
                "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"),
            genericStructureMatter);
    }

    /// <summary>
    /// Settings become five numbered members, 1 BeamDiameterChangeAllowed through 5 CheckOnly; for
    /// example CheckOnly = true becomes member 5 named "CheckOnly" holding a Bool GenericValue of
    /// true.
    /// </summary>
    private GenericValue GeneralizeEvberaAutoStarFindBeamSettings(
        Settings specificStructure) {
        TypeChecker.CheckValueIsNotNull(
            specificStructure,
            TypeKind.Structure);
        GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
        GenericStructureMember beamDiameterChangeAllowedMember = new GenericStructureMember(
            1,
            "BeamDiameterChangeAllowed",
            GeneralizeBool(
                specificStructure.BeamDiameterChangeAllowed));
        genericStructureMatter.AddMember(beamDiameterChangeAllowedMember);
        GenericStructureMember desiredBeamDiameterMember = new GenericStructureMember(
            2,
            "DesiredBeamDiameter",
            GeneralizeDouble(
                specificStructure.DesiredBeamDiameter));
        genericStructureMatter.AddMember(desiredBeamDiameterMember);
        GenericStructureMember magnificationChangeAllowedMember = new GenericStructureMember(
            3,
            "MagnificationChangeAllowed",
            GeneralizeBool(
                specificStructure.MagnificationChangeAllowed));
        genericStructureMatter.AddMember(magnificationChangeAllowedMember);
        GenericStructureMember stageMovementAllowedMember = new GenericStructureMember(
            4,
            "StageMovementAllowed",
            GeneralizeBool(
                specificStructure.StageMovementAllowed));
        genericStructureMatter.AddMember(stageMovementAllowedMember);
        GenericStructureMember checkOnlyMember = new GenericStructureMember(
            5,
            "CheckOnly",
            GeneralizeBool(
                specificStructure.CheckOnly));
        genericStructureMatter.AddMember(checkOnlyMember);
        return new GenericValue(
            new Type(
                TypeKind.Structure,
                "Evbera.AutoStar.FindBeam.Settings"),
            genericStructureMatter);
    }

    private GenericValue GeneralizeBool(
        bool specificValue) {
        return new GenericValue(
            new Type(
                TypeKind.Bool),
            specificValue);
    }

    private GenericValue GeneralizeDouble(
        Double specificValue) {
        return new GenericValue(
            new Type(
                TypeKind.Double),
            specificValue);
    }

    /// <summary>
    /// Of the primitive helpers, only the string one calls the not-null check, because bool and
    /// double values cannot be null.
    /// </summary>
    private GenericValue GeneralizeString(
        String specificValue) {
        TypeChecker.CheckValueIsNotNull(
            specificValue,
            TypeKind.String);
        return new GenericValue(
            new Type(
                TypeKind.String),
            specificValue);
    }
    /// <summary>
    /// Matches only an exact ExceptionType string and carries over just the message; any other
    /// failure is left for the next check.
    /// </summary>
    private void SpecializeAndThrowSkyExceptionsCustomException(
        CallResponse callResponse) {
        if(callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException") {
            throw new Sky.Exceptions.CustomException(
                callResponse.ErrorData.Message);
        }
    }

    /// <summary>
    /// Takes every failure still left, whatever its ExceptionType, so it must run after the more
    /// specific check; a successful reply passes through unchanged.
    /// </summary>
    private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(
        CallResponse callResponse) {
        if(callResponse.IsFailure) {
            throw new Sky.Exceptions.Infrastructure.UnknownException(
                callResponse.ErrorData.Message);
        }
    }

    /// <summary>
    /// The type check names both the enumeration and its Int32 underlying kind before the value is
    /// cast to the enum type.
    /// </summary>
    private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
        GenericValue genericValue) {
        TypeChecker.Check(
            genericValue,
            TypeKind.Enumeration,
            "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
            TypeKind.Int32);
        return (DiagnosticDataImageFileFormat) genericValue.Value;
    }

    private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
        GenericValue genericValue) {
        TypeChecker.Check(
            genericValue,
            TypeKind.Enumeration,
            "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
            TypeKind.Int32);
        return (DiagnosticDataSaveStrategy) genericValue.Value;
    }

    /// <summary>
    /// Reads members 1, 2 and 3 through GetRequiredMemberValue, passing the structure name with
    /// each number; each member goes through its own typed helper, so a wrong kind in any member
    /// meets that helper's check.
    /// </summary>
    private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(
        GenericValue genericStructure) {
        TypeChecker.Check(
            genericStructure,
            TypeKind.Structure,
            "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
        GenericStructureMatter genericStructureMatter = (GenericStructureMatter) genericStructure.Matter;
        return new DiagnosticDataSettings {ImageFileFormat = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1)), SaveStrategy = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2)), RootDirectory = this.SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3))};
    }

    /// <summary>
    /// Decodes the quality member of a Result in the same way as the other enumeration readers.
    /// </summary>
    private ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(
        GenericValue genericValue) {
        TypeChecker.Check(
            genericValue,
            TypeKind.Enumeration,
            "Evbera.AutoStar.Common.Types.ResultQuality",
            TypeKind.Int32);
        return (ResultQuality) genericValue.Value;
    }

    /// <summary>
    /// Members 1 to 4 map to Major, Minor, Patch and Build, each read as Int32.
    /// </summary>
    private Version SpecializeEvberaAutoStarCommonTypesVersion(
        GenericValue genericStructure) {
        TypeChecker.Check(
            genericStructure,
            TypeKind.Structure,
            "Evbera.AutoStar.Common.Types.Version");
        GenericStructureMatter genericStructureMatter = (GenericStructureMatter) genericStructure.Matter;
        return new Version {Major = this.SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 1)), Minor = this.SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 2)), Patch = this.SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 3)), Build = this.SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 4))};
    }

    /// <summary>
    /// Member numbering: 1 Quality (enumeration), 2 FinalBeamDiameter and 3 ScreenCurrent
    /// (doubles), 4 Message (string).
    /// </summary>
    private Result SpecializeEvberaAutoStarFindBeamResult(
        GenericValue genericStructure) {
        TypeChecker.Check(
            genericStructure,
            TypeKind.Structure,
            "Evbera.AutoStar.FindBeam.Result");
        GenericStructureMatter genericStructureMatter = (GenericStructureMatter) genericStructure.Matter;
        return new Result {Quality = this.SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FindBeam.Result", genericStructureMatter, 1)), FinalBeamDiameter = this.SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FindBeam.Result", genericStructureMatter, 2)), ScreenCurrent = this.SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FindBeam.Result", genericStructureMatter, 3)), Message = this.SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FindBeam.Result", genericStructureMatter, 4))};
    }

    private Settings SpecializeEvberaAutoStarFindBeamSettings(
        GenericValue genericStructure) {
        TypeChecker.Check(
            genericStructure,
            TypeKind.Structure,
            "Evbera.AutoStar.FindBeam.Settings");
        GenericStructureMatter genericStructureMatter = (GenericStructureMatter) genericStructure.Matter;
        // The numbers match GeneralizeEvberaAutoStarFindBeamSettings, so a settings value read
        // here can be sent back with SetSettings unchanged.
        return new Settings {BeamDiameterChangeAllowed = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FindBeam.Settings", genericStructureMatter, 1)), DesiredBeamDiameter = this.SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FindBeam.Settings", genericStructureMatter, 2)), MagnificationChangeAllowed = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FindBeam.Settings", genericStructureMatter, 3)), StageMovementAllowed = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FindBeam.Settings", genericStructureMatter, 4)), CheckOnly = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FindBeam.Settings", genericStructureMatter, 5))};
    }

    /// <summary>
    /// Each primitive reader checks the expected kind with TypeChecker before casting Value, so the
    /// cast comes only after the check.
    /// </summary>
    private bool SpecializeBool(
        GenericValue genericValue) {
        TypeChecker.Check(
            genericValue,
            TypeKind.Bool);
        return (bool) genericValue.Value;
    }

    private Double SpecializeDouble(
        GenericValue genericValue) {
        TypeChecker.Check(
            genericValue,
            TypeKind.Double);
        return (Double) genericValue.Value;
    }

    private int SpecializeInt32(
        GenericValue genericValue) {
        TypeChecker.Check(
            genericValue,
            TypeKind.Int32);
        return (int) genericValue.Value;
    }

    private String SpecializeString(
        GenericValue genericValue) {
        TypeChecker.Check(
            genericValue,
            TypeKind.String);
        return (String) genericValue.Value;
    }

    /// <summary>
    /// Takes the ObjectReference held in the value's Matter, casts its ObjectAccessor to ITask, and
    /// requires a Transient lifetime through ObjectReferenceChecker before returning it.
    /// </summary>
    private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(
        GenericValue genericReference) {
        TypeChecker.Check(genericReference, TypeKind.ObjectReference);
        ObjectReference transientReference = (ObjectReference) genericReference.Matter;
        Evbera.AutoStar.Common.Task.ITask service = (Evbera.AutoStar.Common.Task.ITask) (transientReference.ObjectAccessor);
        ObjectReferenceChecker.Check(transientReference, ObjectLifetime.Transient);
        return service;
    }

    /// <summary>
    /// Registered with the generic client in the constructor; after the type check it uses the
    /// enum's own ToString, so a defined member gives its name and an undefined value gives its
    /// digits.
    /// </summary>
    private String EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(
        GenericValue genericValue) {
        TypeChecker.Check(
            genericValue,
            TypeKind.Enumeration,
            "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
            TypeKind.Int32);
        return ((DiagnosticDataImageFileFormat) genericValue.Value).ToString();
    }

    /// <summary>
    /// Same shape as the image-format formatter, for DiagnosticDataSaveStrategy.
    /// </summary>
    private String EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(
        GenericValue genericValue) {
        TypeChecker.Check(
            genericValue,
            TypeKind.Enumeration,
            "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
            TypeKind.Int32);
        return ((DiagnosticDataSaveStrategy) genericValue.Value).ToString();
    }

    /// <summary>
    /// Same shape again, for ResultQuality values such as the one in Result member 1.
    /// </summary>
    private String EvberaAutoStarCommonTypesResultQualityToString(
        GenericValue genericValue) {
        TypeChecker.Check(
            genericValue,
            TypeKind.Enumeration,
            "Evbera.AutoStar.Common.Types.ResultQuality",
            TypeKind.Int32);
        return ((ResultQuality) genericValue.Value).ToString();
    }
}
}
