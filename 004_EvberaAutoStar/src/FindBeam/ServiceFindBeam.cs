/*
 * Exposes an IFindBeam object to a generic RPC layer by turning untyped call requests into typed
 * calls and typed results back into untyped values. Bind registers one handler per remote method,
 * keyed by interface name and a signature of method name plus parameter count, along with string
 * converters for three enumerations. Each handler takes the target object from the request's
 * reference, converts any parameter with a Specialize method, calls IFindBeam, and wraps the
 * result from a Generalize method in a CallResponse. A CustomException raised on the way becomes
 * ErrorData in the response instead of a return value. Structures travel as numbered members, and
 * the ITask returned by Task travels as a local object reference; the class keeps no state between
 * calls.
 */
using Sky.Exceptions;
using Sky.Rpc;
using Evbera.AutoStar.Common.Task;

namespace Evbera.AutoStar.FindBeam
{
    internal class ServiceFindBeam : ISpecificService
    {
        public void Bind(IService genericService)
        {
            // Registers a ServiceTask under the same ITask interface name that
            // GeneralizeTransientEvberaAutoStarCommonTaskITask gives to the reference returned by
            // Task.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new ServiceTask());
            // The second MethodSignature argument is the parameter count. SetSettings and
            // SetDiagnosticDataSettings declare 1, which is why their handlers read Parameters[0];
            // every other method here declares 0.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FindBeam.IFindBeam",
                new MethodSignature("SetSettings", 1), SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FindBeam.IFindBeam",
                new MethodSignature("GetSettings", 0), GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FindBeam.IFindBeam",
                new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FindBeam.IFindBeam",
                new MethodSignature("GetResult", 0), GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FindBeam.IFindBeam",
                new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FindBeam.IFindBeam",
                new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
            // Task is the only registered method whose result is an object reference rather than a
            // copied value.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FindBeam.IFindBeam",
                new MethodSignature("Task", 0),
                Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.FindBeam.IFindBeam",
                new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
            // These converters take a GenericValue holding an Int32-backed enumeration, keyed by
            // the enumeration's full name, and return the name of its member. They cover the three
            // enumerations that appear inside the structures handled below.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                            EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                            EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality",
                            EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Reads the single parameter as a Settings structure and passes it to the executing
        /// object. This relies on the request matching the one-parameter signature registered in
        /// Bind.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                // The target object comes from the request's reference and is cast to IFindBeam
                // with no further check.
                IFindBeam executingObj = SpecializeExecutingEvberaAutoStarFindBeamIFindBeam(callRequest.ExecutingObject);

                // If the parameter is not a Settings structure, or lacks any of members 1 to 5,
                // the conversion fails before SetSettings is called, so the object is never given
                // a partly built value.
                Settings settings = SpecializeEvberaAutoStarFindBeamSettings(callRequest.Parameters[0].Value);

                executingObj.SetSettings(settings);

                // GenericValue.Void is set so that a successful void call still produces a
                // response with a ReturnValue, which tells it apart from the ErrorData case.
                GenericValue returnValue = GenericValue.Void;
                CallResponse callResponse = new CallResponse
                {
                    ReturnValue = returnValue
                };
                return callResponse;
            }
            catch (CustomException ex)
            {
                // Only a CustomException is caught. It is reported as ErrorData and ReturnValue
                // stays unset. Any other exception, such as an InvalidCastException from one of
                // the casts, leaves the handler uncaught.
                ErrorData returnedException = GeneralizeSkyExceptionsCustomException(ex);
                CallResponse callResponse = new CallResponse
                {
                    ErrorData = returnedException
                };
                return callResponse;
            }
        }

        /// <summary>
        /// Returns the object's current Settings, encoded with member ids 1 to 5, so the value can
        /// be sent back unchanged to SetSettings.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                IFindBeam executingObj = SpecializeExecutingEvberaAutoStarFindBeamIFindBeam(callRequest.ExecutingObject);

                Settings returnRawValue = executingObj.GetSettings();

