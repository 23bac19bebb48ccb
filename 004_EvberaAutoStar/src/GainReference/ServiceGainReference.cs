/*
 * Exposes an IGainReference implementation through the Sky.Rpc generic call layer. Bind registers
 * one handler per interface method, keyed by the interface name plus the method name and parameter
 * count. It also registers an ITask sub-service and to-string converters for three enumerations.
 * Each handler takes the target object from the request, converts any argument from GenericValue
 * into a typed value with a Specialize helper, calls the method, and converts the typed result
 * back with a Generalize helper. Structures travel as numbered members, so the ordinal a field
 * gets on the way out must match the ordinal read on the way back in.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Sky.Exceptions;
using Sky.Rpc;

namespace Evbera.AutoStar.GainReference {

    /// <summary>
    /// Holds no fields. Every handler works only on the executing object and parameters carried by
    /// the request it is given, so one instance can serve any number of target objects.
    /// </summary>
    internal class ServiceGainReference : ISpecificService {
        /// <summary>
        /// All registrations use fully qualified type names as plain strings. A caller's interface
        /// name, method name or parameter count must match these exactly for its call to reach a
        /// handler.
        /// </summary>
        public void Bind(IService genericService) {
            // The ITask service is registered under the same interface name that
            // GeneralizeTransientEvberaAutoStarCommonTaskITask stamps on the references returned
            // by Task.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new ServiceTask());
            // The integer in each MethodSignature is the parameter count. SetSettings and
            // SetDiagnosticDataSettings are registered with 1 and read Parameters[0]. Every other
            // method is registered with 0 and reads no parameters.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.GainReference.IGainReference", new MethodSignature("SetSettings", 1), SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.GainReference.IGainReference", new MethodSignature("GetSettings", 0), GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.GainReference.IGainReference", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.GainReference.IGainReference", new MethodSignature("GetResult", 0), GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.GainReference.IGainReference", new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.GainReference.IGainReference", new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.GainReference.IGainReference", new MethodSignature("Task", 0), Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.GainReference.IGainReference", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
            // These converters turn a wire enumeration value back into its member name.
            // ResultQuality needs one because Result carries it, and the two diagnostic enums
            // appear inside DiagnosticDataSettings.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Handler for IGainReference.SetSettings. The argument is converted in full before the
        /// target is called, so a malformed structure fails during conversion and SetSettings is
        /// never reached.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest) {
            try {
                var specificObject = SpecializeExecutingEvberaAutoStarGainReferenceIGainReference(callRequest.ExecutingObject);
                // Specialization reads all four numbered members of the Settings structure. If any
                // one of them is missing or has the wrong kind, the other fields are not applied.
                var specificSettings = SpecializeEvberaAutoStarGainReferenceSettings(callRequest.Parameters[0].Value);
                specificObject.SetSettings(specificSettings);
                // SetSettings returns nothing, so the response carries GenericValue.Void rather
                // than leaving ReturnValue unset.
                var genericReturnValue = GenericValue.Void;
                return new CallResponse {
                    ReturnValue = genericReturnValue
                };
            }
            catch (CustomException exception) {
                // Only CustomException is caught and turned into ErrorData. Other exception types,
                // such as an InvalidCastException from one of the Specialize casts, leave the
                // handler unconverted.
                return new CallResponse {
                    ErrorData = GeneralizeSkyExceptionsCustomException(exception)
                };
            }
        }

        /// <summary>
        /// Handler for GetSettings. It shares the Settings generalizer with GetDefaultSettings, so
        /// both return the same four-member structure shape.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest) {
            try {
                var specificObject = SpecializeExecutingEvberaAutoStarGainReferenceIGainReference(callRequest.ExecutingObject);
                Settings specificReturnValue = specificObject.GetSettings();
                var genericReturnValue = GeneralizeEvberaAutoStarGainReferenceSettings(specificReturnValue);
                return new CallResponse {
                    ReturnValue = genericReturnValue
                };
            }
            catch (CustomException exception) {
                return new CallResponse {
                    ErrorData = GeneralizeSkyExceptionsCustomException(exception)
                };
            }
        }

        /// <summary>
        /// Handler for GetDefaultSettings. It does the same conversion as GetSettings and differs
        /// only in which method it calls on the target.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest) {
            try {
                var specificObject = SpecializeExecutingEvberaAutoStarGainReferenceIGainReference(callRequest.ExecutingObject);
                Settings specificReturnValue = specificObject.GetDefaultSettings();
                var genericReturnValue = GeneralizeEvberaAutoStarGainReferenceSettings(specificReturnValue);
                return new CallResponse {
                    ReturnValue = genericReturnValue
                };
            }
            catch (CustomException exception) {
                return new CallResponse {
                    ErrorData = GeneralizeSkyExceptionsCustomException(exception)
                };
            }
        }

        /// <summary>
        /// Handler for GetResult. The returned Result is sent as a two-member structure whose
        /// Quality member is an Int32-backed enumeration.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest) {
            try {
                var specificObject = SpecializeExecutingEvberaAutoStarGainReferenceIGainReference(callRequest.ExecutingObject);
                Result specificReturnValue = specificObject.GetResult();
                var genericReturnValue = GeneralizeEvberaAutoStarGainReferenceResult(specificReturnValue);
                return new CallResponse {
                    ReturnValue = genericReturnValue
                };
            }
            catch (CustomException exception) {
                return new CallResponse {
                    ErrorData = GeneralizeSkyExceptionsCustomException(exception)
                };
            }
        }

        /// <summary>
        /// Handler for GetDiagnosticDataSettings. Its output shape mirrors what
        /// SetDiagnosticDataSettings accepts, so a value read here can be sent back unchanged.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest) {
            try {
                var specificObject = SpecializeExecutingEvberaAutoStarGainReferenceIGainReference(callRequest.ExecutingObject);
                DiagnosticDataSettings specificReturnValue = specificObject.GetDiagnosticDataSettings();
                var genericReturnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(specificReturnValue);
                return new CallResponse {
                    ReturnValue = genericReturnValue
                };
            }
            catch (CustomException exception) {
                return new CallResponse {
                    ErrorData = GeneralizeSkyExceptionsCustomException(exception)
                };
            }
        }

        /// <summary>
        /// Handler for SetDiagnosticDataSettings. It has the same flow as SetSettings but uses the
        /// DiagnosticDataSettings specializer for its single parameter.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest) {
            try {
                var specificObject = SpecializeExecutingEvberaAutoStarGainReferenceIGainReference(callRequest.ExecutingObject);
                var specificSettings = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
                specificObject.SetDiagnosticDataSettings(specificSettings);
                var genericReturnValue = GenericValue.Void;
                return new CallResponse {
                    ReturnValue = genericReturnValue
                };
            }
            catch (CustomException exception) {
                return new CallResponse {
                    ErrorData = GeneralizeSkyExceptionsCustomException(exception)
                };
            }
        }

        /// <summary>
        /// Handler for Task. The returned ITask is not copied into a structure. It is sent back as
        /// a transient object reference, so later calls on it go through the ITask service
        /// registered in Bind.
        /// </summary>
        public CallResponse Task(CallRequest callRequest) {
            try {
                var specificObject = SpecializeExecutingEvberaAutoStarGainReferenceIGainReference(callRequest.ExecutingObject);
                ITask specificReturnValue = specificObject.Task();
                var genericReturnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(specificReturnValue);
                return new CallResponse {
                    ReturnValue = genericReturnValue
                };
            }
            catch (CustomException exception) {
                return new CallResponse {
                    ErrorData = GeneralizeSkyExceptionsCustomException(exception)
                };
            }
        }

        /// <summary>
        /// Handler for GetSoftwareVersion. The Version type is written fully qualified here because
        /// the bare name Version is not used for it in this file.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest) {
            try {
                var specificObject = SpecializeExecutingEvberaAutoStarGainReferenceIGainReference(callRequest.ExecutingObject);
                Evbera.AutoStar.Common.Types.Version specificReturnValue = specificObject.GetSoftwareVersion();
                var genericReturnValue = GeneralizeEvberaAutoStarCommonTypesVersion(specificReturnValue);
                return new CallResponse {
                    ReturnValue = genericReturnValue
                };
            }
            catch (CustomException exception) {
                return new CallResponse {
                    ErrorData = GeneralizeSkyExceptionsCustomException(exception)
                };
            }
        }

        /// <summary>
        /// Sends the enumeration as its integer value inside an Enumeration type that names the
        /// enum and declares Int32 as the underlying kind. For example, a member whose integer
        /// value is 2 goes out as Int32 payload 2, not as its name.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue) {
            return new GenericValue(new Type(TypeKind.Enumeration) {
                Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue) {
            return new GenericValue(new Type(TypeKind.Enumeration) {
                Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (int)specificValue);
        }

        /// <summary>
        /// Members are numbered 1 to 3: ImageFileFormat, SaveStrategy, RootDirectory.
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings reads the same ordinals, so
        /// renumbering a field here alone would make round trips read the wrong member.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure) {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var genericStructureValue = new GenericStructureMatter();
            var imageFileFormatGenericMember = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericStructureValue.AddMember(imageFileFormatGenericMember);
            var saveStrategyGenericMember = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericStructureValue.AddMember(saveStrategyGenericMember);
            // RootDirectory goes through GeneralizeString, which runs a not-null check for the
            // String kind before the value is wrapped.
            var rootDirectoryGenericMember = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            genericStructureValue.AddMember(rootDirectoryGenericMember);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructureValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue) {
            return new GenericValue(new Type(TypeKind.Enumeration) {
                Name = "Evbera.AutoStar.Common.Types.ResultQuality",
                EnumerationUnderlyingTypeKind = TypeKind.Int32
            }, (int)specificValue);
        }

        /// <summary>
        /// Members are numbered 1 to 4 in Major, Minor, Patch, Build order. For example, Major 2,
        /// Minor 5, Patch 0, Build 17 becomes four Int32 members with ordinals 1 to 4 holding 2, 5,
        /// 0 and 17.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Evbera.AutoStar.Common.Types.Version specificStructure) {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var genericStructureValue = new GenericStructureMatter();
            var majorGenericMember = new GenericStructureMember(1, "Major", GeneralizeInt32(specificStructure.Major));
            genericStructureValue.AddMember(majorGenericMember);
            var minorGenericMember = new GenericStructureMember(2, "Minor", GeneralizeInt32(specificStructure.Minor));
            genericStructureValue.AddMember(minorGenericMember);
            var patchGenericMember = new GenericStructureMember(3, "Patch", GeneralizeInt32(specificStructure.Patch));
            genericStructureValue.AddMember(patchGenericMember);
            var buildGenericMember = new GenericStructureMember(4, "Build", GeneralizeInt32(specificStructure.Build));
            genericStructureValue.AddMember(buildGenericMember);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericStructureValue);
        }

        /// <summary>
        /// Quality is member 1 and Message is member 2. Message is a string and so passes through
        /// the same not-null check as other strings.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarGainReferenceResult(Result specificStructure) {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var genericStructureValue = new GenericStructureMatter();
            var qualityGenericMember = new GenericStructureMember(1, "Quality", GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            genericStructureValue.AddMember(qualityGenericMember);
            var messageGenericMember = new GenericStructureMember(2, "Message", GeneralizeString(specificStructure.Message));
            genericStructureValue.AddMember(messageGenericMember);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.GainReference.Result"), genericStructureValue);
        }

        /// <summary>
        /// Ordinals 1 to 4 are TargetDoseRate, CameraStabilizationTimeout,
        /// MaximumNumberOfIterations and CheckOnly. These must stay aligned with
        /// SpecializeEvberaAutoStarGainReferenceSettings, which reads members by these numbers.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarGainReferenceSettings(Settings specificStructure) {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            var genericStructureValue = new GenericStructureMatter();
            var targetDoseRateGenericMember = new GenericStructureMember(1, "TargetDoseRate", GeneralizeDouble(specificStructure.TargetDoseRate));
            genericStructureValue.AddMember(targetDoseRateGenericMember);
            var cameraStabilizationTimeoutGenericMember = new GenericStructureMember(2, "CameraStabilizationTimeout", GeneralizeDouble(specificStructure.CameraStabilizationTimeout));
            genericStructureValue.AddMember(cameraStabilizationTimeoutGenericMember);
            var maximumNumberOfIterationsGenericMember = new GenericStructureMember(3, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericStructureValue.AddMember(maximumNumberOfIterationsGenericMember);
            var checkOnlyGenericMember = new GenericStructureMember(4, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            genericStructureValue.AddMember(checkOnlyGenericMember);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.GainReference.Settings"), genericStructureValue);
        }

        /// <summary>
        /// Primitive generalizers wrap the raw value with a TypeKind tag. Boolean, Real64 and Int32
        /// are the kinds the matching Specialize helpers check for on the way in.
        /// </summary>
        private GenericValue GeneralizeBool(bool specificValue) {
            return new GenericValue(new Type(TypeKind.Boolean), specificValue);
        }

        /// <summary>
        /// A C# double is tagged Real64, and SpecializeDouble expects the same kind.
        /// </summary>
        private GenericValue GeneralizeDouble(double specificValue) {
            return new GenericValue(new Type(TypeKind.Real64), specificValue);
        }

        private GenericValue GeneralizeInt32(int specificValue) {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }

        /// <summary>
        /// Only the fixed type name and the message are carried into ErrorData. No other properties
        /// of the exception are copied into the response.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException) {
            return new ErrorData {
                ExceptionType = "Sky.Exceptions.CustomException",
                Message = specificException.Message
            };
        }

        /// <summary>
        /// Unlike the value-type generalizers, this one runs a not-null check before wrapping,
        /// because a string is a reference.
        /// </summary>
        private GenericValue GeneralizeString(string specificValue) {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// Returns a reference to the task instead of its contents. ObjectLifetime.Transient is
        /// passed when the reference is created.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(ITask specificReference) {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.Reference, "Evbera.AutoStar.Common.Task.ITask");
            // When the task implements IClientObject, its existing LocalReference.LocalObjectId is
            // reused as the reference id. Otherwise the task instance itself serves as the id. In
            // both cases the task object is passed separately as the accessor.
            object genericReferenceId = specificReference is IClientObject genericClientObject ? (object)genericClientObject.LocalReference.LocalObjectId : specificReference;
            var genericTransientReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", genericReferenceId, specificReference, ObjectLifetime.Transient);
            return new GenericValue(new Type(TypeKind.Reference), genericTransientReference);
        }

        /// <summary>
        /// Checks the kind, the enum name and the Int32 underlying kind before the cast. The cast
        /// unboxes the stored value straight into the enum, which matches how the Generalize
        /// counterpart stores it as an int.
        /// </summary>
        private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return (DiagnosticDataImageFileFormat)genericValue.Value;
        }

        /// <summary>
        /// Same pattern as the image-file-format specializer, with the SaveStrategy enumeration
        /// name.
        /// </summary>
        private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return (DiagnosticDataSaveStrategy)genericValue.Value;
        }

        /// <summary>
        /// The structure type name is checked first, and only then is Matter cast to
        /// GenericStructureMatter. Each member is fetched by ordinal through
        /// GetRequiredMemberValue, and the structure name is passed along for context.
        /// </summary>
        private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure) {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            var genericStructureValue = (GenericStructureMatter)genericStructure.Matter;
            return new DiagnosticDataSettings {
                ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureValue, 1)),
                SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureValue, 2)),
                RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureValue, 3))
            };
        }

        /// <summary>
        /// Reads members 1 to 4 in the same order the Settings generalizer writes them. Each member
        /// value is then checked against its expected kind by the primitive specializers.
        /// </summary>
        private Settings SpecializeEvberaAutoStarGainReferenceSettings(GenericValue genericStructure) {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.GainReference.Settings");
            var genericStructureValue = (GenericStructureMatter)genericStructure.Matter;
            return new Settings {
                TargetDoseRate = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.GainReference.Settings", genericStructureValue, 1)),
                CameraStabilizationTimeout = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.GainReference.Settings", genericStructureValue, 2)),
                MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.GainReference.Settings", genericStructureValue, 3)),
                CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.GainReference.Settings", genericStructureValue, 4))
            };
        }

        /// <summary>
        /// The cast unboxes, so the stored object must be exactly a bool. The kind check just
        /// before it compares against Boolean.
        /// </summary>
        private bool SpecializeBool(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            return (bool)genericValue.Value;
        }

        /// <summary>
        /// Unboxing to double requires the stored object to be exactly a double. A boxed value of
        /// another numeric type would raise InvalidCastException rather than convert.
        /// </summary>
        private double SpecializeDouble(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.Real64);
            return (double)genericValue.Value;
        }

        /// <summary>
        /// Casts the request's ObjectAccessor directly to IGainReference without a kind check. An
        /// accessor of another type raises InvalidCastException, which the handlers'
        /// CustomException catch does not convert.
        /// </summary>
        private IGainReference SpecializeExecutingEvberaAutoStarGainReferenceIGainReference(ObjectReference genericReference) {
            return (IGainReference)genericReference.ObjectAccessor;
        }

        /// <summary>
        /// Checks for Int32 and then unboxes. A value stored as any other integer width would not
        /// pass the unboxing cast.
        /// </summary>
        private int SpecializeInt32(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (int)genericValue.Value;
        }

        /// <summary>
        /// No null check is made on the way in, unlike GeneralizeString on the way out. Whatever
        /// the String-kind value holds is returned as is.
        /// </summary>
        private string SpecializeString(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (string)genericValue.Value;
        }

        /// <summary>
        /// Uses the enum's own ToString, so a defined value prints its member name, while an
        /// integer with no matching member prints as its number, for example "7".
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return ((DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }

        /// <summary>
        /// Same check-then-ToString pattern, for the DiagnosticDataSaveStrategy enumeration.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return ((DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }

        /// <summary>
        /// Same check-then-ToString pattern, for the ResultQuality enumeration, which reaches
        /// callers inside Result.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue) {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((ResultQuality)genericValue.Value).ToString();
        }
    }
}
