/*
 * Adapts an object implementing ICenterBeam to a generic RPC service by registering handlers under
 * interface and method-signature names. Each handler takes the target object from the request,
 * converts any argument from a GenericValue into a typed value, calls the matching ICenterBeam
 * method, and wraps the result in a CallResponse. Each Generalize method turns a typed value into
 * a GenericValue, and each Specialize method reverses it. Both sides identify structure members by
 * fixed numbers, and enumerations travel as Int32 values. A CustomException thrown along the way
 * becomes ErrorData in the response rather than leaving the handler.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Sky.Exceptions;
using Sky.Rpc;


namespace Evbera.AutoStar.CenterBeam
{
    /// <summary>
    /// Holds no fields, so each handler works only from its CallRequest and the object that request
    /// carries; Bind must run before the generic service can route any call here.
    /// </summary>
    internal class ServiceCenterBeam : ISpecificService
    {
        /// <summary>
        /// Registers one nested service, eight instance methods and three enumeration formatters;
        /// the interface name strings and method names are the keys callers are matched against, so
        /// renaming one here without changing the caller side leaves that call with no registered
        /// handler.
        /// </summary>
        public void Bind(IService genericService)
        {
            // Registers ServiceTask under the ITask interface name so that the task reference
            // returned by the Task handler can itself be served;
            // GeneralizeTransientEvberaAutoStarCommonTaskITask tags that reference with the same
            // interface name.
            genericService.TryAddSpecificService(
                "Evbera.AutoStar.Common.Task.ITask",
                new ServiceTask());

            // The signature's parameter count of 1 matches the handler, which reads exactly
            // Parameters[0]; the getters below register with a count of 0 and read no parameters.
            genericService.TryAddSpecificMethod(
                "Evbera.AutoStar.CenterBeam.ICenterBeam",
                new MethodSignature("SetSettings", 1),
                SetSettings);

            genericService.TryAddSpecificMethod(
                "Evbera.AutoStar.CenterBeam.ICenterBeam",
                new MethodSignature("GetSettings", 0),
                GetSettings);

            genericService.TryAddSpecificMethod(
                "Evbera.AutoStar.CenterBeam.ICenterBeam",
                new MethodSignature("GetDefaultSettings", 0),
                GetDefaultSettings);

            genericService.TryAddSpecificMethod(
                "Evbera.AutoStar.CenterBeam.ICenterBeam",
                new MethodSignature("GetResult", 0),
                GetResult);

            genericService.TryAddSpecificMethod(
                "Evbera.AutoStar.CenterBeam.ICenterBeam",
                new MethodSignature("GetDiagnosticDataSettings", 0),
                GetDiagnosticDataSettings);

            genericService.TryAddSpecificMethod(
                "Evbera.AutoStar.CenterBeam.ICenterBeam",
                new MethodSignature("SetDiagnosticDataSettings", 1),
                SetDiagnosticDataSettings);

            // Task returns an object reference rather than a data value, which is why ServiceTask
            // is registered for its interface at the start of Bind.
            genericService.TryAddSpecificMethod(
                "Evbera.AutoStar.CenterBeam.ICenterBeam",
                new MethodSignature("Task", 0),
                Task);

            genericService.TryAddSpecificMethod(
                "Evbera.AutoStar.CenterBeam.ICenterBeam",
                new MethodSignature("GetSoftwareVersion", 0),
                GetSoftwareVersion);

            // These formatters let the generic layer turn an enumeration GenericValue into text by
            // its type name; each one checks the name and Int32 underlying kind before it converts
            // the value.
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
        /// Handles a one-argument call by resolving the target object, rebuilding a Settings value
        /// from the generic argument, and passing it to ICenterBeam.SetSettings. Only
        /// CustomException is caught, so a failed cast or any other exception type leaves this
        /// method instead of becoming ErrorData.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                var instance =
                    SpecializeExecutingEvberaAutoStarCenterBeamICenterBeam(
                        callRequest.ExecutingObject);
                // The argument is converted before SetSettings is called, so a malformed Settings
                // structure stops the call before the target object is touched.
                var settings =
                    SpecializeEvberaAutoStarCenterBeamSettings(
                        callRequest.Parameters[0].Value);
                instance.SetSettings(settings);
                // A setter has no result, so the response carries GenericValue.Void instead of
                // leaving ReturnValue unset.
                var returnValue = GenericValue.Void;
                return new CallResponse
                {
                    ReturnValue = returnValue
                };
            }
            catch (CustomException customException)
            {
                // ErrorData and ReturnValue are set on different paths, so a response built here
                // has no return value.
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(
                        customException)
                };
            }
        }

        /// <summary>
        /// Reads the current Settings from the target object and generalizes them with the same
        /// member numbers that SetSettings reads back, so a value obtained here can be sent back
        /// unchanged.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                var instance =
                    SpecializeExecutingEvberaAutoStarCenterBeamICenterBeam(
                        callRequest.ExecutingObject);
                var result =
                    instance.GetSettings();
                var returnValue =
                    GeneralizeEvberaAutoStarCenterBeamSettings(
                        result);
                return new CallResponse
                {
                    ReturnValue = returnValue
                };
            }
            catch (CustomException customException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(
                        customException)
                };
            }
        }

        /// <summary>
        /// Uses the same Settings generalizer as GetSettings, so callers receive defaults and
        /// current settings in the same structure layout and can compare them member by member.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                var instance =
                    SpecializeExecutingEvberaAutoStarCenterBeamICenterBeam(
                        callRequest.ExecutingObject);
                var result =
                    instance.GetDefaultSettings();
                var returnValue =
                    GeneralizeEvberaAutoStarCenterBeamSettings(
                        result);
                return new CallResponse
                {
                    ReturnValue = returnValue
                };
            }
            catch (CustomException customException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(
                        customException)
                };
            }
        }

        /// <summary>
        /// Converts the object's Result into a structure with quality, misalignment distance and
        /// message; a null Result or a null Message is passed to TypeChecker before the response is
        /// built.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                var instance =
                    SpecializeExecutingEvberaAutoStarCenterBeamICenterBeam(
                        callRequest.ExecutingObject);
                var result =
                    instance.GetResult();
                var returnValue =
                    GeneralizeEvberaAutoStarCenterBeamResult(
                        result);
                return new CallResponse
                {
                    ReturnValue = returnValue
                };
            }
            catch (CustomException customException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(
                        customException)
                };
            }
        }

        /// <summary>
        /// Returns the diagnostic data settings as a three-member structure; the two enumeration
        /// members go out as Int32 values tagged with their type names.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                var instance =
                    SpecializeExecutingEvberaAutoStarCenterBeamICenterBeam(
                        callRequest.ExecutingObject);
                var result =
                    instance.GetDiagnosticDataSettings();
                var returnValue =
                    GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(
                        result);
                return new CallResponse
                {
                    ReturnValue = returnValue
                };
            }
            catch (CustomException customException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(
                        customException)
                };
            }
        }

        /// <summary>
        /// Mirrors SetSettings for diagnostic data: the single argument is checked against the
        /// DiagnosticDataSettings type name, then each member is read by number and converted
        /// before the object is called.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                var instance =
                    SpecializeExecutingEvberaAutoStarCenterBeamICenterBeam(
                        callRequest.ExecutingObject);
                var settings =
                    SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(
                        callRequest.Parameters[0].Value);
                instance.SetDiagnosticDataSettings(settings);
                var returnValue = GenericValue.Void;
                return new CallResponse
                {
                    ReturnValue = returnValue
                };
            }
            catch (CustomException customException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(
                        customException)
                };
            }
        }

        /// <summary>
        /// Unlike the other getters, the result is an object reference, so it is wrapped as a
        /// transient object reference rather than copied into a structure.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                var instance =
                    SpecializeExecutingEvberaAutoStarCenterBeamICenterBeam(
                        callRequest.ExecutingObject);
                var result =
                    instance.Task();
                // The returned task is handed to ObjectReferenceFactory together with the live
                // instance, so later calls on that reference reach this object through the ITask
                // service registered in Bind.
                var returnValue =
                    GeneralizeTransientEvberaAutoStarCommonTaskITask(
                        result);
                return new CallResponse
                {
                    ReturnValue = returnValue
                };
            }
            catch (CustomException customException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(
                        customException)
                };
            }
        }

        /// <summary>
        /// Returns the software version as a four-member Int32 structure; the type name sent is the
        /// Common.Types Version name, not System.Version.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                var instance =
                    SpecializeExecutingEvberaAutoStarCenterBeamICenterBeam(
                        callRequest.ExecutingObject);
                var result =
                    instance.GetSoftwareVersion();
                var returnValue =
                    GeneralizeEvberaAutoStarCommonTypesVersion(
                        result);
                return new CallResponse
                {
                    ReturnValue = returnValue
                };
            }
            catch (CustomException customException)
            {
                return new CallResponse
                {
                    ErrorData = GeneralizeSkyExceptionsCustomException(
                        customException)
                };
            }
        }

        /// <summary>
        /// Builds the Result structure with Quality as member 1, MisalignmentDistance as member 2
        /// and Message as member 3; these numbers are the keys the receiving side reads by.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCenterBeamResult(
            Result specificStructure)
        {
            // The null check comes first because the member reads below would otherwise
            // dereference a null Result.
            TypeChecker.CheckValueIsNotNull(
                specificStructure,
                TypeKind.Structure);

            var genericStructureMatter = new GenericStructureMatter();

            // Quality is an enumeration, so it is sent as its Int32 value under the ResultQuality
            // type name rather than as text; for instance a quality whose numeric value is 2 goes
            // out as the integer 2.
            var memberQuality =
                new GenericStructureMember(
                    1,
                    "Quality",
                    GeneralizeEvberaAutoStarCommonTypesResultQuality(
                        specificStructure.Quality));
            genericStructureMatter.AddMember(memberQuality);

            var memberMisalignmentDistance =
                new GenericStructureMember(
                    2,
                    "MisalignmentDistance",
                    GeneralizeDouble(
                        specificStructure.MisalignmentDistance));
            genericStructureMatter.AddMember(memberMisalignmentDistance);

            var memberMessage =
                new GenericStructureMember(
                    3,
                    "Message",
                    GeneralizeString(
                        specificStructure.Message));
            genericStructureMatter.AddMember(memberMessage);

            // The type name set here is what a Specialize counterpart compares with its expected
            // type name, so it must stay identical on both sides.
            return new GenericValue(
                new Type(TypeKind.Structure, "Evbera.AutoStar.CenterBeam.Result"),
                genericStructureMatter);
        }

        /// <summary>
        /// Settings members are numbered 1 to 6 in declaration order.
        /// SpecializeEvberaAutoStarCenterBeamSettings reads them back by these same numbers.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCenterBeamSettings(
            Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(
                specificStructure,
                TypeKind.Structure);

            var genericStructureMatter = new GenericStructureMatter();

            // TargetPosition is itself a structure, so it nests a Coordinate GenericValue inside
            // member 1 instead of flattening X and Y into Settings.
            var memberTargetPosition =
                new GenericStructureMember(
                    1,
                    "TargetPosition",
                    GeneralizeEvberaAutoStarCommonTypesCoordinate(
                        specificStructure.TargetPosition));
            genericStructureMatter.AddMember(memberTargetPosition);

            // The iteration limit is sent as a plain Int32 and the distance below as a Double,
            // with no range checks on either side of this adapter.
            var memberMaximumNumberOfIterations =
                new GenericStructureMember(
                    2,
                    "MaximumNumberOfIterations",
                    GeneralizeInt32(
                        specificStructure.MaximumNumberOfIterations));
            genericStructureMatter.AddMember(memberMaximumNumberOfIterations);

            var memberMaximumAllowedDistance =
                new GenericStructureMember(
                    3,
                    "MaximumAllowedDistance",
                    GeneralizeDouble(
                        specificStructure.MaximumAllowedDistance));
            genericStructureMatter.AddMember(memberMaximumAllowedDistance);

            var memberBeamDiameterChangeAllowed =
                new GenericStructureMember(
                    4,
                    "BeamDiameterChangeAllowed",
                    GeneralizeBool(
                        specificStructure.BeamDiameterChangeAllowed));
            genericStructureMatter.AddMember(memberBeamDiameterChangeAllowed);

            var memberStageMovementAllowed =
                new GenericStructureMember(
                    5,
                    "StageMovementAllowed",
                    GeneralizeBool(
                        specificStructure.StageMovementAllowed));
            genericStructureMatter.AddMember(memberStageMovementAllowed);

            var memberCheckOnly =
                new GenericStructureMember(
                    6,
                    "CheckOnly",
                    GeneralizeBool(
                        specificStructure.CheckOnly));
            genericStructureMatter.AddMember(memberCheckOnly);

            return new GenericValue(
                new Type(TypeKind.Structure, "Evbera.AutoStar.CenterBeam.Settings"),
                genericStructureMatter);
        }

        /// <summary>
        /// Coordinate carries X as member 1 and Y as member 2, both doubles; a null Coordinate
        /// inside Settings is caught by the check below before either is read.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesCoordinate(
            Coordinate specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(
                specificStructure,
                TypeKind.Structure);

            var genericStructureMatter = new GenericStructureMatter();

            var memberX =
                new GenericStructureMember(
                    1,
                    "X",
                    GeneralizeDouble(
                        specificStructure.X));
            genericStructureMatter.AddMember(memberX);

            var memberY =
                new GenericStructureMember(
                    2,
                    "Y",
                    GeneralizeDouble(
                        specificStructure.Y));
            genericStructureMatter.AddMember(memberY);

            return new GenericValue(
                new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Coordinate"),
                genericStructureMatter);
        }

        /// <summary>
        /// Casts the enumeration to int and records Int32 as the underlying kind; the matching
        /// Specialize and ToString methods require that same underlying kind when they check the
        /// value.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
            DiagnosticDataImageFileFormat specificValue)
        {
            return new GenericValue(
                new Type(TypeKind.Enumeration)
                    {
                        Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                        EnumerationUnderlyingTypeKind = TypeKind.Int32
                    },
                (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
            DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(
                new Type(TypeKind.Enumeration)
                    {
                        Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                        EnumerationUnderlyingTypeKind = TypeKind.Int32
                    },
                (int)specificValue);
        }

        /// <summary>
        /// Generalizes diagnostic data settings as three numbered members; the member numbers here
        /// are the ones SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings reads, so both
        /// methods must change together.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(
            DiagnosticDataSettings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(
                specificStructure,
                TypeKind.Structure);

            var genericStructureMatter = new GenericStructureMatter();

            var memberImageFileFormat =
                new GenericStructureMember(
                    1,
                    "ImageFileFormat",
                    GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
                        specificStructure.ImageFileFormat));
            genericStructureMatter.AddMember(memberImageFileFormat);

            var memberSaveStrategy =
                new GenericStructureMember(
                    2,
                    "SaveStrategy",
                    GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
                        specificStructure.SaveStrategy));
            genericStructureMatter.AddMember(memberSaveStrategy);

            // RootDirectory goes through GeneralizeString, which checks for null, so a null
            // directory is handled by TypeChecker rather than sent as an empty value.
            var memberRootDirectory =
                new GenericStructureMember(
                    3,
                    "RootDirectory",
                    GeneralizeString(
                        specificStructure.RootDirectory));
            genericStructureMatter.AddMember(memberRootDirectory);

            return new GenericValue(
                new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"),
                genericStructureMatter);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(
            ResultQuality specificValue)
        {
            return new GenericValue(
                new Type(TypeKind.Enumeration)
                    {
                        Name = "Evbera.AutoStar.Common.Types.ResultQuality",
                        EnumerationUnderlyingTypeKind = TypeKind.Int32
                    },
                (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(
            Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(
                specificStructure,
                TypeKind.Structure);

            var genericStructureMatter = new GenericStructureMatter();

            var memberMajor =
                new GenericStructureMember(
                    1,
                    "Major",
                    GeneralizeInt32(
                        specificStructure.Major));
            genericStructureMatter.AddMember(memberMajor);

            var memberMinor =
                new GenericStructureMember(
                    2,
                    "Minor",
                    GeneralizeInt32(
                        specificStructure.Minor));
            genericStructureMatter.AddMember(memberMinor);

            var memberPatch =
                new GenericStructureMember(
                    3,
                    "Patch",
                    GeneralizeInt32(
                        specificStructure.Patch));
            genericStructureMatter.AddMember(memberPatch);

            var memberBuild =
                new GenericStructureMember(
                    4,
                    "Build",
                    GeneralizeInt32(
                        specificStructure.Build));
            genericStructureMatter.AddMember(memberBuild);

            return new GenericValue(
                new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"),
                genericStructureMatter);
        }

        /// <summary>
        /// These primitive wrappers pair a value with its TypeKind and do no checking, because a
        /// bool, double or int cannot be null.
        /// </summary>
        private GenericValue GeneralizeBool(
            bool specificValue)
        {
            return new GenericValue(
                new Type(TypeKind.Bool),
                specificValue);
        }

        private GenericValue GeneralizeDouble(
            double specificValue)
        {
            return new GenericValue(
                new Type(TypeKind.Double),
                specificValue);
        }

        private GenericValue GeneralizeInt32(
            int specificValue)
        {
            return new GenericValue(
                new Type(TypeKind.Int32),
                specificValue);
        }

        /// <summary>
        /// Only the fixed exception type name and the message are placed in ErrorData; nothing else
        /// from the exception is carried into the response.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(
            CustomException specificException)
        {
            return new ErrorData
            {
                ExceptionType =
                    "Sky.Exceptions.CustomException",
                Message =
                    specificException.Message
            };
        }

        /// <summary>
        /// Unlike the numeric wrappers, a string can be null, so this wrapper passes it to
        /// TypeChecker before wrapping it.
        /// </summary>
        private GenericValue GeneralizeString(
            string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(
                specificValue,
                TypeKind.String);

            return new GenericValue(
                new Type(TypeKind.String),
                specificValue);
        }

        /// <summary>
        /// Wraps an ITask as a transient object reference keyed by a local object id, so the caller
        /// receives a handle to the object rather than a copy of its data.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(
            ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(
                specificReference,
                TypeKind.TransientObjectReference,
                declaredTypeName: "Evbera.AutoStar.Common.Task.ITask");

            // If the task is already a client-side object, its existing local id is reused rather
            // than treating the client object itself as a new id; otherwise the task object itself
            // serves as the id.
            var specificClientObject =
                specificReference as IClientObject;
            var localObjectId =
                specificClientObject != null
                    ? specificClientObject.LocalReference.LocalObjectId
                    : specificReference;
            // Both the id and the task instance are passed, so the reference keeps both the key
            // and the object that calls on it are dispatched to.
            var genericReference =
                ObjectReferenceFactory.CreateLocalReference(
                    "Evbera.AutoStar.Common.Task.ITask",
                    localObjectId,
                    specificReference);
            return new GenericValue(
                new Type(TypeKind.TransientObjectReference),
                genericReference);
        }

        /// <summary>
        /// Rebuilds Settings from a generic structure by member number; each member is required, so
        /// a structure missing any of members 1 to 6 does not produce a partially filled Settings.
        /// </summary>
        private Settings SpecializeEvberaAutoStarCenterBeamSettings(
            GenericValue genericStructure)
        {
            // The type name is checked before the Matter cast below, so the cast only runs on a
            // value that has passed TypeChecker for a Settings structure.
            TypeChecker.Check(
                genericStructure,
                TypeKind.Structure,
                expectedTypeName:
                "Evbera.AutoStar.CenterBeam.Settings");

            var structureMatter =
                (GenericStructureMatter)genericStructure.Matter;
            // Member numbers map to properties in the same order as the Settings generalizer: 1 is
            // the nested Coordinate, 2 the Int32 limit, 3 the Double distance, and 4 to 6 the
            // three bools.
            return new Settings
            {
                TargetPosition =
                    SpecializeEvberaAutoStarCommonTypesCoordinate(
                        StructureMemberAccessor.GetRequiredMemberValue(
                            "Evbera.AutoStar.CenterBeam.Settings",
                            structureMatter,
                            1)),
                MaximumNumberOfIterations =
                    SpecializeInt32(
                        StructureMemberAccessor.GetRequiredMemberValue(
                            "Evbera.AutoStar.CenterBeam.Settings",
                            structureMatter,
                            2)),
                MaximumAllowedDistance =
                    SpecializeDouble(
                        StructureMemberAccessor.GetRequiredMemberValue(
                            "Evbera.AutoStar.CenterBeam.Settings",
                            structureMatter,
                            3)),
                BeamDiameterChangeAllowed =
                    SpecializeBool(
                        StructureMemberAccessor.GetRequiredMemberValue(
                            "Evbera.AutoStar.CenterBeam.Settings",
                            structureMatter,
                            4)),
                StageMovementAllowed =
                    SpecializeBool(
                        StructureMemberAccessor.GetRequiredMemberValue(
                            "Evbera.AutoStar.CenterBeam.Settings",
                            structureMatter,
                            5)),
                CheckOnly =
                    SpecializeBool(
                        StructureMemberAccessor.GetRequiredMemberValue(
                            "Evbera.AutoStar.CenterBeam.Settings",
                            structureMatter,
                            6)),
            };
        }

        /// <summary>
        /// Reads X from member 1 and Y from member 2, both through SpecializeDouble, so an Int32
        /// sent in place of a double is handled by TypeChecker rather than converted.
        /// </summary>
        private Coordinate SpecializeEvberaAutoStarCommonTypesCoordinate(
            GenericValue genericStructure)
        {
            TypeChecker.Check(
                genericStructure,
                TypeKind.Structure,
                expectedTypeName:
                "Evbera.AutoStar.Common.Types.Coordinate");

            var structureMatter =
                (GenericStructureMatter)genericStructure.Matter;
            return new Coordinate
            {
                X =
                    SpecializeDouble(
                        StructureMemberAccessor.GetRequiredMemberValue(
                            "Evbera.AutoStar.Common.Types.Coordinate",
                            structureMatter,
                            1)),
                Y =
                    SpecializeDouble(
                        StructureMemberAccessor.GetRequiredMemberValue(
                            "Evbera.AutoStar.Common.Types.Coordinate",
                            structureMatter,
                            2)),
            };
        }

        /// <summary>
        /// Checks both the enumeration type name and the Int32 underlying kind, then unboxes the
        /// stored value straight to the enum type.
        /// </summary>
        private DiagnosticDataImageFileFormat
            SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
                GenericValue genericValue)
        {
            TypeChecker.Check(
                genericValue,
                TypeKind.Enumeration,
                expectedTypeName:
                "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                expectedUnderlyingTypeKind:
                TypeKind.Int32);

            // Unboxing to an int-based enum works on a boxed int, which is what the Generalize
            // side stores; no check is made that the number names a defined member, so a value
            // such as 9 passes through as is.
            return (DiagnosticDataImageFileFormat)genericValue.
                Value;
        }

        private DiagnosticDataSaveStrategy
            SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
                GenericValue genericValue)
        {
            TypeChecker.Check(
                genericValue,
                TypeKind.Enumeration,
                expectedTypeName:
                "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                expectedUnderlyingTypeKind:
                TypeKind.Int32);

            return (DiagnosticDataSaveStrategy)genericValue.
                Value;
        }

        /// <summary>
        /// Rebuilds diagnostic data settings from members 1 to 3; the two enumeration members go
        /// through their own type-name checks, so swapping them in the structure is caught.
        /// </summary>
        private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(
            GenericValue genericStructure)
        {
            TypeChecker.Check(
                genericStructure,
                TypeKind.Structure,
                expectedTypeName:
                "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");

            var structureMatter =
                (GenericStructureMatter)genericStructure.Matter;
            return new DiagnosticDataSettings
            {
                ImageFileFormat =
                    SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
                        StructureMemberAccessor.GetRequiredMemberValue(
                            "Evbera.AutoStar.Common.Types.DiagnosticDataSettings",
                            structureMatter,
                            1)),
                SaveStrategy =
                    SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
                        StructureMemberAccessor.GetRequiredMemberValue(
                            "Evbera.AutoStar.Common.Types.DiagnosticDataSettings",
                            structureMatter,
                            2)),
                RootDirectory =
                    SpecializeString(
                        StructureMemberAccessor.GetRequiredMemberValue(
                            "Evbera.AutoStar.Common.Types.DiagnosticDataSettings",
                            structureMatter,
                            3)),
            };
        }

        /// <summary>
        /// The value is unboxed with a direct cast, so the stored object must be exactly a bool;
        /// the TypeChecker call in front carries the kind check before that cast.
        /// </summary>
        private bool SpecializeBool(
            GenericValue genericValue)
        {
            TypeChecker.Check(
                genericValue,
                TypeKind.Bool);

            return (bool)genericValue.Value;
        }

        private double SpecializeDouble(
            GenericValue genericValue)
        {
            TypeChecker.Check(
                genericValue,
                TypeKind.Double);

            return (double)genericValue.Value;
        }

        /// <summary>
        /// Obtains the target of the call from the request's object reference; every handler calls
        /// this first, before converting any argument.
        /// </summary>
        private ICenterBeam
            SpecializeExecutingEvberaAutoStarCenterBeamICenterBeam(
                ObjectReference genericReference)
        {
            // A direct cast throws InvalidCastException if the accessor is not an ICenterBeam, and
            // that exception is not a CustomException, so it leaves the handler uncaught.
            return (ICenterBeam)genericReference.ObjectAccessor;
        }

        /// <summary>
        /// Like SpecializeBool, this unboxes directly after the kind check, so a boxed long or
        /// short in the value would not be widened to int.
        /// </summary>
        private int SpecializeInt32(
            GenericValue genericValue)
        {
            TypeChecker.Check(
                genericValue,
                TypeKind.Int32);

            return (int)genericValue.Value;
        }

        /// <summary>
        /// A null value is not rejected here beyond what TypeChecker.Check does, since casting null
        /// to string succeeds.
        /// </summary>
        private string SpecializeString(
            GenericValue genericValue)
        {
            TypeChecker.Check(
                genericValue,
                TypeKind.String);

            return (string)genericValue.Value;
        }

        /// <summary>
        /// Formats an enumeration value as text after checking its type name and Int32 underlying
        /// kind, so a value tagged with another enumeration's name is not formatted under this one.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(
                GenericValue genericValue)
        {
            TypeChecker.Check(
                genericValue,
                TypeKind.Enumeration,
                expectedTypeName:
                "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                expectedUnderlyingTypeKind:
                TypeKind.Int32);

            // Enum ToString gives the member name for a defined value and the plain number for an
            // undefined one, so an out-of-range value such as 7 prints as "7".
            return ((DiagnosticDataImageFileFormat)genericValue.Value).
                ToString();
        }

        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(
                GenericValue genericValue)
        {
            TypeChecker.Check(
                genericValue,
                TypeKind.Enumeration,
                expectedTypeName:
                "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                expectedUnderlyingTypeKind:
                TypeKind.Int32);

            return ((DiagnosticDataSaveStrategy)genericValue.Value).
                ToString();
        }

        /// <summary>
        /// Serves the same role for ResultQuality as the two formatters above; all three follow the
        /// check, cast and ToString order.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(
                GenericValue genericValue)
        {
            TypeChecker.Check(
                genericValue,
                TypeKind.Enumeration,
                expectedTypeName:
                "Evbera.AutoStar.Common.Types.ResultQuality",
                expectedUnderlyingTypeKind:
                TypeKind.Int32);

            return ((ResultQuality)genericValue.Value).
                ToString();
        }
    }
}
