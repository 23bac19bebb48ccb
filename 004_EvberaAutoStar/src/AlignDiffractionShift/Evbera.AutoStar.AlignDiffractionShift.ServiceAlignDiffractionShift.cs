/*
 * Adapts an IAlignDiffractionShift object to a generic RPC layer, where every value travels as a
 * GenericValue tagged with a type kind and, for structures and enumerations, a full type name.
 * Bind registers one handler per interface method, keyed by the interface name and a
 * MethodSignature of method name and parameter count, plus to-string converters for three
 * enumerations. Each handler takes the executing object from the request and converts parameters
 * to typed values through the Specialize methods. It then makes the call, converts the result back
 * through the Generalize methods, and turns a CustomException into ErrorData. Structures travel as
 * numbered members, so each type's Generalize and Specialize pair must use the same ids.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Sky.Exceptions;
using Sky.Rpc;
namespace Evbera.AutoStar.AlignDiffractionShift {
/// <summary>
/// Has no fields, so each call depends only on the executing object and parameters carried by its
/// own request.
/// </summary>
internal class ServiceAlignDiffractionShift : ISpecificService {
/// <summary>
/// The number in each MethodSignature is the parameter count. SetSettings and
/// SetDiagnosticDataSettings are registered with 1, matching their handlers' reads of
/// Parameters[0]; the other methods take none.
/// </summary>
public void Bind(IService genericService) {
// Registers a ServiceTask under the ITask interface name, the type of the reference that the Task
// handler below returns.
genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new ServiceTask());
genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", new MethodSignature("SetSettings", 1), SetSettings);
genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", new MethodSignature("GetSettings", 0), GetSettings);
genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", new MethodSignature("GetResult", 0), GetResult);
genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", new MethodSignature("Task", 0), Task);
genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
// These converters let the generic layer show an enumeration value by member name; each one checks
// the type name and the Int32 underlying kind before it casts.
genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality",EvberaAutoStarCommonTypesResultQualityToString);
}
/// <summary>
/// Reads exactly one parameter and converts it fully before the call, so a malformed Settings never
/// reaches the executing object. Only CustomException is caught; an exception of any other type
/// leaves this method uncaught.
/// </summary>
public CallResponse SetSettings(CallRequest callRequest) {
try {
var executingObject = SpecializeExecutingEvberaAutoStarAlignDiffractionShiftIAlignDiffractionShift(callRequest.ExecutingObject);
var settings = SpecializeEvberaAutoStarAlignDiffractionShiftSettings(callRequest.Parameters[0].Value);
executingObject.SetSettings(settings);
// A void method still answers with a ReturnValue, which tells the caller the call succeeded rather
// than failed with ErrorData.
var returnValue = GenericValue.Void;
return new CallResponse{ReturnValue = returnValue};
}
catch (CustomException exception) {
// Only the exception type name and message are put into ErrorData; nothing else from the exception
// is sent.
return new CallResponse{ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
}
}
/// <summary>
/// Uses the same converter as GetDefaultSettings, so current and default settings have one layout
/// with member ids 1 to 6.
/// </summary>
public CallResponse GetSettings(CallRequest callRequest) {
try {
var executingObject = SpecializeExecutingEvberaAutoStarAlignDiffractionShiftIAlignDiffractionShift(callRequest.ExecutingObject);
var result = executingObject.GetSettings();
var returnValue = GeneralizeEvberaAutoStarAlignDiffractionShiftSettings(result);
return new CallResponse{ReturnValue = returnValue};
}
catch (CustomException exception) {
return new CallResponse{ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
}
}
/// <summary>
/// The defaults come from the executing object itself; this handler only converts them.
/// </summary>
public CallResponse GetDefaultSettings(CallRequest callRequest) {
try {
var executingObject = SpecializeExecutingEvberaAutoStarAlignDiffractionShiftIAlignDiffractionShift(callRequest.ExecutingObject);
var result = executingObject.GetDefaultSettings();
var returnValue = GeneralizeEvberaAutoStarAlignDiffractionShiftSettings(result);
return new CallResponse{ReturnValue = returnValue};
}
catch (CustomException exception) {
return new CallResponse{ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
}
}
/// <summary>
/// The converter checks that the returned Result is not null before it reads any of its members.
/// </summary>
public CallResponse GetResult(CallRequest callRequest) {
try {
var executingObject = SpecializeExecutingEvberaAutoStarAlignDiffractionShiftIAlignDiffractionShift(callRequest.ExecutingObject);
var result = executingObject.GetResult();
var returnValue = GeneralizeEvberaAutoStarAlignDiffractionShiftResult(result);
return new CallResponse{ReturnValue = returnValue};
}
catch (CustomException exception) {
return new CallResponse{ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
}
}
/// <summary>
/// The returned DiagnosticDataSettings has its two enum members sent as Int32 values tagged with
/// their type names.
/// </summary>
public CallResponse GetDiagnosticDataSettings(CallRequest callRequest) {
try {
var executingObject = SpecializeExecutingEvberaAutoStarAlignDiffractionShiftIAlignDiffractionShift(callRequest.ExecutingObject);
var result = executingObject.GetDiagnosticDataSettings();
var returnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(result);
return new CallResponse{ReturnValue = returnValue};
}
catch (CustomException exception) {
return new CallResponse{ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
}
}
/// <summary>
/// Like SetSettings, the one parameter is converted in full, enum checks included, before the
/// executing object is called.
/// </summary>
public CallResponse SetDiagnosticDataSettings(CallRequest callRequest) {
try {
var executingObject = SpecializeExecutingEvberaAutoStarAlignDiffractionShiftIAlignDiffractionShift(callRequest.ExecutingObject);
var diagnosticDataSettings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
executingObject.SetDiagnosticDataSettings(diagnosticDataSettings);
var returnValue = GenericValue.Void;
return new CallResponse{ReturnValue = returnValue};
}
catch (CustomException exception) {
return new CallResponse{ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
}
}
/// <summary>
/// The task goes back as a transient object reference, not as a copied structure, so the caller
/// reaches the task through that reference.
/// </summary>
public CallResponse Task(CallRequest callRequest) {
try {
var executingObject = SpecializeExecutingEvberaAutoStarAlignDiffractionShiftIAlignDiffractionShift(callRequest.ExecutingObject);
var result = executingObject.Task();
var returnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(result);
return new CallResponse{ReturnValue = returnValue};
}
catch (CustomException exception) {
return new CallResponse{ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
}
}
/// <summary>
/// The version is sent as a structure of four Int32 members.
/// </summary>
public CallResponse GetSoftwareVersion(CallRequest callRequest) {
try {
var executingObject = SpecializeExecutingEvberaAutoStarAlignDiffractionShiftIAlignDiffractionShift(callRequest.ExecutingObject);
var result = executingObject.GetSoftwareVersion();
var returnValue = GeneralizeEvberaAutoStarCommonTypesVersion(result);
return new CallResponse{ReturnValue = returnValue};
}
catch (CustomException exception) {
return new CallResponse{ErrorData = GeneralizeSkyExceptionsCustomException(exception)};
}
}
/// <summary>
/// Member ids are 1 for Quality, 2 for MisalignmentAngularDistance and 3 for Message. A Specialize
/// counterpart reading this structure would have to use the same ids.
/// </summary>
private GenericValue GeneralizeEvberaAutoStarAlignDiffractionShiftResult(Result specificStructure) {
TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
var genericStructure = new GenericStructureMatter();
var quality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
genericStructure.AddMember(quality);
var misalignmentAngularDistance = new GenericStructureMember(2, "MisalignmentAngularDistance", GeneralizeDouble(specificStructure.MisalignmentAngularDistance));
genericStructure.AddMember(misalignmentAngularDistance);
// GeneralizeString runs a null check on the string, so Message is checked here instead of being
// sent as null.
var message = new GenericStructureMember(3, "Message", GeneralizeString(specificStructure.Message));
genericStructure.AddMember(message);
// The full type name in the Type is what the receiver's checks compare against, so it has to match
// the name used on the other side.
return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AlignDiffractionShift.Result"), genericStructure);
}
/// <summary>
/// Writes members with ids 1 to 6 in the same order in which
/// SpecializeEvberaAutoStarAlignDiffractionShiftSettings reads them. A new member needs a new id on
/// both sides.
/// </summary>
private GenericValue GeneralizeEvberaAutoStarAlignDiffractionShiftSettings(Settings specificStructure) {
TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
var genericStructure = new GenericStructureMatter();
// TargetPosition is a nested structure, so it carries its own type name and its own member ids, 1
// and 2.
var targetPosition = new GenericStructureMember(1, "TargetPosition", GeneralizeEvberaAutoStarCommonTypesCoordinate(specificStructure.TargetPosition));
genericStructure.AddMember(targetPosition);
var maximumNumberOfIterations = new GenericStructureMember(2, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
genericStructure.AddMember(maximumNumberOfIterations);
var maximumAllowedAngularDistance = new GenericStructureMember(3, "MaximumAllowedAngularDistance", GeneralizeDouble(specificStructure.MaximumAllowedAngularDistance));
genericStructure.AddMember(maximumAllowedAngularDistance);
var beamDiameterChangeAllowed = new GenericStructureMember(4, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
genericStructure.AddMember(beamDiameterChangeAllowed);
var magnificationChangeAllowed = new GenericStructureMember(5, "MagnificationChangeAllowed", GeneralizeBool(specificStructure.MagnificationChangeAllowed));
genericStructure.AddMember(magnificationChangeAllowed);
var checkOnly = new GenericStructureMember(6, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
genericStructure.AddMember(checkOnly);
return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AlignDiffractionShift.Settings"), genericStructure);
}
/// <summary>
/// For example, a Coordinate with X 0.5 and Y -1.0 becomes a structure whose member 1 is Double 0.5
/// and whose member 2 is Double -1.0.
/// </summary>
private GenericValue GeneralizeEvberaAutoStarCommonTypesCoordinate(Coordinate specificStructure) {
TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
var genericStructure = new GenericStructureMatter();
var x = new GenericStructureMember(1, "X", GeneralizeDouble(specificStructure.X));
genericStructure.AddMember(x);
var y = new GenericStructureMember(2, "Y", GeneralizeDouble(specificStructure.Y));
genericStructure.AddMember(y);
return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Coordinate"), genericStructure);
}
/// <summary>
/// An enumeration is sent as its int value, tagged with the enum's full name and Int32 as the
/// underlying kind. A value cast to 2 is sent as 2, not as a member name.
/// </summary>
private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue) {
return new GenericValue(new Type(TypeKind.Enumeration){Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int)specificValue);
}
private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue) {
return new GenericValue(new Type(TypeKind.Enumeration){Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int)specificValue);
}
/// <summary>
/// Member ids 1 to 3 match those read by SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings.
/// </summary>
private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure) {
TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
var genericStructure = new GenericStructureMatter();
var imageFileFormat = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
genericStructure.AddMember(imageFileFormat);
var saveStrategy = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
genericStructure.AddMember(saveStrategy);
var rootDirectory = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
genericStructure.AddMember(rootDirectory);
return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructure);
}
private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue) {
return new GenericValue(new Type(TypeKind.Enumeration){Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int)specificValue);
}
private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure) {
TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
var genericStructure = new GenericStructureMatter();
var major = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
genericStructure.AddMember(major);
var minor = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
genericStructure.AddMember(minor);
var patch = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
genericStructure.AddMember(patch);
var build = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
genericStructure.AddMember(build);
return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericStructure);
}
/// <summary>
/// Primitive values carry only a type kind, with no type name, unlike structures and enumerations.
/// </summary>
private GenericValue GeneralizeBool(bool specificValue) {
return new GenericValue(new Type(TypeKind.Boolean), specificValue);
}
private GenericValue GeneralizeDouble(double specificValue) {
return new GenericValue(new Type(TypeKind.Double), specificValue);
}
private GenericValue GeneralizeInt32(int specificValue) {
return new GenericValue(new Type(TypeKind.Int32), specificValue);
}
/// <summary>
/// The exception type is always written as CustomException, the only type the handlers catch.
/// </summary>
private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException) {
return new ErrorData{ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message};
}
/// <summary>
/// Strings are the only primitive here that gets a null check, since bool, double and int are value
/// types.
/// </summary>
private GenericValue GeneralizeString(string specificValue) {
TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
return new GenericValue(new Type(TypeKind.String), specificValue);
}
/// <summary>
/// Builds a local reference with transient lifetime, so the caller gets a handle to the object
/// instead of its data.
/// </summary>
private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(ITask specificReference) {
TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.Interface, "Evbera.AutoStar.Common.Task.ITask");
object objectId;
// When the task is a client object, its existing local object id is reused as the id of the new
// reference.
if (specificReference is IClientObject) {
IClientObject clientObject = (IClientObject)specificReference;
objectId = clientObject.LocalReference.LocalObjectId;
}
else {
// Otherwise the task object itself serves as the object id.
objectId = specificReference;
}
var genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", objectId, specificReference, ObjectLifetime.Transient);
return new GenericValue(new Type(TypeKind.Interface), genericReference);
}
/// <summary>
/// TypeChecker.Check runs before the cast to GenericStructureMatter, checking the kind and the full
/// type name that the cast then relies on.
/// </summary>
private Settings SpecializeEvberaAutoStarAlignDiffractionShiftSettings(GenericValue genericStructure) {
TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AlignDiffractionShift.Settings");
var structure = (GenericStructureMatter)genericStructure.Matter;
// The member ids 1 to 6 must match those written in
// GeneralizeEvberaAutoStarAlignDiffractionShiftSettings. Every member is required, so a peer
// that omits one makes the whole call fail instead of falling back to a default.
return new Settings{TargetPosition = SpecializeEvberaAutoStarCommonTypesCoordinate(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignDiffractionShift.Settings", structure, 1)),MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignDiffractionShift.Settings", structure, 2)),MaximumAllowedAngularDistance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignDiffractionShift.Settings", structure, 3)),BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignDiffractionShift.Settings", structure, 4)),MagnificationChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignDiffractionShift.Settings", structure, 5)),CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignDiffractionShift.Settings", structure, 6))};
}
/// <summary>
/// Reads X from id 1 and Y from id 2, the same ids GeneralizeEvberaAutoStarCommonTypesCoordinate
/// writes.
/// </summary>
private Coordinate SpecializeEvberaAutoStarCommonTypesCoordinate(GenericValue genericStructure) {
TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Coordinate");
var structure = (GenericStructureMatter)genericStructure.Matter;
return new Coordinate{X = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Coordinate", structure, 1)),Y = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Coordinate", structure, 2))};
}
/// <summary>
/// Unboxes the value to int first, then converts that int to the enum. The check before it compares
/// the enum name and the Int32 underlying kind.
/// </summary>
private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue) {
TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
return (DiagnosticDataImageFileFormat)(int)genericValue.Value;
}
private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue) {
TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
return (DiagnosticDataSaveStrategy)(int)genericValue.Value;
}
/// <summary>
/// TypeChecker.Check confirms the structure kind and type name before the members are read by id.
/// </summary>
private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure) {
TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
var structure = (GenericStructureMatter)genericStructure.Matter;
// The member ids 1 to 3 mirror GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings. The
// enum members are checked by name and underlying kind before they are cast.
return new DiagnosticDataSettings{ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structure, 1)),SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structure, 2)),RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structure, 3))};
}
/// <summary>
/// The type check on the kind comes before each unboxing cast in these primitive readers.
/// </summary>
private bool SpecializeBool(GenericValue genericValue) {
TypeChecker.Check(genericValue, TypeKind.Boolean);
return (bool)genericValue.Value;
}
private double SpecializeDouble(GenericValue genericValue) {
TypeChecker.Check(genericValue, TypeKind.Double);
return (double)genericValue.Value;
}
/// <summary>
/// The executing object is whatever the request's reference gives access to. The cast expects that
/// reference to have been registered for IAlignDiffractionShift.
/// </summary>
private IAlignDiffractionShift SpecializeExecutingEvberaAutoStarAlignDiffractionShiftIAlignDiffractionShift(ObjectReference genericReference) {
return (IAlignDiffractionShift)genericReference.ObjectAccessor;
}
private int SpecializeInt32(GenericValue genericValue) {
TypeChecker.Check(genericValue, TypeKind.Int32);
return (int)genericValue.Value;
}
/// <summary>
/// The checked value is cast to string, giving the same text the peer sent.
/// </summary>
private string SpecializeString(GenericValue genericValue) {
TypeChecker.Check(genericValue, TypeKind.String);
return (string)genericValue.Value;
}
/// <summary>
/// Unboxes the value straight to the enum type. ToString gives the member name, or the number when
/// the value matches no named member.
/// </summary>
private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue) {
TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
return ((DiagnosticDataImageFileFormat)genericValue.Value).ToString();
}
/// <summary>
/// The same pattern as the image file format converter, applied to DiagnosticDataSaveStrategy.
/// </summary>
private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue) {
TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
return ((DiagnosticDataSaveStrategy)genericValue.Value).ToString();
}
/// <summary>
/// Result quality values are rendered the same way, with the type name and underlying kind checked
/// first.
/// </summary>
private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue) {
TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
return ((ResultQuality)genericValue.Value).ToString();
}
}
}
