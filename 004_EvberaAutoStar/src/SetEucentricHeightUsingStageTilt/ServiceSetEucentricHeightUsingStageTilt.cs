/*
 * Adapts an in-process ISetEucentricHeightUsingStageTilt implementation to a generic RPC layer.
 * Bind registers each interface method by name and parameter count, and each handler turns a
 * CallRequest into a typed call and its outcome into a CallResponse. Every handler follows the
 * same order: cast the request's executing object to the interface, convert any parameter from
 * GenericValue with a Specialize helper, make the call, then convert the return value back with a
 * Generalize helper. Structures travel as GenericStructureMatter whose members are keyed by
 * numeric id, and enumerations travel as their Int32 value tagged with the enum's full type name.
 * A CustomException raised in any step is returned as ErrorData rather than thrown.
 */
using Evbera.AutoStar.Common.Task;
using Sky.Exceptions;
using Sky.Rpc;

namespace Evbera.AutoStar.SetEucentricHeightUsingStageTilt
{
    /// <summary>
    /// Holds no per-call state, so one instance's handlers serve every request. Each request brings
    /// its own executing object, and every helper works only on its arguments.
    /// </summary>
    internal class ServiceSetEucentricHeightUsingStageTilt : ISpecificService
    {
        /// <summary>
        /// All eight interface methods below are registered under this one type name, so changing
        /// it moves every one of them together.
        /// </summary>
        const string EXECUTING_SERVICE_TYPE = "Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt";

        public void Bind(IService genericService)
        {
            // Registers a ServiceTask under the full name of ITask. This is the interface whose
            // references the Task handler returns as transient local references.
            genericService.TryAddSpecificService(
                typeof(Evbera.AutoStar.Common.Task.ITask).FullName,
                new Evbera.AutoStar.Common.Task.ServiceTask()
            );

            // A MethodSignature pairs a method name with its parameter count. The setters declare
            // 1, matching the single Parameters[0] their handlers read, and the getters declare 0.
            genericService.TryAddSpecificMethod(
                EXECUTING_SERVICE_TYPE,
                new MethodSignature(
                    "SetSettings",
                    1),
                SetSettings);

            genericService.TryAddSpecificMethod(
                EXECUTING_SERVICE_TYPE,
                new MethodSignature(
                    "GetSettings",
                    0),
                GetSettings);

            genericService.TryAddSpecificMethod(
                EXECUTING_SERVICE_TYPE,
                new MethodSignature(
                    "GetDefaultSettings",
                    0),
                GetDefaultSettings);

            genericService.TryAddSpecificMethod(
                EXECUTING_SERVICE_TYPE,
                new MethodSignature(
                    "GetResult",
                    0),
                GetResult);

            genericService.TryAddSpecificMethod(
                EXECUTING_SERVICE_TYPE,
                new MethodSignature(
                    "GetDiagnosticDataSettings",
                    0),
                GetDiagnosticDataSettings);

            genericService.TryAddSpecificMethod(
                EXECUTING_SERVICE_TYPE,
                new MethodSignature(
                    "SetDiagnosticDataSettings",
                    1),
                SetDiagnosticDataSettings);

            genericService.TryAddSpecificMethod(
                EXECUTING_SERVICE_TYPE,
                new MethodSignature(
                    "Task",
                    0),
                Task);

            genericService.TryAddSpecificMethod(
                EXECUTING_SERVICE_TYPE,
                new MethodSignature(
                    "GetSoftwareVersion",
                    0),
                GetSoftwareVersion);

            // Attaches a to-string converter to each of the three enumerations this adapter
            // carries. The keys are the same full type names that the Generalize and Specialize
            // helpers stamp on and check in enum values.
            genericService.TryAddEnumerationToStringMethod(
                "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);

            genericService.TryAddEnumerationToStringMethod(
                "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);

            genericService.TryAddEnumerationToStringMethod(
                "Evbera.AutoStar.Common.Types.ResultQuality",
                EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Decodes the one Settings parameter, passes it to the executing object, and answers with
        /// a void return value. Nothing is echoed back.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                // The executing object is cast without a check. A reference to an object that does
                // not implement the interface raises InvalidCastException, which is not a
                // CustomException and so is not caught below.
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt specificExecutingObject = SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingStageTiltISetEucentricHeightUsingStageTilt(callRequest.ExecutingObject);
                // Parameters[0] is read without a count check. A payload that is not a Settings
                // structure, or that lacks any of members 1 to 5, is rejected inside the
                // Specialize helper before SetSettings runs, so a partly decoded value never
                // reaches the object.
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings genericSettings4 = SpecializeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings(callRequest.Parameters[0].Value);
                specificExecutingObject.SetSettings(genericSettings4);
                // GenericValue.Void marks success with no payload. Callers tell success from
                // failure by whether ReturnValue or ErrorData is set.
                GenericValue genericReturnValue = GenericValue.Void;
                return new CallResponse { ReturnValue = genericReturnValue, };
            }
            catch (CustomException specificException)
            {
                // Only CustomException is turned into ErrorData. Exceptions of any other type
                // leave this handler, so the error response carries just the type name and message
                // built by the exception helper.
                ErrorData genericError = GeneralizeSkyExceptionsCustomException(specificException);
                return new CallResponse { ErrorData = genericError, };
            }
        }

        /// <summary>
        /// Returns the current settings, encoded by the same five-member structure helper that
        /// SetSettings decodes with. A value read here can therefore be sent straight back through
        /// SetSettings.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt specificExecutingObject = SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingStageTiltISetEucentricHeightUsingStageTilt(callRequest.ExecutingObject);
                // A null Settings from the object is rejected by the null check in the Generalize
                // helper and is not encoded as an empty structure.
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings specificReturnValue = specificExecutingObject.GetSettings();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings(specificReturnValue);
                return new CallResponse { ReturnValue = genericReturnValue, };
            }
            catch (CustomException specificException)
            {
                ErrorData genericError = GeneralizeSkyExceptionsCustomException(specificException);
                return new CallResponse { ErrorData = genericError, };
            }
        }

