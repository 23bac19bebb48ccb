/*
 * Adapts generic Sky.Rpc calls to an IAlignGunTilt object by converting between GenericValue trees
 * and the typed Settings, Result, DiagnosticDataSettings and Version structures. Bind registers
 * each handler under the interface name and a method signature, and also registers enum formatters
 * and a task adapter. Every handler follows the same path: it casts the executing object,
 * specializes any argument, calls the matching method, generalizes the return value, and wraps it
 * in a CallResponse. A CustomException thrown along the way becomes ErrorData instead. Generalize
 * helpers write structure members under numeric ids, and Specialize helpers read them back by the
 * same ids, so both directions must stay in step.
 */
#pragma warning disable S101, S103, S104, S105, S106, S107, S108, S109, S110, S111, S113, S125
using System;
using System.Runtime.CompilerServices;
using Sky.CallContext;
using Sky.Exceptions;
using Sky.Rpc;
using Evbera.AutoStar.AlignGunTilt;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Type = Sky.Rpc.Type;

namespace Evbera.AutoStar.AlignGunTilt
{
    /// <summary>
    /// Has no fields, so no state carries from one call to the next and the handlers do not depend
    /// on call order.
    /// </summary>
    internal class ServiceAlignGunTilt : ISpecificService
    {
        /// <summary>
        /// Each MethodSignature pairs a method name with its parameter count, and that count must
        /// match how many entries of callRequest.Parameters the handler reads. For example,
        /// SetSettings has count 1 and reads only Parameters[0], while the getters have count 0 and
        /// read none.
        /// </summary>
        public void Bind(IService genericService)
        {
            // Registers a ServiceTask adapter for ITask, which is the interface of the reference
            // returned by the Task handler.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", new MethodSignature("SetSettings", 1), SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", new MethodSignature("GetSettings", 0), GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", new MethodSignature("GetResult", 0), GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", new MethodSignature("Task", 0), Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
            // These are the three enumerations that appear inside the structures converted here.
            // Each formatter checks the value's type and then returns the C# enum member name.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }
        
        /// <summary>
        /// The single argument sits at Parameters[0]. It is fully specialized into a Settings, with
        /// all five members read, before the object's SetSettings runs.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                IAlignGunTilt executingObject = SpecializeExecutingEvberaAutoStarAlignGunTiltIAlignGunTilt(callRequest.ExecutingObject);
                Settings settings = SpecializeEvberaAutoStarAlignGunTiltSettings(callRequest.Parameters[0].Value);
                executingObject.SetSettings(settings);
                // A void method still needs a return value in the response, so GenericValue.Void
                // fills that slot.
                GenericValue genericReturnValue = GenericValue.Void;
                return new CallResponse {ReturnValue = genericReturnValue};
            }
            catch (CustomException customException)
            {
                // Only CustomException is turned into ErrorData. Any other exception type, such as
                // an InvalidCastException from a failed cast, leaves this method uncaught.
                return new CallResponse {ErrorData = GeneralizeSkyExceptionsCustomException(customException)};
            }
        }
        
