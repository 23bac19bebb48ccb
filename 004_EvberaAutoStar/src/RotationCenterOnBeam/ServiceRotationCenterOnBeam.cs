/*
 * Serves remote calls for a rotation-center-on-beam object: each public handler receives a
 * CallRequest, casts its executing object to IRotationCenterOnBeam, converts any argument from its
 * generic form, calls the object and converts the return value back into a GenericValue inside a
 * CallResponse. Generalize methods turn typed values into generic structures, enumerations and
 * primitives, and Specialize methods do the reverse with type checks, so structure names and
 * member ids on the two sides must agree. A CustomException raised inside a handler becomes error
 * data instead of propagating. Bind registers every handler under the interface name with its
 * parameter count, plus the task service and enumeration-to-string converters.
 */
using Sky.Exceptions;
using Sky.Rpc;

namespace Evbera.AutoStar.RotationCenterOnBeam
{
    /// <summary>
    /// Keeps no fields: each handler reads the target object and arguments from its request, so one
    /// instance can serve calls for any target.
    /// </summary>
    internal class ServiceRotationCenterOnBeam: ISpecificService
    {
        // <METHODS>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            // The whole body is inside the try, so a CustomException from decoding the argument,
            // from the implementation or from encoding the reply becomes error data; other
            // exception types leave the handler.
            try
            {
                // The target comes from the accessor of the request's executing object, not from
                // any state of this service.
                IRotationCenterOnBeam rotationCenterOnBeam = this.SpecializeExecutingEvberaAutoStarRotationCenterOnBeamIRotationCenterOnBeam(callRequest.ExecutingObject);
                // Parameters[0] is the one argument promised by the SetSettings signature with
                // count 1 in Bind; it must be a Settings structure.
                Settings settings = this.SpecializeEvberaAutoStarRotationCenterOnBeamSettings(callRequest.Parameters[0].Value);
                // The implementation is called only after both the target and the argument have
                // been decoded, so an argument that fails decoding never reaches it.
                rotationCenterOnBeam.SetSettings(settings);
                // A setter reports success with GenericValue.Void and no error data.
                GenericValue returnValue = GenericValue.Void;
                return new CallResponse { ReturnValue = returnValue };
            }
            catch ( CustomException exception )
            {
                // Error data carries only the type string and message, which a client can match to
                // rethrow CustomException with the same message.
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Same pattern as every handler: resolve the target, call it, generalize the reply, and
        /// wrap it in a CallResponse.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                IRotationCenterOnBeam rotationCenterOnBeam = this.SpecializeExecutingEvberaAutoStarRotationCenterOnBeamIRotationCenterOnBeam(callRequest.ExecutingObject);
                Settings settings = rotationCenterOnBeam.GetSettings();
                // Current and default settings go through the same generalizer, so both replies
                // have the identical Settings structure with ids 1 to 6.
                GenericValue returnValue = this.GeneralizeEvberaAutoStarRotationCenterOnBeamSettings(settings);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch ( CustomException exception )
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                IRotationCenterOnBeam rotationCenterOnBeam = this.SpecializeExecutingEvberaAutoStarRotationCenterOnBeamIRotationCenterOnBeam(callRequest.ExecutingObject);
                // The defaults come from the implementation, not from this service; the reply has
                // the same shape as the GetSettings reply.
                Settings settings = rotationCenterOnBeam.GetDefaultSettings();
                GenericValue returnValue = this.GeneralizeEvberaAutoStarRotationCenterOnBeamSettings(settings);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch ( CustomException exception )
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                IRotationCenterOnBeam rotationCenterOnBeam = this.SpecializeExecutingEvberaAutoStarRotationCenterOnBeamIRotationCenterOnBeam(callRequest.ExecutingObject);
                Result result = rotationCenterOnBeam.GetResult();
                // The result is encoded with quality as an enumeration, the angle as a double and
                // the message as a string.
                GenericValue returnValue = this.GeneralizeEvberaAutoStarRotationCenterOnBeamResult(result);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch ( CustomException exception )
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Reads the diagnostic settings of the target and takes no argument, matching its zero
        /// count in Bind.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                IRotationCenterOnBeam rotationCenterOnBeam = this.SpecializeExecutingEvberaAutoStarRotationCenterOnBeamIRotationCenterOnBeam(callRequest.ExecutingObject);
                Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings = rotationCenterOnBeam.GetDiagnosticDataSettings();
                // The diagnostic settings type is in Common.Types, so its wire name is the shared
                // one rather than a RotationCenterOnBeam name.
                GenericValue returnValue = this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch ( CustomException exception )
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                IRotationCenterOnBeam rotationCenterOnBeam = this.SpecializeExecutingEvberaAutoStarRotationCenterOnBeamIRotationCenterOnBeam(callRequest.ExecutingObject);
                // The argument must be a DiagnosticDataSettings structure with enumerations at ids
                // 1 and 2 and a string at id 3.
                Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
                rotationCenterOnBeam.SetDiagnosticDataSettings(diagnosticDataSettings);
                GenericValue returnValue = GenericValue.Void;
                return new CallResponse { ReturnValue = returnValue };
            }
            catch ( CustomException exception )
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                IRotationCenterOnBeam rotationCenterOnBeam = this.SpecializeExecutingEvberaAutoStarRotationCenterOnBeamIRotationCenterOnBeam(callRequest.ExecutingObject);
                Evbera.AutoStar.Common.Task.ITask task = rotationCenterOnBeam.Task();
                // The task goes back as a scoped object reference, not as a structure copy, so the
                // caller receives a reference to the task object.
                GenericValue returnValue = this.GeneralizeTransientEvberaAutoStarCommonTaskITask(task);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch ( CustomException exception )
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                IRotationCenterOnBeam rotationCenterOnBeam = this.SpecializeExecutingEvberaAutoStarRotationCenterOnBeamIRotationCenterOnBeam(callRequest.ExecutingObject);
                Evbera.AutoStar.Common.Types.Version version = rotationCenterOnBeam.GetSoftwareVersion();
                // Version is encoded with ids 1 to 4 for Major, Minor, Patch and Build, the ids a
                // client reads back.
                GenericValue returnValue = this.GeneralizeEvberaAutoStarCommonTypesVersion(version);
                return new CallResponse { ReturnValue = returnValue };
            }
            catch ( CustomException exception )
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }
        // </METHODS>

        // <GENERALIZE_METHODS>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat ( Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue )
        {
            // Enumerations travel as their Int32 value tagged with the enumeration name; a member
            // whose value is 2 becomes a GenericValue holding the int 2.
            Type type = new Type(TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat")
            {
                EnumerationUnderlyingTypeKind = TypeKind.Int32,
            };

            // The cast to int yields the underlying number, which the reading side casts back to
            // the enum.
            GenericValue genericValue = new GenericValue(type, (int)specificValue);
            return genericValue;
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy ( Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue )
        {
            // Uses the same encoding as the image file format: the enumeration name plus the Int32
            // value.
            Type type = new Type(TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy")
            {
                EnumerationUnderlyingTypeKind = TypeKind.Int32,
            };

            GenericValue genericValue = new GenericValue(type, (int)specificValue);
            return genericValue;
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings ( Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure )
        {
            // The not-null check guards the member reads below, which would otherwise dereference
            // a null structure.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            // Member ids start at 1 even though the local variables count from 0; the reading side
            // fetches members by id, not by variable.
            GenericStructureMember genericStructureMember0 = new GenericStructureMember(1, "ImageFileFormat", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericStructureMatter.AddMember(genericStructureMember0);

            GenericStructureMember genericStructureMember1 = new GenericStructureMember(2, "SaveStrategy", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericStructureMatter.AddMember(genericStructureMember1);

            // RootDirectory goes through GeneralizeString, so a null directory hits its not-null
            // check.
            GenericStructureMember genericStructureMember2 = new GenericStructureMember(3, "RootDirectory", this.GeneralizeString(specificStructure.RootDirectory));
            genericStructureMatter.AddMember(genericStructureMember2);

            // The structure type name must match the string that
            // SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings checks.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructureMatter);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality ( Evbera.AutoStar.Common.Types.ResultQuality specificValue )
        {
            // Unlike the structure generalizers, the enumeration generalizers have no null check,
            // since an enum value cannot be null.
            Type type = new Type(TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality")
            {
                EnumerationUnderlyingTypeKind = TypeKind.Int32,
            };

            GenericValue genericValue = new GenericValue(type, (int)specificValue);
            return genericValue;
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion ( Evbera.AutoStar.Common.Types.Version specificStructure )
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            // Ids 1 to 4 here must stay in step with every place that reads a Version, such as a
            // client proxy's Version specializer.
            GenericStructureMember genericStructureMember0 = new GenericStructureMember(1, "Major", this.GeneralizeInt32(specificStructure.Major));
            genericStructureMatter.AddMember(genericStructureMember0);

            GenericStructureMember genericStructureMember1 = new GenericStructureMember(2, "Minor", this.GeneralizeInt32(specificStructure.Minor));
            genericStructureMatter.AddMember(genericStructureMember1);

            GenericStructureMember genericStructureMember2 = new GenericStructureMember(3, "Patch", this.GeneralizeInt32(specificStructure.Patch));
            genericStructureMatter.AddMember(genericStructureMember2);

            GenericStructureMember genericStructureMember3 = new GenericStructureMember(4, "Build", this.GeneralizeInt32(specificStructure.Build));
            genericStructureMatter.AddMember(genericStructureMember3);

            // The structure name must equal the string the reading side checks,
            // "Evbera.AutoStar.Common.Types.Version".
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericStructureMatter);
        }

        private GenericValue GeneralizeEvberaAutoStarRotationCenterOnBeamResult ( Result specificStructure )
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            // Quality is a Common.Types enumeration, encoded through its own generalizer with
            // Int32 as the underlying kind.
            GenericStructureMember genericStructureMember0 = new GenericStructureMember(1, "Quality", this.GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            genericStructureMatter.AddMember(genericStructureMember0);

            GenericStructureMember genericStructureMember1 = new GenericStructureMember(2, "BeamToObjectivePoleAxisAngle", this.GeneralizeDouble(specificStructure.BeamToObjectivePoleAxisAngle));
            genericStructureMatter.AddMember(genericStructureMember1);

            // A null Message hits the not-null check in GeneralizeString, so a Result must carry a
            // string, even if that string is empty.
            GenericStructureMember genericStructureMember2 = new GenericStructureMember(3, "Message", this.GeneralizeString(specificStructure.Message));
            genericStructureMatter.AddMember(genericStructureMember2);

            // The Result name is in the RotationCenterOnBeam namespace, unlike the shared
            // Common.Types structures.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.RotationCenterOnBeam.Result"), genericStructureMatter);
        }

        private GenericValue GeneralizeEvberaAutoStarRotationCenterOnBeamSettings ( Settings specificStructure )
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            // Ids 1 to 6 must match the ids read in
            // SpecializeEvberaAutoStarRotationCenterOnBeamSettings, in both order and type.
            GenericStructureMember genericStructureMember0 = new GenericStructureMember(1, "MaximumNumberOfIterations", this.GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericStructureMatter.AddMember(genericStructureMember0);

            GenericStructureMember genericStructureMember1 = new GenericStructureMember(2, "MaximumAllowedBeamToObjectivePoleAxisAngle", this.GeneralizeDouble(specificStructure.MaximumAllowedBeamToObjectivePoleAxisAngle));
            genericStructureMatter.AddMember(genericStructureMember1);

            GenericStructureMember genericStructureMember2 = new GenericStructureMember(3, "BeamDiameterChangeAllowed", this.GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            genericStructureMatter.AddMember(genericStructureMember2);

            GenericStructureMember genericStructureMember3 = new GenericStructureMember(4, "MagnificationChangeAllowed", this.GeneralizeBool(specificStructure.MagnificationChangeAllowed));
            genericStructureMatter.AddMember(genericStructureMember3);

            GenericStructureMember genericStructureMember4 = new GenericStructureMember(5, "StageMovementAllowed", this.GeneralizeBool(specificStructure.StageMovementAllowed));
            genericStructureMatter.AddMember(genericStructureMember4);

            GenericStructureMember genericStructureMember5 = new GenericStructureMember(6, "CheckOnly", this.GeneralizeBool(specificStructure.CheckOnly));
            genericStructureMatter.AddMember(genericStructureMember5);

            // The name must be the one SpecializeEvberaAutoStarRotationCenterOnBeamSettings
            // checks, so settings sent back can be read by that same path.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.RotationCenterOnBeam.Settings"), genericStructureMatter);
        }

        private GenericValue GeneralizeBool ( bool specificValue )
        {
            // Primitive values carry only a type kind and no type name; the reading side checks
            // just the kind.
            return new GenericValue(new Type(TypeKind.Boolean), specificValue);
        }

        private GenericValue GeneralizeDouble ( double specificValue )
        {
            return new GenericValue(new Type(TypeKind.Double), specificValue);
        }

        private GenericValue GeneralizeInt32 ( int specificValue )
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }

        /// <summary>
        /// Only the message is copied; the stack trace and inner exceptions of the original
        /// exception are not sent.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException ( CustomException specificException )
        {
            ErrorData errorData = new ErrorData
            {
                ExceptionType = "Sky.Exceptions.CustomException",
                Message = specificException.Message,
            };

            return errorData;
        }

        private GenericValue GeneralizeString ( string specificValue )
        {
            // Strings are the only primitive passed to the not-null check, since bool, double and
            // int values cannot be null.
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask ( Evbera.AutoStar.Common.Task.ITask specificReference )
        {
            // A null task is checked here, before the reference is built.
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.Object, "Evbera.AutoStar.Common.Task.ITask");
            object localObjectId;
            {
                // When the task is itself a client proxy, its existing local object id is reused
                // so the new reference names the same object; otherwise the task instance itself
                // is the id.
                IClientObject clientObject = specificReference as IClientObject;
                localObjectId = clientObject != null ? clientObject.LocalReference.LocalObjectId : specificReference;
            }

            // Scoped lifetime is what a client-side specializer checks for a returned task
            // reference; the task itself is passed as the accessor.
            ObjectReference reference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localObjectId, specificReference, ObjectLifetime.Scoped);
            return new GenericValue(new Type(TypeKind.Object), reference);
        }
        // </GENERALIZE_METHODS>

        // <SPECIALIZE_METHODS>
        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat ( GenericValue genericValue )
        {
            // The cast from object works when Value holds a boxed int, because C# can unbox it
            // straight to an enum with int underlying type; no Enum.IsDefined check follows, so an
            // unnamed value such as 7 is returned as is.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy ( GenericValue genericValue )
        {
            // Uses the same unboxing as the image file format specializer; the enumeration name
            // checked here must match the one its generalizer writes.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings ( GenericValue genericStructure )
        {
            // The value must be a structure of this exact name before its matter is cast to
            // GenericStructureMatter.
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;

            // Members are fetched by ids 1 to 3, the ids the DiagnosticDataSettings generalizer
            // writes.
            Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure = new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
            {
                ImageFileFormat = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1)),
                SaveStrategy = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2)),
                RootDirectory = this.SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3)),
            };

            return specificStructure;
        }

        private Settings SpecializeEvberaAutoStarRotationCenterOnBeamSettings ( GenericValue genericStructure )
        {
            // The name must match what GeneralizeEvberaAutoStarRotationCenterOnBeamSettings
            // writes, so settings read back by GetSettings can be passed to SetSettings unchanged.
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.RotationCenterOnBeam.Settings");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;

            // Each member passes through a kind-checked primitive specializer, so an Int32 sent
            // where a Boolean flag is expected fails at that member's check.
            Settings specificStructure = new Settings
            {
                MaximumNumberOfIterations = this.SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 1)),
                MaximumAllowedBeamToObjectivePoleAxisAngle = this.SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 2)),
                BeamDiameterChangeAllowed = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 3)),
                MagnificationChangeAllowed = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 4)),
                StageMovementAllowed = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 5)),
                CheckOnly = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 6)),
            };

            return specificStructure;
        }

        private bool SpecializeBool ( GenericValue genericValue )
        {
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            return (bool)genericValue.Value;
        }

        private double SpecializeDouble ( GenericValue genericValue )
        {
            // The kind check comes before the unboxing cast, which needs the exact boxed type: a
            // boxed int cannot be unboxed as double.
            TypeChecker.Check(genericValue, TypeKind.Double);
            return (double)genericValue.Value;
        }

        private IRotationCenterOnBeam SpecializeExecutingEvberaAutoStarRotationCenterOnBeamIRotationCenterOnBeam ( ObjectReference genericReference )
        {
            // The accessor is cast without a type check; a target that is not
            // IRotationCenterOnBeam throws InvalidCastException, which the CustomException
            // handlers do not catch.
            return (IRotationCenterOnBeam)genericReference.ObjectAccessor;
        }

        private int SpecializeInt32 ( GenericValue genericValue )
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (int)genericValue.Value;
        }

        private string SpecializeString ( GenericValue genericValue )
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (string)genericValue.Value;
        }
        // </SPECIALIZE_METHODS>

        // <ENUMERATION_TO_STRING_METHODS>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            // Enum.ToString yields the member name, or the number as text when no member has that
            // value, for example "7" for an undefined 7.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue = (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
            return specificValue.ToString();
        }

        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue = (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
            return specificValue.ToString();
        }

        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            // Covers the Result quality enumeration, which this service sends but has no
            // specializer to read.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            Evbera.AutoStar.Common.Types.ResultQuality specificValue = (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
            return specificValue.ToString();
        }
        // </ENUMERATION_TO_STRING_METHODS>

        // <BIND_METHOD>
        public void Bind ( IService genericService )
        {
            // The task service is registered together with the handlers so that task references
            // returned by Task can be served.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            // Each MethodSignature holds the method name and parameter count; only SetSettings and
            // SetDiagnosticDataSettings take one, which their handlers read from Parameters[0].
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam", new MethodSignature("SetSettings", 1), this.SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam", new MethodSignature("GetSettings", 0), this.GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam", new MethodSignature("GetDefaultSettings", 0), this.GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam", new MethodSignature("GetResult", 0), this.GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam", new MethodSignature("GetDiagnosticDataSettings", 0), this.GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam", new MethodSignature("SetDiagnosticDataSettings", 1), this.SetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam", new MethodSignature("Task", 0), this.Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam", new MethodSignature("GetSoftwareVersion", 0), this.GetSoftwareVersion);

            // The converters are registered per enumeration name, so generic values of these three
            // enumerations can be turned into member names.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", this.EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", this.EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", this.EvberaAutoStarCommonTypesResultQualityToString);
        }
        // </BIND_METHOD>
    }
}