        /// <summary>
        /// Uses the same encoding as GetSettings, so defaults and current settings arrive in the
        /// same shape and can be compared member by member.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt specificExecutingObject = SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingStageTiltISetEucentricHeightUsingStageTilt(callRequest.ExecutingObject);
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings specificReturnValue = specificExecutingObject.GetDefaultSettings();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings(specificReturnValue);
                return new CallResponse { ReturnValue = genericReturnValue, };
            }
            catch (CustomException specificException)
            {
                ErrorData genericError = GeneralizeSkyExceptionsCustomException(specificException);
                return new CallResponse { ErrorData = genericError, };
            }
        }

        /// <summary>
        /// Encodes the Result as a three-member structure: Quality as an enum value, then the
        /// offset as a double, then Message as a string.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt specificExecutingObject = SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingStageTiltISetEucentricHeightUsingStageTilt(callRequest.ExecutingObject);
                // A null Message inside the Result fails the null check in GeneralizeString, so
                // the whole call fails instead of returning a partial structure.
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Result specificReturnValue = specificExecutingObject.GetResult();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarSetEucentricHeightUsingStageTiltResult(specificReturnValue);
                return new CallResponse { ReturnValue = genericReturnValue, };
            }
            catch (CustomException specificException)
            {
                ErrorData genericError = GeneralizeSkyExceptionsCustomException(specificException);
                return new CallResponse { ErrorData = genericError, };
            }
        }

        /// <summary>
        /// Reads diagnostic settings and encodes them with ids 1 to 3, the counterpart of
        /// SetDiagnosticDataSettings.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt specificExecutingObject = SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingStageTiltISetEucentricHeightUsingStageTilt(callRequest.ExecutingObject);
                Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificReturnValue = specificExecutingObject.GetDiagnosticDataSettings();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(specificReturnValue);
                return new CallResponse { ReturnValue = genericReturnValue, };
            }
            catch (CustomException specificException)
            {
                ErrorData genericError = GeneralizeSkyExceptionsCustomException(specificException);
                return new CallResponse { ErrorData = genericError, };
            }
        }

        /// <summary>
        /// Decodes the three-member diagnostic structure and hands it to the object. Like
        /// SetSettings, it answers with a void return value.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt specificExecutingObject = SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingStageTiltISetEucentricHeightUsingStageTilt(callRequest.ExecutingObject);
                // Members 1 to 3 are all required. RootDirectory is decoded by SpecializeString,
                // while the two enum members are cast from Int32 without a range check.
                Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificDiagnosticDataSettings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
                specificExecutingObject.SetDiagnosticDataSettings(specificDiagnosticDataSettings);
                GenericValue genericReturnValue = GenericValue.Void;
                return new CallResponse { ReturnValue = genericReturnValue, };
            }
            catch (CustomException specificException)
            {
                ErrorData genericError = GeneralizeSkyExceptionsCustomException(specificException);
                return new CallResponse { ErrorData = genericError, };
            }
        }

        /// <summary>
        /// The returned ITask is not copied into a structure. It is wrapped as a transient local
        /// reference, so later calls on it go to the ServiceTask registered in Bind.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt specificExecutingObject = SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingStageTiltISetEucentricHeightUsingStageTilt(callRequest.ExecutingObject);
                Evbera.AutoStar.Common.Task.ITask specificReturnValue = specificExecutingObject.Task();
                // A null task is rejected by the transient-reference helper rather than sent as a
                // null reference.
                GenericValue genericReturnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(specificReturnValue);
                return new CallResponse { ReturnValue = genericReturnValue, };
            }
            catch (CustomException specificException)
            {
                ErrorData genericError = GeneralizeSkyExceptionsCustomException(specificException);
                return new CallResponse { ErrorData = genericError, };
            }
        }

        /// <summary>
        /// Returns the version as a four-member structure of Int32 values.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt specificExecutingObject = SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingStageTiltISetEucentricHeightUsingStageTilt(callRequest.ExecutingObject);
                Evbera.AutoStar.Common.Types.Version specificReturnValue = specificExecutingObject.GetSoftwareVersion();
                GenericValue genericReturnValue = GeneralizeEvberaAutoStarCommonTypesVersion(specificReturnValue);
                return new CallResponse { ReturnValue = genericReturnValue, };
            }
            catch (CustomException specificException)
            {
                ErrorData genericError = GeneralizeSkyExceptionsCustomException(specificException);
                return new CallResponse { ErrorData = genericError, };
            }
        }

        /// <summary>
        /// The enum is sent as its underlying Int32 with the enum's full name and I4 as the
        /// underlying kind. For example, a member whose numeric value is 2 travels as the integer
        /// 2, and the receiver needs the same enum definition to read it back.
        /// </summary>
        GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
        {
            var genericType = new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.I4, };
            int genericMatter = (int)specificValue;
            return new GenericValue(genericType, genericMatter);
        }

        /// <summary>
        /// Same encoding as the image-format helper, differing only in the type name. The enum is
        /// assumed to be Int32-based, because the cast takes its numeric value as int.
        /// </summary>
        GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
        {
            var genericType = new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.I4, };
            int genericMatter = (int)specificValue;
            return new GenericValue(genericType, genericMatter);
        }

        GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            // A null structure fails here, before any member is read, so no partial
            // GenericStructureMatter is built.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var genericMatter = new GenericStructureMatter();
            // Member ids 1 to 3 must match those read in
            // SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings; renumbering on only one
            // side swaps or loses fields.
            var memberImageFileFormat = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericMatter.AddMember(memberImageFileFormat);
            var memberSaveStrategy = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericMatter.AddMember(memberSaveStrategy);
            var memberRootDirectory = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            genericMatter.AddMember(memberRootDirectory);
            // The structure type name set here is the one the matching Specialize helper checks
            // with TypeChecker.Check. A mismatch would make a value produced here unreadable by
            // that helper.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericMatter);
        }

        /// <summary>
        /// Encodes Quality for the Result structure the same way, and its name matches the key of
        /// the to-string converter registered in Bind.
        /// </summary>
        GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(Evbera.AutoStar.Common.Types.ResultQuality specificValue)
        {
            var genericType = new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.I4, };
            int genericMatter = (int)specificValue;
            return new GenericValue(genericType, genericMatter);
        }

        /// <summary>
        /// Members are numbered in order, 1 to 4. For example, Major 2, Minor 5, Patch 0 and Build
        /// 13 become ids 1 to 4 holding the I4 values 2, 5, 0 and 13.
        /// </summary>
        GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var genericMatter = new GenericStructureMatter();
            // No Specialize counterpart for Version is present here, so this structure only
            // travels outward.
            var memberMajor = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
            genericMatter.AddMember(memberMajor);
            var memberMinor = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
            genericMatter.AddMember(memberMinor);
            var memberPatch = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
            genericMatter.AddMember(memberPatch);
            var memberBuild = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
            genericMatter.AddMember(memberBuild);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericMatter);
        }

        /// <summary>
        /// The offset member's wire name is "EucentricOffsetInZ" with id 2, and only the id and
        /// name given here reach the client, not the local variable name.
        /// </summary>
        GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingStageTiltResult(Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Result specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var genericMatter = new GenericStructureMatter();
            // Quality is encoded first and Message last, but readers locate members by id, not by
            // insertion order.
            var memberQuality = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            genericMatter.AddMember(memberQuality);
            var memberEucentricOffsetInZFromSample = new GenericStructureMember(2, "EucentricOffsetInZ", GeneralizeDouble(specificStructure.EucentricOffsetInZ));
            genericMatter.AddMember(memberEucentricOffsetInZFromSample);
            var memberMessage = new GenericStructureMember(3, "Message", GeneralizeString(specificStructure.Message));
            genericMatter.AddMember(memberMessage);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Result"), genericMatter);
        }

        /// <summary>
        /// Settings member ids 1 to 5 must stay in step with
        /// SpecializeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings.
        /// </summary>
        GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings(Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings specificStructure)
        {
            // Same null rule as the other structure encoders: a null Settings fails before any
            // member is added.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var genericMatter = new GenericStructureMatter();
            var memberMaximumNumberOfIterations = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericMatter.AddMember(memberMaximumNumberOfIterations);
            var memberMaximumAllowedEucentricOffsetInZFromSample = new GenericStructureMember(2, "MaximumAllowedEucentricOffsetInZ", GeneralizeDouble(specificStructure.MaximumAllowedEucentricOffsetInZ));
            genericMatter.AddMember(memberMaximumAllowedEucentricOffsetInZFromSample);
            // Members 3 to 5 are all Boolean. Swapping their ids on only one side would silently
            // exchange flags, because each decodes as a valid bool.
            var memberBeamDiameterChangeAllowed = new GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            genericMatter.AddMember(memberBeamDiameterChangeAllowed);
            var memberStageMovementAllowed = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            genericMatter.AddMember(memberStageMovementAllowed);
            var memberCheckOnly = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            genericMatter.AddMember(memberCheckOnly);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings"), genericMatter);
        }

        /// <summary>
        /// The cast is an identity conversion. The value is only paired with the Boolean type kind
        /// so the receiver can check it.
        /// </summary>
        GenericValue GeneralizeBool(bool specificValue)
        {
            var genericType = new Type(TypeKind.Boolean);
            bool genericMatter = (bool)specificValue;
            return new GenericValue(genericType, genericMatter);
        }

        /// <summary>
        /// Tags the value as R8, which SpecializeDouble checks for on the way back in.
        /// </summary>
        GenericValue GeneralizeDouble(double specificValue)
        {
            var genericType = new Type(TypeKind.R8);
            double genericMatter = (double)specificValue;
            return new GenericValue(genericType, genericMatter);
        }

        /// <summary>
        /// Tags the value as I4, which SpecializeInt32 checks for on the way back in. The enum
        /// encoders use the same kind as their underlying type.
        /// </summary>
        GenericValue GeneralizeInt32(int specificValue)
        {
            var genericType = new Type(TypeKind.I4);
            int genericMatter = (int)specificValue;
            return new GenericValue(genericType, genericMatter);
        }

        /// <summary>
        /// Only two fields are carried. The type name is always the fixed base-class name, even
        /// when the caught object is a subclass, and the stack trace and inner exceptions are not
        /// included.
        /// </summary>
        ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
        {
            return new ErrorData
            {
                ExceptionType = "Sky.Exceptions.CustomException",
                Message = specificException.Message,
            };
        }

        /// <summary>
        /// A null string is rejected, while an empty string passes and is sent as is. This is the
        /// only Generalize helper for a reference type that is not a structure.
        /// </summary>
        GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull((object)specificValue, TypeKind.String);
            var genericType = new Type(TypeKind.String);
            string genericMatter = (string)specificValue;
            return new GenericValue(genericType, genericMatter);
        }

        /// <summary>
        /// Wraps the task as a local reference with transient lifetime, rather than serializing its
        /// contents.
        /// </summary>
        GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
        {
            // Null is rejected with the reference kind and the interface name, so the error names
            // the expected type.
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.LocalReferenceToTransientObject, "Evbera.AutoStar.Common.Task.ITask");
            var clientObject = specificReference as IClientObject;
            // When the task is itself an IClientObject, its existing local object id is reused.
            // Otherwise, the task instance itself serves as the id.
            object objectId = clientObject != null ? (object)clientObject.LocalReference.LocalObjectId : specificReference;
            // The reference keeps both the id and the live task object, and it is marked Transient
            // under the ITask name.
            var referenceToSpecificExecutingObject = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", objectId, specificReference, ObjectLifetime.Transient);
            return new GenericValue(new Type(TypeKind.LocalReferenceToTransientObject), referenceToSpecificExecutingObject);
        }

        /// <summary>
        /// After the type check, the boxed Int32 is unboxed and cast to the enum. No check is made
        /// that the number names a defined member, so 99 would become an enum value with no name.
        /// </summary>
        Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.I4);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)(int)genericValue.Value;
        }

        Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.I4);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)(int)genericValue.Value;
        }

        /// <summary>
        /// Members are fetched by id through GetRequiredMemberValue. The member names written by
        /// the encoder are not consulted when reading.
        /// </summary>
        Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            const string GENERIC_STRUCTURE_TYPE_NAME = "Evbera.AutoStar.Common.Types.DiagnosticDataSettings";
            TypeChecker.Check(genericStructure, TypeKind.Structure, GENERIC_STRUCTURE_TYPE_NAME);
            // The cast to GenericStructureMatter comes after TypeChecker.Check has confirmed the
            // Structure kind and type name.
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
            {
                ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue(GENERIC_STRUCTURE_TYPE_NAME, genericMatter, 1)),
                SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue(GENERIC_STRUCTURE_TYPE_NAME, genericMatter, 2)),
                RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue(GENERIC_STRUCTURE_TYPE_NAME, genericMatter, 3)),
            };
        }

        /// <summary>
        /// Reads members 1 to 5 by id in the same order as the Settings encoder. Each member is
        /// checked for its kind by the Specialize helper it passes through.
        /// </summary>
        Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings SpecializeEvberaAutoStarSetEucentricHeightUsingStageTiltSettings(GenericValue genericStructure)
        {
            const string GENERIC_STRUCTURE_TYPE_NAME = "Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings";
            TypeChecker.Check(genericStructure, TypeKind.Structure, GENERIC_STRUCTURE_TYPE_NAME);
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.SetEucentricHeightUsingStageTilt.Settings
            {
                MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue(GENERIC_STRUCTURE_TYPE_NAME, genericMatter, 1)),
                MaximumAllowedEucentricOffsetInZ = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue(GENERIC_STRUCTURE_TYPE_NAME, genericMatter, 2)),
                BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue(GENERIC_STRUCTURE_TYPE_NAME, genericMatter, 3)),
                StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue(GENERIC_STRUCTURE_TYPE_NAME, genericMatter, 4)),
                CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue(GENERIC_STRUCTURE_TYPE_NAME, genericMatter, 5)),
            };
        }

        /// <summary>
        /// The value is unboxed as bool after TypeChecker.Check has confirmed the Boolean kind.
        /// </summary>
        bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            return (bool)genericValue.Value;
        }

        /// <summary>
        /// Unboxing requires a boxed double. The R8 check before it matches the kind set by
        /// GeneralizeDouble.
        /// </summary>
        double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.R8);
            return (double)genericValue.Value;
        }

        /// <summary>
        /// The ObjectAccessor is cast without checking for null. A null accessor yields a null
        /// interface, and the first call on it then throws NullReferenceException, which no handler
        /// catches.
        /// </summary>
        Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt SpecializeExecutingEvberaAutoStarSetEucentricHeightUsingStageTiltISetEucentricHeightUsingStageTilt(ObjectReference genericReference)
        {
            return (Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt)genericReference.ObjectAccessor;
        }

        /// <summary>
        /// The value is unboxed as int after TypeChecker.Check has confirmed the I4 kind.
        /// </summary>
        int SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.I4);
            return (int)genericValue.Value;
        }

        /// <summary>
        /// Only the String kind is checked here. The counterpart encoder, GeneralizeString, rejects
        /// null.
        /// </summary>
        string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (string)genericValue.Value;
        }

        /// <summary>
        /// Returns the enum member's name. For an undefined number, Enum.ToString returns the
        /// digits instead, so 99 gives "99".
        /// </summary>
        string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.I4);
            var specificValue = (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)(int)genericValue.Value;
            return specificValue.ToString();
        }

        /// <summary>
        /// The same check, cast and ToString sequence as the image-format converter, applied to the
        /// save-strategy enum.
        /// </summary>
        string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.I4);
            var specificValue = (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)(int)genericValue.Value;
            return specificValue.ToString();
        }

        /// <summary>
        /// Serves the Quality enum carried in Result, using the same name-or-digits behaviour as
        /// the other two converters.
        /// </summary>
        string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.I4);
            var specificValue = (Evbera.AutoStar.Common.Types.ResultQuality)(int)genericValue.Value;
            return specificValue.ToString();
        }
    }
}