        /// <summary>
        /// The returned Settings passes through GeneralizeEvberaAutoStarAlignGunTiltSettings, which
        /// null-checks it and writes members 1 to 5.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                IAlignGunTilt executingObject = SpecializeExecutingEvberaAutoStarAlignGunTiltIAlignGunTilt(callRequest.ExecutingObject);
                Settings returnValue = executingObject.GetSettings();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarAlignGunTiltSettings(returnValue);
                return new CallResponse {ReturnValue = genericReturnValue};
            }
            catch (CustomException customException)
            {
                return new CallResponse {ErrorData = GeneralizeSkyExceptionsCustomException(customException)};
            }
        }
        
        /// <summary>
        /// Uses the same Settings conversion as GetSettings, so callers receive defaults in the
        /// same structure shape and with the same member ids.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                IAlignGunTilt executingObject = SpecializeExecutingEvberaAutoStarAlignGunTiltIAlignGunTilt(callRequest.ExecutingObject);
                Settings returnValue = executingObject.GetDefaultSettings();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarAlignGunTiltSettings(returnValue);
                return new CallResponse {ReturnValue = genericReturnValue};
            }
            catch (CustomException customException)
            {
                return new CallResponse {ErrorData = GeneralizeSkyExceptionsCustomException(customException)};
            }
        }
        
        /// <summary>
        /// Result is only ever sent out, so there is no matching Specialize helper for it. Its
        /// Message string is null-checked during conversion.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                IAlignGunTilt executingObject = SpecializeExecutingEvberaAutoStarAlignGunTiltIAlignGunTilt(callRequest.ExecutingObject);
                Result returnValue = executingObject.GetResult();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarAlignGunTiltResult(returnValue);
                return new CallResponse {ReturnValue = genericReturnValue};
            }
            catch (CustomException customException)
            {
                return new CallResponse {ErrorData = GeneralizeSkyExceptionsCustomException(customException)};
            }
        }
        
        /// <summary>
        /// Converts through the DiagnosticDataSettings generalizer, which in turn converts both
        /// enum members to Int32-backed enumeration values.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                IAlignGunTilt executingObject = SpecializeExecutingEvberaAutoStarAlignGunTiltIAlignGunTilt(callRequest.ExecutingObject);
                DiagnosticDataSettings returnValue = executingObject.GetDiagnosticDataSettings();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(returnValue);
                return new CallResponse {ReturnValue = genericReturnValue};
            }
            catch (CustomException customException)
            {
                return new CallResponse {ErrorData = GeneralizeSkyExceptionsCustomException(customException)};
            }
        }
        
        /// <summary>
        /// Mirrors SetSettings: the one argument at Parameters[0] is specialized into
        /// DiagnosticDataSettings before the object is called.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                IAlignGunTilt executingObject = SpecializeExecutingEvberaAutoStarAlignGunTiltIAlignGunTilt(callRequest.ExecutingObject);
                DiagnosticDataSettings diagnosticDataSettings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
                executingObject.SetDiagnosticDataSettings(diagnosticDataSettings);
                GenericValue genericReturnValue = GenericValue.Void;
                return new CallResponse {ReturnValue = genericReturnValue};
            }
            catch (CustomException customException)
            {
                return new CallResponse {ErrorData = GeneralizeSkyExceptionsCustomException(customException)};
            }
        }
        
        /// <summary>
        /// The returned ITask is not copied into a structure. It goes back as a remote object
        /// reference with transient lifetime.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                IAlignGunTilt executingObject = SpecializeExecutingEvberaAutoStarAlignGunTiltIAlignGunTilt(callRequest.ExecutingObject);
                ITask returnValue = executingObject.Task();
                GenericValue genericReturnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(returnValue);
                return new CallResponse {ReturnValue = genericReturnValue};
            }
            catch (CustomException customException)
            {
                return new CallResponse {ErrorData = GeneralizeSkyExceptionsCustomException(customException)};
            }
        }
        
        /// <summary>
        /// The type is fully qualified because `using System` also brings System.Version into
        /// scope, and an unqualified Version would be ambiguous.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                IAlignGunTilt executingObject = SpecializeExecutingEvberaAutoStarAlignGunTiltIAlignGunTilt(callRequest.ExecutingObject);
                Evbera.AutoStar.Common.Types.Version returnValue = executingObject.GetSoftwareVersion();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarCommonTypesVersion(returnValue);
                return new CallResponse {ReturnValue = genericReturnValue};
            }
            catch (CustomException customException)
            {
                return new CallResponse {ErrorData = GeneralizeSkyExceptionsCustomException(customException)};
            }
        }
        
        /// <summary>
        /// Writes Quality as an enumeration under id 1, GunTiltMisalignment as a Double under id 2,
        /// and Message as a String under id 3.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarAlignGunTiltResult(Result specificStructure)
        {
            // The structure is null-checked before any of its members are read.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter structureMatter = new GenericStructureMatter();
            GenericStructureMember genericQuality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            structureMatter.AddMember(genericQuality);
            GenericStructureMember genericGunTiltMisalignment = new GenericStructureMember(2, "GunTiltMisalignment", GeneralizeDouble(specificStructure.GunTiltMisalignment));
            structureMatter.AddMember(genericGunTiltMisalignment);
            GenericStructureMember genericMessage = new GenericStructureMember(3, "Message", GeneralizeString(specificStructure.Message));
            structureMatter.AddMember(genericMessage);
            // The structure is tagged with its full type name so a receiver can check the name, as
            // the Specialize helpers here do for incoming structures.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AlignGunTilt.Result"), structureMatter);
        }
        
        /// <summary>
        /// Ids 1 to 5 must match the ids SpecializeEvberaAutoStarAlignGunTiltSettings reads.
        /// Swapping two of them would silently exchange same-typed flags such as
        /// StageMovementAllowed and CheckOnly.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarAlignGunTiltSettings(Settings specificStructure)
        {
            // A null Settings is rejected here, before any member is read.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter structureMatter = new GenericStructureMatter();
            GenericStructureMember genericMaximumNumberOfIterations = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            structureMatter.AddMember(genericMaximumNumberOfIterations);
            GenericStructureMember genericGunTiltPrecision = new GenericStructureMember(2, "GunTiltPrecision", GeneralizeDouble(specificStructure.GunTiltPrecision));
            structureMatter.AddMember(genericGunTiltPrecision);
            GenericStructureMember genericBeamDiameterChangeAllowed = new GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            structureMatter.AddMember(genericBeamDiameterChangeAllowed);
            GenericStructureMember genericStageMovementAllowed = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            structureMatter.AddMember(genericStageMovementAllowed);
            GenericStructureMember genericCheckOnly = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            structureMatter.AddMember(genericCheckOnly);
            // This type name is the same string SpecializeEvberaAutoStarAlignGunTiltSettings
            // passes to TypeChecker.Check, so a Settings sent out has the shape expected on the
            // way back in.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AlignGunTilt.Settings"), structureMatter);
        }
        
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
        {
            // The enum travels as its numeric Int32 value, with the underlying kind recorded as
            // Int32. For example, a member whose value is 2 is sent as 2 and cast back to the enum
            // in the Specialize helper.
            return new GenericValue(new Type(TypeKind.Enumeration){Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (Int32)specificValue);
        }
        
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration){Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (Int32)specificValue);
        }
        
        /// <summary>
        /// Ids 1 to 3 must match those read in
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure)
        {
            // A null DiagnosticDataSettings is rejected here. RootDirectory is null-checked
            // separately inside GeneralizeString.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter structureMatter = new GenericStructureMatter();
            GenericStructureMember genericImageFileFormat = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            structureMatter.AddMember(genericImageFileFormat);
            GenericStructureMember genericSaveStrategy = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            structureMatter.AddMember(genericSaveStrategy);
            GenericStructureMember genericRootDirectory = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            structureMatter.AddMember(genericRootDirectory);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), structureMatter);
        }
        
        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration){Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (Int32)specificValue);
        }
        
        /// <summary>
        /// Writes four Int32 members under ids 1 to 4, in Major, Minor, Patch, Build order. There
        /// is no Specialize counterpart because a Version is only returned, never received.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter structureMatter = new GenericStructureMatter();
            GenericStructureMember genericMajor = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
            structureMatter.AddMember(genericMajor);
            GenericStructureMember genericMinor = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
            structureMatter.AddMember(genericMinor);
            GenericStructureMember genericPatch = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
            structureMatter.AddMember(genericPatch);
            GenericStructureMember genericBuild = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
            structureMatter.AddMember(genericBuild);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), structureMatter);
        }
        
        /// <summary>
        /// Value-type wrappers skip the null check that GeneralizeString makes, because a Boolean,
        /// Double or Int32 can never be null.
        /// </summary>
        private GenericValue GeneralizeBool(Boolean specificValue)
        {
            return new GenericValue(new Type(TypeKind.Boolean), specificValue);
        }
        
        private GenericValue GeneralizeDouble(Double specificValue)
        {
            return new GenericValue(new Type(TypeKind.Double), specificValue);
        }
        
        private GenericValue GeneralizeInt32(Int32 specificValue)
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }
        
        /// <summary>
        /// Only the exception message is carried, under a fixed ExceptionType string. The stack
        /// trace and any inner exception are not placed into the ErrorData built here.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException)
        {
            return new ErrorData {ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message};
        }
        
        /// <summary>
        /// Strings are reference types, so a null Message or RootDirectory is caught here. This is
        /// the one primitive wrapper that checks for null.
        /// </summary>
        private GenericValue GeneralizeString(String specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }
        
        /// <summary>
        /// Produces a reference to the task instead of a copy, with transient lifetime, under the
        /// ITask interface name registered in Bind.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.Remote, "Evbera.AutoStar.Common.Task.ITask");
            IClientObject clientReference = specificReference as IClientObject;
            // If the task is itself an IClientObject, its local object id becomes the reference
            // key. Otherwise the task object itself is the key. The task object is passed in
            // either case as the third argument.
            object reference = clientReference != null ? (object) clientReference.LocalReference.LocalObjectId : specificReference;
            ObjectReference genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", reference, specificReference, ObjectLifetime.Transient);
            return new GenericValue(new Type(TypeKind.Remote), genericReference);
        }
        
        /// <summary>
        /// Members are fetched by numeric id, not by name. For example, id 4 always fills
        /// StageMovementAllowed and id 5 fills CheckOnly, whatever names the incoming members
        /// carry.
        /// </summary>
        private Settings SpecializeEvberaAutoStarAlignGunTiltSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AlignGunTilt.Settings");
            // The cast to GenericStructureMatter follows the structure and type-name check on the
            // line above.
            GenericStructureMatter structureMatter = (GenericStructureMatter) genericStructure.Matter;
            return new Settings
            {
                MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Settings", structureMatter, 1)),
                GunTiltPrecision = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Settings", structureMatter, 2)),
                BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Settings", structureMatter, 3)),
                StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Settings", structureMatter, 4)),
                CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Settings", structureMatter, 5))
            };
        }
        
        private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            // genericValue.Value holds a boxed Int32, and C# allows unboxing it straight to an
            // enum whose underlying type is Int32. A number with no named member still casts, and
            // the ToString formatters below would then render it as digits.
            return (DiagnosticDataImageFileFormat) genericValue.Value;
        }
        
        private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return (DiagnosticDataSaveStrategy) genericValue.Value;
        }
        
        /// <summary>
        /// Reads ids 1 to 3 in the order written by the DiagnosticDataSettings generalizer. Each
        /// enum member goes through its own Specialize helper, which checks the enum's type name.
        /// </summary>
        private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            GenericStructureMatter structureMatter = (GenericStructureMatter) genericStructure.Matter;
            return new DiagnosticDataSettings
            {
                ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 1)),
                SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 2)),
                RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 3))
            };
        }
        
        /// <summary>
        /// Unboxing requires the exact boxed type, so a boxed Int32 cast to Boolean or Double would
        /// throw. The TypeChecker.Check call before each cast in these helpers gates that.
        /// </summary>
        private Boolean SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            return (Boolean) genericValue.Value;
        }
        
        private Double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);
            return (Double) genericValue.Value;
        }
        
        /// <summary>
        /// Unlike the other Specialize helpers, this one makes no TypeChecker call. If
        /// ObjectAccessor does not implement IAlignGunTilt, the InvalidCastException escapes the
        /// handler's CustomException catch.
        /// </summary>
        private IAlignGunTilt SpecializeExecutingEvberaAutoStarAlignGunTiltIAlignGunTilt(ObjectReference genericReference)
        {
            return (IAlignGunTilt) genericReference.ObjectAccessor;
        }
        
        private Int32 SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (Int32) genericValue.Value;
        }
        
        /// <summary>
        /// After the kind check, the value is returned as it is, without a separate null test.
        /// </summary>
        private String SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (String) genericValue.Value;
        }
        
        /// <summary>
        /// Used as a formatter through Bind. After the enumeration type check, it unboxes the Int32
        /// to DiagnosticDataImageFileFormat and returns the enum member's name.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return ((DiagnosticDataImageFileFormat) genericValue.Value).ToString();
        }
        
        /// <summary>
        /// Same pattern as the formatter above, applied to DiagnosticDataSaveStrategy.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return ((DiagnosticDataSaveStrategy) genericValue.Value).ToString();
        }
        
        /// <summary>
        /// Same pattern again for ResultQuality, the enumeration carried as member 1 of Result.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((ResultQuality) genericValue.Value).ToString();
        }
    }
}
#pragma warning restore S101, S103, S104, S105, S106, S107, S108, S109, S110, S111, S113, S125
