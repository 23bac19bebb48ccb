/*
 * Exposes an IStigmateBeam implementation through the Sky.Rpc generic service, so that remote
 * callers can reach it by interface name and method signature. Bind registers one handler per
 * interface method, a nested task service, and enumeration-to-string converters. Each handler
 * takes its target from the request's executing object, converts incoming GenericValue parameters
 * into typed values ("Specialize"), calls the implementation, and converts any result back into a
 * GenericValue ("Generalize"). Structures are sent as members keyed by numeric ids, so each
 * Generalize method must use the same ids that the matching Specialize method reads. A
 * CustomException raised during a call is returned as ErrorData on the response, and every other
 * exception leaves the handler.
 */
namespace Evbera.AutoStar.StigmateBeam
{
    using Evbera.AutoStar.Common.Types;
    using Evbera.AutoStar.Common.Task;
    using Sky.Exceptions;
    using Sky.Rpc;
    /// <summary>
    /// Holds no fields, so every call works only on the object carried in its own request, and
    /// handlers can be registered once and shared.
    /// </summary>
    internal class ServiceStigmateBeam : ISpecificService
    {
        /// <summary>
        /// Each registration pairs the interface name string with a method name and parameter
        /// count. These strings must match what callers send, so renaming a member of IStigmateBeam
        /// or changing its arity also means changing the matching line here.
        /// </summary>
        public void Bind(IService genericService)
        {
            // The ITask service is registered alongside, because the Task handler returns an ITask
            // object reference, and calls made on that reference need ITask handlers in the same
            // generic service.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            // Arity 1 matches the single Parameters[0] that SetSettings reads, and the zero-arity
            // methods below read no parameters.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.StigmateBeam.IStigmateBeam", new MethodSignature("SetSettings", 1), SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.StigmateBeam.IStigmateBeam", new MethodSignature("GetSettings", 0), GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.StigmateBeam.IStigmateBeam", new MethodSignature("GetDefaultSettings", 0), GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.StigmateBeam.IStigmateBeam", new MethodSignature("GetResult", 0), GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.StigmateBeam.IStigmateBeam", new MethodSignature("GetDiagnosticDataSettings", 0), GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.StigmateBeam.IStigmateBeam", new MethodSignature("SetDiagnosticDataSettings", 1), SetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.StigmateBeam.IStigmateBeam", new MethodSignature("Task", 0), Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.StigmateBeam.IStigmateBeam", new MethodSignature("GetSoftwareVersion", 0), GetSoftwareVersion);
            // Converters are registered for the three enumerations carried inside the structures
            // of this service, so their numeric wire values can be shown by name.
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
        /// Resolves the target first and then converts the parameter. Both steps finish before the
        /// implementation is called, so a failure while converting the settings leaves the
        /// implementation unchanged.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                IStigmateBeam executingEvberaAutoStarStigmateBeamIStigmateBeam = this.SpecializeExecutingEvberaAutoStarStigmateBeamIStigmateBeam(callRequest.ExecutingObject);
                // Relies on the registered arity of 1 for Parameters[0] to exist. Members are read
                // by id, so a structure built with ids different from
                // GeneralizeEvberaAutoStarStigmateBeamSettings will not map onto the right fields.
                Settings settings = this.SpecializeEvberaAutoStarStigmateBeamSettings(callRequest.Parameters[0].Value);
                executingEvberaAutoStarStigmateBeamIStigmateBeam.SetSettings(settings);
                // A setter reports success with GenericValue.Void rather than an empty response,
                // so the caller can tell it apart from an error.
                return new CallResponse { ReturnValue = GenericValue.Void };
            }
            /* PRQA S 2004 1 */ /* weak exception tolerance - exception is mapped back to original exception in client application */
            catch (CustomException exception)
            {
                // Only the message and a fixed type name are sent back. The original exception
                // object and its stack trace stay on this side.
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The result goes through GeneralizeEvberaAutoStarStigmateBeamSettings, which runs a null
        /// check before any member is built.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                Settings result = this.SpecializeExecutingEvberaAutoStarStigmateBeamIStigmateBeam(callRequest.ExecutingObject).GetSettings();
                GenericValue result1 = this.GeneralizeEvberaAutoStarStigmateBeamSettings(result);
                return new CallResponse { ReturnValue = result1 };
            }
            /* PRQA S 2004 1 */ /* weak exception tolerance - exception is mapped back to original exception in client application */
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Built the same way as GetSettings, including its member ids, so a caller can pass the
        /// returned defaults straight back into SetSettings.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                Settings result = this.SpecializeExecutingEvberaAutoStarStigmateBeamIStigmateBeam(callRequest.ExecutingObject).GetDefaultSettings();
                GenericValue result1 = this.GeneralizeEvberaAutoStarStigmateBeamSettings(result);
                return new CallResponse { ReturnValue = result1 };
            }
            /* PRQA S 2004 1 */ /* weak exception tolerance - exception is mapped back to original exception in client application */
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The returned Result becomes a three-member structure. Its Message string also goes
        /// through the null check in GeneralizeString.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                Result result = this.SpecializeExecutingEvberaAutoStarStigmateBeamIStigmateBeam(callRequest.ExecutingObject).GetResult();
                GenericValue result1 = this.GeneralizeEvberaAutoStarStigmateBeamResult(result);
                return new CallResponse { ReturnValue = result1 };
            }
            /* PRQA S 2004 1 */ /* weak exception tolerance - exception is mapped back to original exception in client application */
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Mirrors GetSettings, but uses the DiagnosticDataSettings converters, whose ids 1 to 3
        /// are read back by SetDiagnosticDataSettings.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.Common.Types.DiagnosticDataSettings result = this.SpecializeExecutingEvberaAutoStarStigmateBeamIStigmateBeam(callRequest.ExecutingObject).GetDiagnosticDataSettings();
                GenericValue result1 = this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(result);
                return new CallResponse { ReturnValue = result1 };
            }
            /* PRQA S 2004 1 */ /* weak exception tolerance - exception is mapped back to original exception in client application */
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Same order as SetSettings: the target first, then the single parameter, then the call.
        /// The structure is checked against the name
        /// "Evbera.AutoStar.Common.Types.DiagnosticDataSettings" before its members are read.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                IStigmateBeam executingEvberaAutoStarStigmateBeamIStigmateBeam = this.SpecializeExecutingEvberaAutoStarStigmateBeamIStigmateBeam(callRequest.ExecutingObject);
                Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);
                executingEvberaAutoStarStigmateBeamIStigmateBeam.SetDiagnosticDataSettings(diagnosticDataSettings);
                return new CallResponse { ReturnValue = GenericValue.Void };
            }
            /* PRQA S 2004 1 */ /* weak exception tolerance - exception is mapped back to original exception in client application */
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// Returns an object reference rather than a structure, which lets the caller make further
        /// calls on the returned task through the ITask service registered in Bind.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.Common.Task.ITask result = this.SpecializeExecutingEvberaAutoStarStigmateBeamIStigmateBeam(callRequest.ExecutingObject).Task();
                // The reference is created with transient lifetime. See
                // GeneralizeTransientEvberaAutoStarCommonTaskITask for how its object id is
                // chosen.
                GenericValue result1 = this.GeneralizeTransientEvberaAutoStarCommonTaskITask(result);
                return new CallResponse { ReturnValue = result1 };
            }
            /* PRQA S 2004 1 */ /* weak exception tolerance - exception is mapped back to original exception in client application */
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The version goes out as four Int32 members. No Specialize counterpart exists here,
        /// because a version is only ever returned.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                Evbera.AutoStar.Common.Types.Version result = this.SpecializeExecutingEvberaAutoStarStigmateBeamIStigmateBeam(callRequest.ExecutingObject).GetSoftwareVersion();
                GenericValue result1 = this.GeneralizeEvberaAutoStarCommonTypesVersion(result);
                return new CallResponse { ReturnValue = result1 };
            }
            /* PRQA S 2004 1 */ /* weak exception tolerance - exception is mapped back to original exception in client application */
            catch (CustomException exception)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(exception) };
            }
        }

        /// <summary>
        /// The enum is cast to int and tagged with an Int32 underlying kind, which is exactly what
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat checks for on the way
        /// back.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        /// <summary>
        /// Same scheme as the image file format: the type name plus an Int32 underlying kind, with
        /// the number cast straight from the enum.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        /// <summary>
        /// Member ids 1 to 3 must stay the same as those read in
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings. The ids, not the names, are
        /// used to read members back.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            // The null check comes before any member is built, so a null structure never produces
            // a partial GenericStructureMatter.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter matter = new GenericStructureMatter();
            GenericStructureMember imageFileFormatMember = new GenericStructureMember(1, "ImageFileFormat", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            matter.AddMember(imageFileFormatMember);
            GenericStructureMember saveStrategyMember = new GenericStructureMember(2, "SaveStrategy", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            matter.AddMember(saveStrategyMember);
            // RootDirectory goes through GeneralizeString, which applies its own null check to the
            // string.
            GenericStructureMember rootDirectoryMember = new GenericStructureMember(3, "RootDirectory", this.GeneralizeString(specificStructure.RootDirectory));
            matter.AddMember(rootDirectoryMember);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), matter);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter matter = new GenericStructureMatter();
            GenericStructureMember majorMember = new GenericStructureMember(1, "Major", this.GeneralizeInt32(specificStructure.Major));
            matter.AddMember(majorMember);
            GenericStructureMember minorMember = new GenericStructureMember(2, "Minor", this.GeneralizeInt32(specificStructure.Minor));
            matter.AddMember(minorMember);
            GenericStructureMember patchMember = new GenericStructureMember(3, "Patch", this.GeneralizeInt32(specificStructure.Patch));
            matter.AddMember(patchMember);
            GenericStructureMember buildMember = new GenericStructureMember(4, "Build", this.GeneralizeInt32(specificStructure.Build));
            matter.AddMember(buildMember);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), matter);
        }

        /// <summary>
        /// Quality is sent as an enumeration, CondenserAstigmatism as a Float64 and Message as a
        /// String, under ids 1, 2 and 3.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarStigmateBeamResult(Result specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter matter = new GenericStructureMatter();
            GenericStructureMember qualityMember = new GenericStructureMember(1, "Quality", this.GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            matter.AddMember(qualityMember);
            GenericStructureMember condenserAstigmatismMember = new GenericStructureMember(2, "CondenserAstigmatism", this.GeneralizeDouble(specificStructure.CondenserAstigmatism));
            matter.AddMember(condenserAstigmatismMember);
            GenericStructureMember messageMember = new GenericStructureMember(3, "Message", this.GeneralizeString(specificStructure.Message));
            matter.AddMember(messageMember);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.StigmateBeam.Result"), matter);
        }

        /// <summary>
        /// Ids 1 to 5 must match SpecializeEvberaAutoStarStigmateBeamSettings exactly. Adding a
        /// field means using a new id, not reusing an old one.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarStigmateBeamSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
            GenericStructureMatter matter = new GenericStructureMatter();
            // For example, MaximumNumberOfIterations = 10 becomes the member (1,
            // "MaximumNumberOfIterations", Int32 10). The bool flags then follow under ids 3, 4
            // and 5.
            GenericStructureMember maximumNumberOfIterationsMember = new GenericStructureMember(1, "MaximumNumberOfIterations", this.GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            matter.AddMember(maximumNumberOfIterationsMember);
            GenericStructureMember maximumAllowedCondenserAstigmatismMember = new GenericStructureMember(2, "MaximumAllowedCondenserAstigmatism", this.GeneralizeDouble(specificStructure.MaximumAllowedCondenserAstigmatism));
            matter.AddMember(maximumAllowedCondenserAstigmatismMember);
            GenericStructureMember beamDiameterChangeAllowedMember = new GenericStructureMember(3, "BeamDiameterChangeAllowed", this.GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            matter.AddMember(beamDiameterChangeAllowedMember);
            GenericStructureMember stageMovementAllowedMember = new GenericStructureMember(4, "StageMovementAllowed", this.GeneralizeBool(specificStructure.StageMovementAllowed));
            matter.AddMember(stageMovementAllowedMember);
            GenericStructureMember checkOnlyMember = new GenericStructureMember(5, "CheckOnly", this.GeneralizeBool(specificStructure.CheckOnly));
            matter.AddMember(checkOnlyMember);
            // The type name given here must equal the name that
            // SpecializeEvberaAutoStarStigmateBeamSettings checks for, or settings that are read
            // back and then sent to SetSettings would fail the type check.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.StigmateBeam.Settings"), matter);
        }

        /// <summary>
        /// Value types cannot be null, so the primitive converters skip the null check that the
        /// structure and string converters perform.
        /// </summary>
        private GenericValue GeneralizeBool(bool specificValue)
        {
            return new GenericValue(new Type(TypeKind.Boolean), specificValue);
        }

        private GenericValue GeneralizeDouble(double specificValue)
        {
            // C# double is sent as TypeKind.Float64. SpecializeDouble checks for that same kind.
            return new GenericValue(new Type(TypeKind.Float64), specificValue);
        }

        private GenericValue GeneralizeInt32(int specificValue)
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }

        /// <summary>
        /// Only the message is copied. The type name is fixed, so any subclass of CustomException
        /// is reported under the base type's name.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
        {
            return new ErrorData { ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message };
        }

        private GenericValue GeneralizeString(string specificValue)
        {
            // Strings are the only reference-typed primitive here, which is why this converter,
            // unlike Bool, Double and Int32, checks for null.
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// If the task is itself an IClientObject, its existing local object id is reused as the
        /// reference id. Otherwise the task object serves as its own id. In both cases the
        /// reference also holds the task object itself, with transient lifetime.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.ObjectReference, "Evbera.AutoStar.Common.Task.ITask");
            IClientObject asClient = specificReference as IClientObject;
            // The cast to object lets both branches share one type. A proxy task yields its
            // LocalObjectId, and a plain task yields itself.
            object objectId = (asClient != null ? (object)asClient.LocalReference.LocalObjectId : specificReference);
            ObjectReference reference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", objectId, specificReference, ObjectLifetime.Transient);
            return new GenericValue(new Type(TypeKind.ObjectReference), reference);
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            // The check covers the enumeration name and the Int32 underlying kind. There is no
            // check that the number is a defined member, so the cast accepts any int.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            // Unboxing an int into an enum with an int underlying type is allowed in C#, which is
            // why the value is cast directly without first converting to int.
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            // The structure name is checked before Matter is cast, so the cast to
            // GenericStructureMatter only happens after the value has been confirmed as a
            // Structure.
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            GenericStructureMatter matter = (GenericStructureMatter)genericStructure.Matter;
            // Members are fetched by id through GetRequiredMemberValue, and the member names are
            // never compared. Each value is then type-checked by its own Specialize method.
            return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
                {
                   ImageFileFormat = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", matter, 1)),
                   SaveStrategy = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", matter, 2)),
                   RootDirectory = this.SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", matter, 3))
                };
        }

        private Settings SpecializeEvberaAutoStarStigmateBeamSettings(GenericValue genericStructure)
        {
            // The type name must be exactly "Evbera.AutoStar.StigmateBeam.Settings", the same name
            // that GeneralizeEvberaAutoStarStigmateBeamSettings writes.
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.StigmateBeam.Settings");
            GenericStructureMatter matter = (GenericStructureMatter)genericStructure.Matter;
            return new Settings
                {
                   MaximumNumberOfIterations = this.SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Settings", matter, 1)),
                   MaximumAllowedCondenserAstigmatism = this.SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Settings", matter, 2)),
                   BeamDiameterChangeAllowed = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Settings", matter, 3)),
                   StageMovementAllowed = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Settings", matter, 4)),
                   CheckOnly = this.SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Settings", matter, 5))
                };
        }

        private bool SpecializeBool(GenericValue genericValue)
        {
            // The check runs before the unbox. Unboxing needs the exact boxed type, so a wrong
            // kind would otherwise surface as an InvalidCastException, which the handlers do not
            // catch.
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            return (bool)genericValue.Value;
        }

        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Float64);
            return (double)genericValue.Value;
        }

        /// <summary>
        /// No type check is made on the executing object. If its accessor does not implement
        /// IStigmateBeam, the cast throws InvalidCastException, which is not a CustomException and
        /// leaves the handler.
        /// </summary>
        private IStigmateBeam SpecializeExecutingEvberaAutoStarStigmateBeamIStigmateBeam(ObjectReference genericReference)
        {
            return (IStigmateBeam)genericReference.ObjectAccessor;
        }

        private int SpecializeInt32(GenericValue genericValue)
        {
            // A value tagged Int32 is unboxed as int. A Float64 value would fail this check even
            // when it holds a whole number.
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (int)genericValue.Value;
        }

        private string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (string)genericValue.Value;
        }

        /// <summary>
        /// Enum ToString gives the member name for a defined value and the plain number otherwise.
        /// For example, an undefined value 7 is shown as "7".
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }

        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }

        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            // Uses the same type and underlying-kind check as the other two converters before
            // casting to ResultQuality and calling ToString.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
    }
}