                // A null Settings reaches the null check in
                // GeneralizeEvberaAutoStarFindBeamSettings before any of its members are read.
                GenericValue returnValue = GeneralizeEvberaAutoStarFindBeamSettings(returnRawValue);

                CallResponse callResponse = new CallResponse
                {
                    ReturnValue = returnValue
                };
                return callResponse;
            }
            catch (CustomException ex)
            {
                ErrorData returnedException = GeneralizeSkyExceptionsCustomException(ex);
                CallResponse callResponse = new CallResponse
                {
                    ErrorData = returnedException
                };
                return callResponse;
            }
        }

        /// <summary>
        /// Has the same shape as GetSettings and uses the same encoder, so the caller gets the same
        /// structure type from both and can only tell them apart by which method it called.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                IFindBeam executingObj = SpecializeExecutingEvberaAutoStarFindBeamIFindBeam(callRequest.ExecutingObject);

                Settings returnRawValue = executingObj.GetDefaultSettings();

                GenericValue returnValue = GeneralizeEvberaAutoStarFindBeamSettings(returnRawValue);

                CallResponse callResponse = new CallResponse
                {
                    ReturnValue = returnValue
                };
                return callResponse;
            }
            catch (CustomException ex)
            {
                ErrorData returnedException = GeneralizeSkyExceptionsCustomException(ex);
                CallResponse callResponse = new CallResponse
                {
                    ErrorData = returnedException
                };
                return callResponse;
            }
        }

        /// <summary>
        /// Encodes the Result as a structure with members Quality, FinalBeamDiameter, ScreenCurrent
        /// and Message.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                IFindBeam executingObj = SpecializeExecutingEvberaAutoStarFindBeamIFindBeam(callRequest.ExecutingObject);

                Result returnRawValue = executingObj.GetResult();

                GenericValue returnValue = GeneralizeEvberaAutoStarFindBeamResult(returnRawValue);

                CallResponse callResponse = new CallResponse
                {
                    ReturnValue = returnValue
                };
                return callResponse;
            }
            catch (CustomException ex)
            {
                ErrorData returnedException = GeneralizeSkyExceptionsCustomException(ex);
                CallResponse callResponse = new CallResponse
                {
                    ErrorData = returnedException
                };
                return callResponse;
            }
        }

        /// <summary>
        /// Encodes the object's DiagnosticDataSettings with member ids 1 to 3, the same ids
        /// SetDiagnosticDataSettings reads.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                IFindBeam executingObj = SpecializeExecutingEvberaAutoStarFindBeamIFindBeam(callRequest.ExecutingObject);

                Common.Types.DiagnosticDataSettings returnRawValue = executingObj.GetDiagnosticDataSettings();

                GenericValue returnValue = GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(returnRawValue);

                CallResponse callResponse = new CallResponse
                {
                    ReturnValue = returnValue
                };
                return callResponse;
            }
            catch (CustomException ex)
            {
                ErrorData returnedException = GeneralizeSkyExceptionsCustomException(ex);
                CallResponse callResponse = new CallResponse
                {
                    ErrorData = returnedException
                };
                return callResponse;
            }
        }

        /// <summary>
        /// The mirror of GetDiagnosticDataSettings. It reads Parameters[0] and requires members 1,
        /// 2 and 3 to be present before the object is called.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                IFindBeam executingObj = SpecializeExecutingEvberaAutoStarFindBeamIFindBeam(callRequest.ExecutingObject);

                Common.Types.DiagnosticDataSettings settings =
                    SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);

                executingObj.SetDiagnosticDataSettings(settings);

                GenericValue returnValue = GenericValue.Void;
                CallResponse callResponse = new CallResponse
                {
                    ReturnValue = returnValue
                };
                return callResponse;
            }
            catch (CustomException ex)
            {
                ErrorData returnedException = GeneralizeSkyExceptionsCustomException(ex);
                CallResponse callResponse = new CallResponse
                {
                    ErrorData = returnedException
                };
                return callResponse;
            }
        }

        /// <summary>
        /// The ITask returned by the object is not copied. It is handed back as a reference that
        /// the caller can make further calls on.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                IFindBeam executingObj = SpecializeExecutingEvberaAutoStarFindBeamIFindBeam(callRequest.ExecutingObject);

                ITask returnRawValue = executingObj.Task();

                // The reference is built with ObjectLifetime.InvocationResult, which marks it as
                // produced by this call.
                GenericValue returnValue = GeneralizeTransientEvberaAutoStarCommonTaskITask(returnRawValue);

                CallResponse callResponse = new CallResponse
                {
                    ReturnValue = returnValue
                };
                return callResponse;
            }
            catch (CustomException ex)
            {
                ErrorData returnedException = GeneralizeSkyExceptionsCustomException(ex);
                CallResponse callResponse = new CallResponse
                {
                    ErrorData = returnedException
                };
                return callResponse;
            }
        }

        /// <summary>
        /// Version has no Specialize counterpart in this class because it is only ever returned,
        /// never received.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                IFindBeam executingObj = SpecializeExecutingEvberaAutoStarFindBeamIFindBeam(callRequest.ExecutingObject);

                Common.Types.Version returnRawValue = executingObj.GetSoftwareVersion();

                GenericValue returnValue = GeneralizeEvberaAutoStarCommonTypesVersion(returnRawValue);

                CallResponse callResponse = new CallResponse
                {
                    ReturnValue = returnValue
                };
                return callResponse;
            }
            catch (CustomException ex)
            {
                ErrorData returnedException = GeneralizeSkyExceptionsCustomException(ex);
                CallResponse callResponse = new CallResponse
                {
                    ErrorData = returnedException
                };
                return callResponse;
            }
        }


        /// <summary>
        /// Sends the enumeration as its Int32 value under its full type name. Because of the plain
        /// (int) cast, a value with no named member is sent as its number without any check.
        /// </summary>
        private GenericValue
            GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
                Common.Types.DiagnosticDataImageFileFormat specificValue) =>
            new GenericValue(
                new Type(TypeKind.Enumeration)
                {
                    Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                    EnumerationUnderlyingTypeKind = TypeKind.Int32
                }, (int)specificValue);

        /// <summary>
        /// Encodes the enumeration the same way as DiagnosticDataImageFileFormat, as a plain Int32
        /// under its full type name.
        /// </summary>
        private GenericValue
            GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
                Common.Types.DiagnosticDataSaveStrategy specificValue) =>
            new GenericValue(
                new Type(TypeKind.Enumeration)
                {
                    Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                    EnumerationUnderlyingTypeKind = TypeKind.Int32
                }, (int)specificValue);

        /// <summary>
        /// Builds a three-member structure. ImageFileFormat and SaveStrategy go out as Int32-backed
        /// enumerations, and RootDirectory goes out as a string.
        /// </summary>
        private GenericValue
            GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(
                Common.Types.DiagnosticDataSettings specificStructure)
        {
            // The null check comes first so that a null settings object is caught before its
            // properties are dereferenced below.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            GenericStructureMatter genericStructure = new GenericStructureMatter();

            // Member ids 1, 2 and 3, not the local variable names, are what the receiving side
            // matches on; they must agree with the ids read in
            // SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings.
            GenericStructureMember member_2 =
                new GenericStructureMember(
                    1,
                    "ImageFileFormat",
                    GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure
                        .ImageFileFormat));
            genericStructure.AddMember(member_2);

            GenericStructureMember member_3 =
                new GenericStructureMember(
                    2,
                    "SaveStrategy",
                    GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericStructure.AddMember(member_3);

            GenericStructureMember member_4 =
                new GenericStructureMember(
                    3,
                    "RootDirectory",
                    GeneralizeString(specificStructure.RootDirectory));
            // RootDirectory goes through GeneralizeString, so a null directory is caught by the
            // string null check, not by the structure check above.
            genericStructure.AddMember(member_4);

            // The structure name given here is the one that
            // SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings checks on the way in.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"),
                genericStructure);
        }

        /// <summary>
        /// Encodes ResultQuality as an Int32-backed enumeration, the same way as the other two
        /// enumerations.
        /// </summary>
        private GenericValue
            GeneralizeEvberaAutoStarCommonTypesResultQuality(Common.Types.ResultQuality specificValue) =>
            new GenericValue(
                new Type(TypeKind.Enumeration)
                {
                    Name = "Evbera.AutoStar.Common.Types.ResultQuality",
                    EnumerationUnderlyingTypeKind = TypeKind.Int32
                }, (int)specificValue);

        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Common.Types.Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            GenericStructureMatter genericStructure = new GenericStructureMatter();

            GenericStructureMember member_1 =
                new GenericStructureMember(
                    1,
                    "Major",
                    GeneralizeInt32(specificStructure.Major));
            genericStructure.AddMember(member_1);

            GenericStructureMember member_2 =
                new GenericStructureMember(
                    2,
                    "Minor",
                    GeneralizeInt32(specificStructure.Minor));
            genericStructure.AddMember(member_2);

            GenericStructureMember member_3 =
                new GenericStructureMember(
                    3,
                    "Patch",
                    GeneralizeInt32(specificStructure.Patch));
            genericStructure.AddMember(member_3);

            GenericStructureMember member_4 =
                new GenericStructureMember(
                    4,
                    "Build",
                    GeneralizeInt32(specificStructure.Build));
            genericStructure.AddMember(member_4);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericStructure);
        }

        /// <summary>
        /// Encodes Result with ids 1 to 4: an enumeration, two doubles and a string. A null Message
        /// is caught by GeneralizeString, not by the structure check.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarFindBeamResult(Result specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            GenericStructureMatter genericStructure = new GenericStructureMatter();

            GenericStructureMember member_1 =
                new GenericStructureMember(
                    1,
                    "Quality",
                    GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            genericStructure.AddMember(member_1);

            GenericStructureMember member_2 =
                new GenericStructureMember(
                    2,
                    "FinalBeamDiameter",
                    GeneralizeDouble(specificStructure.FinalBeamDiameter));
            genericStructure.AddMember(member_2);

            GenericStructureMember member_3 =
                new GenericStructureMember(
                    3,
                    "ScreenCurrent",
                    GeneralizeDouble(specificStructure.ScreenCurrent));
            genericStructure.AddMember(member_3);

            GenericStructureMember member_4 =
                new GenericStructureMember(4, "Message", GeneralizeString(specificStructure.Message));
            genericStructure.AddMember(member_4);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.FindBeam.Result"), genericStructure);
        }

        /// <summary>
        /// Encodes Settings as four Boolean members and one Double member. DesiredBeamDiameter is
        /// the only non-Boolean member, at id 2.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarFindBeamSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            GenericStructureMatter genericStructure = new GenericStructureMatter();

            // Ids 1 to 5 here must match the ids read in
            // SpecializeEvberaAutoStarFindBeamSettings, or a settings value read back and sent
            // again would land in the wrong fields.
            GenericStructureMember member_1 =
                new GenericStructureMember(
                    1,
                    "BeamDiameterChangeAllowed",
                    GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            genericStructure.AddMember(member_1);

            GenericStructureMember member_2 =
                new GenericStructureMember(
                    2,
                    "DesiredBeamDiameter",
                    GeneralizeDouble(specificStructure.DesiredBeamDiameter));
            genericStructure.AddMember(member_2);

            GenericStructureMember member_3 =
                new GenericStructureMember(
                    3,
                    "MagnificationChangeAllowed",
                    GeneralizeBool(specificStructure.MagnificationChangeAllowed));
            genericStructure.AddMember(member_3);

            GenericStructureMember member_4 =
                new GenericStructureMember(
                    4,
                    "StageMovementAllowed",
                    GeneralizeBool(specificStructure.StageMovementAllowed));
            genericStructure.AddMember(member_4);

            GenericStructureMember member_5 =
                new GenericStructureMember(
                    5,
                    "CheckOnly",
                    GeneralizeBool(specificStructure.CheckOnly));
            genericStructure.AddMember(member_5);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.FindBeam.Settings"), genericStructure);
        }

        /// <summary>
        /// The Boolean, Double and Int32 wrappers do no null check because their arguments are
        /// value types and cannot be null.
        /// </summary>
        private GenericValue GeneralizeBool(bool specificValue) => new GenericValue(new Type(TypeKind.Boolean),
            specificValue);

        private GenericValue GeneralizeDouble(double specificValue) => new GenericValue(new Type(TypeKind.Double),
            specificValue);

        private GenericValue GeneralizeInt32(int specificValue) => new GenericValue(new Type(TypeKind.Int32),
            specificValue);

        /// <summary>
        /// Only the message is carried across. The type name is the fixed string shown, whatever
        /// subclass was actually thrown, and stack trace and inner exceptions are dropped.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException) =>
            new ErrorData
            {
                ExceptionType = "Sky.Exceptions.CustomException",
                Message = specificException.Message,
            };

        /// <summary>
        /// Strings are the only primitive here that can be null, so this is the only primitive
        /// wrapper with a null check.
        /// </summary>
        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);

            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// Wraps an ITask as a local reference, not as a value. The null check names the interface
        /// so that a failure points at the ITask type.
        /// </summary>
        private GenericValue
            GeneralizeTransientEvberaAutoStarCommonTaskITask(Common.Task.ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.Reference,
                "Evbera.AutoStar.Common.Task.ITask");
            // If the task implements IClientObject, the id already held in its LocalReference is
            // reused. Otherwise the task object itself serves as the id. For example, a plain
            // ITask t gets id t, while an IClientObject c gets c.LocalReference.LocalObjectId.
            object objectId =
                specificReference is IClientObject specificClientObject
                ? specificClientObject.LocalReference.LocalObjectId
                : (object)specificReference;
            // The reference stores the object itself as well as its id, together with the
            // interface name that the ServiceTask registered in Bind answers to.
            ObjectReference reference =
                ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", objectId,
                    specificReference, ObjectLifetime.InvocationResult);
            return new GenericValue(new Type(TypeKind.Reference), reference);
        }

        /// <summary>
        /// TypeChecker.Check verifies the kind, the full name and the Int32 underlying kind before
        /// the value is unboxed. The cast itself does not reject numbers that have no named member.
        /// </summary>
        private Common.Types.DiagnosticDataImageFileFormat
            SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration,
                "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);

            // In C# a boxed int can be unboxed straight to an enumeration whose underlying type is
            // int, which is why this cast works once the check has passed.
            return
                (Common.Types.DiagnosticDataImageFileFormat)
                genericValue.Value;
        }

        /// <summary>
        /// Decodes SaveStrategy the same way as ImageFileFormat: check the name and the Int32
        /// underlying kind, then unbox.
        /// </summary>
        private Common.Types.DiagnosticDataSaveStrategy
            SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration,
                "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);

            return
                (Common.Types.DiagnosticDataSaveStrategy)
                genericValue.Value;
        }

        /// <summary>
        /// Members are found by id through GetRequiredMemberValue, not by name. A structure missing
        /// id 1, 2 or 3 is therefore refused, and member names sent by the caller are never
        /// consulted.
        /// </summary>
        private Common.Types.DiagnosticDataSettings
            SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            // This check guards the cast of Matter below, which would otherwise throw
            // InvalidCastException on a non-structure value.
            TypeChecker.Check(genericStructure, TypeKind.Structure,
                "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");

            GenericStructureMatter genericStructureValue =
                (GenericStructureMatter)
                genericStructure.Matter;

            Common.Types.DiagnosticDataSettings specificStructure =
                new Common.Types.DiagnosticDataSettings
                {
                    ImageFileFormat =
                        SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
                            StructureMemberAccessor.GetRequiredMemberValue(
                                "Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureValue, 1)),
                    SaveStrategy =
                        SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
                            StructureMemberAccessor.GetRequiredMemberValue(
                                "Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureValue, 2)),
                    RootDirectory =
                        SpecializeString(
                            StructureMemberAccessor.GetRequiredMemberValue(
                                "Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureValue, 3))
                };

            return specificStructure;
        }

        /// <summary>
        /// Decodes the five Settings members by id. Each member is then checked for its own kind by
        /// SpecializeBool or SpecializeDouble.
        /// </summary>
        private Settings
            SpecializeEvberaAutoStarFindBeamSettings(GenericValue genericStructure)
        {
            // The structure must carry exactly the name "Evbera.AutoStar.FindBeam.Settings"; a
            // structure with the same members under another name is refused.
            TypeChecker.Check(genericStructure, TypeKind.Structure,
                "Evbera.AutoStar.FindBeam.Settings");

            GenericStructureMatter genericStructureValue =
                (GenericStructureMatter)
                genericStructure.Matter;

            Settings specificStructure =
                new Settings
                {
                    BeamDiameterChangeAllowed =
                        SpecializeBool(
                            StructureMemberAccessor.GetRequiredMemberValue(
                                "Evbera.AutoStar.FindBeam.Settings", genericStructureValue, 1)),
                    DesiredBeamDiameter =
                        SpecializeDouble(
                            StructureMemberAccessor.GetRequiredMemberValue(
                                "Evbera.AutoStar.FindBeam.Settings", genericStructureValue, 2)),
                    MagnificationChangeAllowed =
                        SpecializeBool(
                            StructureMemberAccessor.GetRequiredMemberValue(
                                "Evbera.AutoStar.FindBeam.Settings", genericStructureValue, 3)),
                    StageMovementAllowed =
                        SpecializeBool(
                            StructureMemberAccessor.GetRequiredMemberValue(
                                "Evbera.AutoStar.FindBeam.Settings", genericStructureValue, 4)),
                    CheckOnly =
                        SpecializeBool(
                            StructureMemberAccessor.GetRequiredMemberValue(
                                "Evbera.AutoStar.FindBeam.Settings", genericStructureValue, 5))
                };

            return specificStructure;
        }

        /// <summary>
        /// Checks for the Boolean kind before unboxing, so a value of the wrong kind is refused by
        /// the check and does not reach the cast.
        /// </summary>
        private bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Boolean);

            return (bool)genericValue.Value;
        }

        /// <summary>
        /// Unboxing needs the exact boxed type. For example, a boxed int inside a value would throw
        /// on the (double) cast, so the kind check must come first.
        /// </summary>
        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);

            return (double)genericValue.Value;
        }

        /// <summary>
        /// No type check is done here. An accessor that is not an IFindBeam throws
        /// InvalidCastException, and a null accessor only fails when the handler calls a method on
        /// it; neither case is turned into ErrorData.
        /// </summary>
        private IFindBeam SpecializeExecutingEvberaAutoStarFindBeamIFindBeam(
            ObjectReference genericReference)
        {
            return
                (IFindBeam)genericReference.ObjectAccessor;
        }

        /// <summary>
        /// Checks for the String kind, then casts. The cast also passes a null held in a
        /// String-kind value.
        /// </summary>
        private string SpecializeString(
            GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);

            return (string)genericValue.Value;
        }

        /// <summary>
        /// Enum.ToString returns the member name, or the digits of the number when no member has
        /// that value. For example, an undefined value 7 returns "7".
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration,
                "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return
                ((Common.Types.DiagnosticDataImageFileFormat)genericValue.Value)
                .ToString();
        }

        /// <summary>
        /// Works the same way as the ImageFileFormat converter, but for DiagnosticDataSaveStrategy.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration,
                "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return
                ((Common.Types.DiagnosticDataSaveStrategy)genericValue.Value)
                .ToString();
        }

        /// <summary>
        /// Works the same way as the other two converters, but for ResultQuality, which only
        /// appears inside Result.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration,
                "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return
                ((Common.Types.ResultQuality)genericValue.Value)
                .ToString();
        }
    }
}
