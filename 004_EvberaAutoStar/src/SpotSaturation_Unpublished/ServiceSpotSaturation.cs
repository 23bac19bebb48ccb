/*
 * Exposes an ISpotSaturation object to a generic RPC layer, with one handler per remote method.
 * Bind registers each handler under the interface name and a MethodSignature of method name plus
 * parameter count. It also registers a nested ITask service and to-string converters for three
 * enumerations. Each handler first takes the target object from the request's ExecutingObject. It
 * then converts any parameter from a GenericValue to the native type (the Specialize helpers),
 * calls the native method, and converts the result back (the Generalize helpers). A
 * CustomException from that path becomes ErrorData in the response, while any other exception
 * propagates out of the handler.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.SpotSaturation_Unpublished;
using Sky.CallContext;
using Sky.Exceptions;
using Sky.Rpc;
using GenericStructureMatter = Sky.Rpc.GenericStructureMatter;

namespace Evbera.AutoStar.SpotSaturation_Unpublished
{
    /// <summary>
    /// Holds no fields, so every handler works only from its CallRequest and keeps no state between
    /// calls.
    /// </summary>
    class ServiceSpotSaturation : ISpecificService
    {
        /// <summary>
        /// The parameter counts given here must agree with the handlers. SetSettings and
        /// SetDiagnosticDataSettings are registered with 1 and read Parameters[0], while every
        /// other method is registered with 0 and reads no parameters.
        /// </summary>
        public void Bind(IService genericService)
        {
            // Registers ServiceTask under the same interface name that
            // GeneralizeTransientEvberaAutoStarCommonTaskITask stamps on the ITask references
            // returned by the Task handler.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            genericService.TryAddSpecificMethod("Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation", new MethodSignature("SetSettings", 1), SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation", new MethodSignature("GetSettings", 0), GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation", new MethodSignature("GetResult", 0), GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation", new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation", new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation", new MethodSignature("Task", 0), Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.SpotSaturation_Unpublished.ISpotSaturation", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
            // These converters give the generic layer a way to render a GenericValue of each
            // enumeration as text, using the native enum's ToString.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Takes one Settings structure, passes it to the target object, and answers with
        /// GenericValue.Void. If the conversion or the call throws a CustomException, the response
        /// carries ErrorData instead of a return value.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                // The executing object is converted before the parameter, so a failing cast of the
                // target happens before the parameter's type is checked.
                var spotSaturation = SpecializeExecutingEvberaAutoStarSpotSaturation_UnpublishedISpotSaturation(callRequest.ExecutingObject);
                var settings = SpecializeEvberaAutoStarSpotSaturation_UnpublishedSettings(callRequest.Parameters[0].Value);
                spotSaturation.SetSettings(settings);
                // A setter still returns a CallResponse with GenericValue.Void as its value,
                // because the response needs a ReturnValue even when the method returns nothing.
                var returnValue = GenericValue.Void;
                return new CallResponse() { ReturnValue = returnValue };
            }
            catch (CustomException ex)
            {
                return new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(ex) };
            }
        }

        /// <summary>
        /// Reads the current Settings from the target and converts them back into a generic
        /// structure. A null result is rejected by the null check in the Settings generalizer.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                var returnValue_native = SpecializeExecutingEvberaAutoStarSpotSaturation_UnpublishedISpotSaturation(callRequest.ExecutingObject).GetSettings();
                var returnValue = GeneralizeEvberaAutoStarSpotSaturation_UnpublishedSettings(returnValue_native);
                return new CallResponse() { ReturnValue = returnValue };
            }
            catch (CustomException ex)
            {
                return new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(ex) };
            }
        }

        /// <summary>
        /// Follows the same path as GetSettings and shares its converter, so default and current
        /// settings reach the caller in the same shape.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                var returnValue_native = SpecializeExecutingEvberaAutoStarSpotSaturation_UnpublishedISpotSaturation(callRequest.ExecutingObject).GetDefaultSettings();
                var returnValue = GeneralizeEvberaAutoStarSpotSaturation_UnpublishedSettings(returnValue_native);
                return new CallResponse() { ReturnValue = returnValue };
            }
            catch (CustomException ex)
            {
                return new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(ex) };
            }
        }

        /// <summary>
        /// Converts the native Result into a two-member structure. A null Result, or a null Message
        /// inside it, fails the null checks during conversion.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                var returnValue_native = SpecializeExecutingEvberaAutoStarSpotSaturation_UnpublishedISpotSaturation(callRequest.ExecutingObject).GetResult();
                var returnValue = GeneralizeEvberaAutoStarSpotSaturation_UnpublishedResult(returnValue_native);
                return new CallResponse() { ReturnValue = returnValue };
            }
            catch (CustomException ex)
            {
                return new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(ex) };
            }
        }

        /// <summary>
        /// Returns the diagnostic settings as a structure with members 1 to 3, the same layout that
        /// SetDiagnosticDataSettings reads back.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                var returnValue_native = SpecializeExecutingEvberaAutoStarSpotSaturation_UnpublishedISpotSaturation(callRequest.ExecutingObject).GetDiagnosticDataSettings();
                var returnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(returnValue_native);
                return new CallResponse() { ReturnValue = returnValue };
            }
            catch (CustomException ex)
            {
                return new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(ex) };
            }
        }

        /// <summary>
        /// Mirrors SetSettings. The single parameter must be a DiagnosticDataSettings structure
        /// that holds all three required members.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                var spotSaturation = SpecializeExecutingEvberaAutoStarSpotSaturation_UnpublishedISpotSaturation(callRequest.ExecutingObject);
                var settings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
                spotSaturation.SetDiagnosticDataSettings(settings);
                var returnValue = GenericValue.Void;
                return new CallResponse() { ReturnValue = returnValue };
            }
            catch (CustomException ex)
            {
                return new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(ex) };
            }
        }

        /// <summary>
        /// The ITask returned by the native object is wrapped as a transient local reference, not
        /// copied into a value.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                var returnValue_native = SpecializeExecutingEvberaAutoStarSpotSaturation_UnpublishedISpotSaturation(callRequest.ExecutingObject).Task();
                var returnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(returnValue_native);
                return new CallResponse() { ReturnValue = returnValue };
            }
            catch (CustomException ex)
            {
                return new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(ex) };
            }
        }

        /// <summary>
        /// Returns the version as a four-member Int32 structure.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                var returnValue_native = SpecializeExecutingEvberaAutoStarSpotSaturation_UnpublishedISpotSaturation(callRequest.ExecutingObject).GetSoftwareVersion();
                var returnValue = GeneralizeEvberaAutoStarCommonTypesVersion(returnValue_native);
                return new CallResponse() { ReturnValue = returnValue };
            }
            catch (CustomException ex)
            {
                return new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(ex) };
            }
        }

        /// <summary>
        /// Enumerations travel as their Int32 value under the enum's full type name. The cast keeps
        /// any value unchanged, including values with no named member; for example, a member with
        /// value 2 becomes a GenericValue holding 2.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.SInt32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.SInt32 }, (int)specificValue);
        }

        /// <summary>
        /// Settings are converted member by member, and each member goes through its own type's
        /// generalizer.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure)
        {
            // The null check comes before any member is read, so a null structure fails here
            // instead of throwing on member access.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
        
            var genericMatter = new GenericStructureMatter();

            // Member ids 1 to 3 must match those read back in
            // SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings. Members are looked up
            // by id, not by name.
            var genericStructureMember_ImageFileFormat = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericMatter.AddMember(genericStructureMember_ImageFileFormat);

            var genericStructureMember_SaveStrategy = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericMatter.AddMember(genericStructureMember_SaveStrategy);

            var genericStructureMember_RootDirectory = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            genericMatter.AddMember(genericStructureMember_RootDirectory);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericMatter);
        }

        /// <summary>
        /// Same encoding as the other enum generalizers: the full type name, Int32 as the
        /// underlying kind, and the raw integer as the value.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.SInt32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
        
            var genericMatter = new GenericStructureMatter();

            var genericStructureMember_Major = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
            genericMatter.AddMember(genericStructureMember_Major);

            var genericStructureMember_Minor = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
            genericMatter.AddMember(genericStructureMember_Minor);

            var genericStructureMember_Patch = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
            genericMatter.AddMember(genericStructureMember_Patch);

            var genericStructureMember_Build = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
            genericMatter.AddMember(genericStructureMember_Build);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericMatter);
        }

        /// <summary>
        /// Result becomes a structure with Quality as id 1, an Int32-backed enumeration, and
        /// Message as id 2, a string.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarSpotSaturation_UnpublishedResult(Result specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
        
            var genericMatter = new GenericStructureMatter();

            var genericStructureMember_Quality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            genericMatter.AddMember(genericStructureMember_Quality);

            // GeneralizeString rejects null, so a Result whose Message is null cannot be returned.
            // An empty string passes.
            var genericStructureMember_Message = new GenericStructureMember(2, "Message", GeneralizeString(specificStructure.Message));
            genericMatter.AddMember(genericStructureMember_Message);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.SpotSaturation_Unpublished.Result"), genericMatter);
        }

        private GenericValue GeneralizeEvberaAutoStarSpotSaturation_UnpublishedSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
        
            var genericMatter = new GenericStructureMatter();

            // CheckOnly is the only member, with id 1, matching the id read in
            // SpecializeEvberaAutoStarSpotSaturation_UnpublishedSettings.
            var genericStructureMember_CheckOnly = new GenericStructureMember(1, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            genericMatter.AddMember(genericStructureMember_CheckOnly);

            // The type name given here must match the name that
            // SpecializeEvberaAutoStarSpotSaturation_UnpublishedSettings checks, because settings
            // read with GetSettings can be sent back through SetSettings.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.SpotSaturation_Unpublished.Settings"), genericMatter);
        }

        private GenericValue GeneralizeBool(bool specificValue)
        {
            return new GenericValue(new Type(TypeKind.Boolean), specificValue);
        }

        private GenericValue GeneralizeInt32(int specificValue)
        {
            return new GenericValue(new Type(TypeKind.SInt32), specificValue);
        }

        /// <summary>
        /// Only the exception's message crosses the boundary. The exception type is always reported
        /// as Sky.Exceptions.CustomException, and nothing else from the exception is copied.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException)
        {
            return new ErrorData() { ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message };
        }

        /// <summary>
        /// The generic form has no null string, so null is rejected here, while an empty string is
        /// passed on as it is.
        /// </summary>
        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// Builds a reference instead of a value, so the caller can make later calls on the ITask
        /// through the service bound in Bind.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
        {
            // A null task is rejected before the reference is built.
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.LocalReference, "Evbera.AutoStar.Common.Task.ITask");

            // If the task is itself a client object, its existing LocalObjectId is reused as the
            // id. Otherwise the task object itself serves as the id.
            object localObjectId = specificReference is IClientObject ? (object)((IClientObject)specificReference).LocalReference.LocalObjectId : specificReference;

            // Transient lifetime is chosen for the returned reference, and the live task is passed
            // along with its id.
            var genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localObjectId, specificReference, ObjectLifetime.Transient);

            return new GenericValue(new Type(TypeKind.LocalReference), genericReference);
        }

        /// <summary>
        /// Checks the enum's type name and its Int32 underlying kind, then casts through int. The
        /// value is not compared against the enum's defined members.
        /// </summary>
        private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.SInt32);
            return (DiagnosticDataImageFileFormat)(int)genericValue.Value;
        }

        private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.SInt32);
            return (DiagnosticDataSaveStrategy)(int)genericValue.Value;
        }

        /// <summary>
        /// Each member is fetched by numeric id through GetRequiredMemberValue, so the ids 1 to 3
        /// here must match the generalizer, and the names are not used for lookup.
        /// </summary>
        private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            // This cast depends on the Check above having confirmed that the value is a structure
            // with this exact type name.
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;

            return new DiagnosticDataSettings()
            {
                ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 1)),
                SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 2)),
                RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 3))
            };
        }

        /// <summary>
        /// Builds Settings from the single required member with id 1, converted as a Boolean.
        /// </summary>
        private Settings SpecializeEvberaAutoStarSpotSaturation_UnpublishedSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.SpotSaturation_Unpublished.Settings");
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;

            return new Settings()
            {
                CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SpotSaturation_Unpublished.Settings", genericMatter, 1))
            };
        }

        /// <summary>
        /// The type check runs before the unboxing cast, so a non-Boolean value is reported by
        /// TypeChecker and not by the cast.
        /// </summary>
        private bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            return (bool)genericValue.Value;
        }

        /// <summary>
        /// Direct cast of the reference's ObjectAccessor. If the object does not implement
        /// ISpotSaturation, the cast throws InvalidCastException, which the handlers'
        /// CustomException catch does not handle.
        /// </summary>
        private ISpotSaturation SpecializeExecutingEvberaAutoStarSpotSaturation_UnpublishedISpotSaturation(ObjectReference genericReference)
        {
            return (ISpotSaturation)genericReference.ObjectAccessor;
        }

        /// <summary>
        /// Checks only the String kind, so this method itself adds no null check on the way in.
        /// </summary>
        private string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (string)genericValue.Value;
        }

        /// <summary>
        /// The name check comes before the cast, so a value of a different enumeration is rejected
        /// and not rendered under the wrong enum type.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.SInt32);
            return ((DiagnosticDataImageFileFormat)(int)genericValue.Value).ToString();
        }

        /// <summary>
        /// Uses the same pattern as the image-format converter: check the type name and Int32 kind,
        /// cast through int, and return the enum's ToString text.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.SInt32);
            return ((DiagnosticDataSaveStrategy)(int)genericValue.Value).ToString();
        }

        /// <summary>
        /// Renders a ResultQuality value as the native enum's ToString text, after the same name
        /// and kind check that its specializer would apply.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.SInt32);
            return ((ResultQuality)(int)genericValue.Value).ToString();
        }
    }
}
