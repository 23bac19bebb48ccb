/*
 * Exposes an object implementing IRotationCenterOnImage through a generic RPC layer. Bind
 * registers one handler per interface method, keyed by method name and parameter count, plus
 * string converters for three enumerations. Each handler casts the call's executing reference to
 * the interface and converts any parameter from GenericValue to its concrete type ("Specialize").
 * It then calls the object and converts the return value back into a GenericValue tree of typed
 * structures, enumerations and primitives ("Generalize"). A CustomException raised anywhere inside
 * a handler comes back as ErrorData instead of propagating, and no state is kept between calls.
 */
namespace Evbera.AutoStar.RotationCenterOnImage
{
    using Sky.Rpc;
    using Sky.Exceptions;
    using Evbera.AutoStar.Common.Types;

    /// <summary>
    /// Holds no fields, so one instance can serve any number of executing objects; the object each
    /// call works on arrives in the CallRequest.
    /// </summary>
    internal class ServiceRotationCenterOnImage
        : ISpecificService
    {
        /// <summary>
        /// Every registration uses the same interface name, so the handlers form one dispatch table
        /// for IRotationCenterOnImage; the integer in each MethodSignature is the parameter count
        /// the dispatcher pairs with the name.
        /// </summary>
        public void Bind(IService genericService)
        {
            // Registers the ITask service so the dispatcher can handle calls on the task reference
            // that the Task handler returns.
            genericService.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());

            // SetSettings is registered with one parameter, which is why its handler reads
            // Parameters[0] without checking the list length.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage", new MethodSignature("SetSettings", 1), this.SetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage", new MethodSignature("GetSettings", 0), this.GetSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage", new MethodSignature("GetDefaultSettings", 0), this.GetDefaultSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage", new MethodSignature("GetResult", 0), this.GetResult);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage", new MethodSignature("GetDiagnosticDataSettings", 0), this.GetDiagnosticDataSettings);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage", new MethodSignature("SetDiagnosticDataSettings", 1), this.SetDiagnosticDataSettings);
            // Task takes no parameters; its handler returns an object reference rather than a
            // structure.
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage", new MethodSignature("Task", 0), this.Task);
            genericService.TryAddSpecificMethod("Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage", new MethodSignature("GetSoftwareVersion", 0), this.GetSoftwareVersion);

            // Lets the dispatcher render these enumeration values as text; each converter checks
            // the value's type and casts it before calling ToString.
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", this.EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", this.EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericService.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", this.EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Decodes the Settings structure from the first parameter, applies it to the executing
        /// object and returns GenericValue.Void, because the interface method returns nothing.
        /// </summary>
        public CallResponse SetSettings(CallRequest callRequest)
        {
            try
            {
                // A plain cast: if the executing object does not implement IRotationCenterOnImage
                // this throws InvalidCastException, which the catch below does not handle.
                var executingObject = this.SpecializeExecutingEvberaAutoStarRotationCenterOnImageIRotationCenterOnImage(callRequest.ExecutingObject);
                // Runs before SetSettings is called, so a malformed structure that raises
                // CustomException leaves the object's settings untouched.
                var settings = this.SpecializeEvberaAutoStarRotationCenterOnImageSettings(callRequest.Parameters[0].Value);

                executingObject.SetSettings(settings);
                var response = GenericValue.Void;

                return new CallResponse { ReturnValue = response };
            }
            catch (CustomException customException)
            {
                // Only the message and a fixed exception type name go back to the caller; the
                // stack trace and any inner exception are not copied.
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(customException) };
            }
        }

        /// <summary>
        /// Reads the current settings and encodes them with the same member ids that SetSettings
        /// decodes, so the result can be sent back unchanged.
        /// </summary>
        public CallResponse GetSettings(CallRequest callRequest)
        {
            try
            {
                var executingObject = this.SpecializeExecutingEvberaAutoStarRotationCenterOnImageIRotationCenterOnImage(callRequest.ExecutingObject);

                var result = executingObject.GetSettings();
                var response = this.GeneralizeEvberaAutoStarRotationCenterOnImageSettings(result);

                return new CallResponse { ReturnValue = response };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(customException) };
            }
        }

        /// <summary>
        /// Same encoding path as GetSettings; only the source of the Settings value differs.
        /// </summary>
        public CallResponse GetDefaultSettings(CallRequest callRequest)
        {
            try
            {
                var executingObject = this.SpecializeExecutingEvberaAutoStarRotationCenterOnImageIRotationCenterOnImage(callRequest.ExecutingObject);

                var result = executingObject.GetDefaultSettings();
                var response = this.GeneralizeEvberaAutoStarRotationCenterOnImageSettings(result);

                return new CallResponse { ReturnValue = response };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(customException) };
            }
        }

        /// <summary>
        /// Encodes the Result structure; a null result goes into the encoder's not-null check
        /// rather than into a member.
        /// </summary>
        public CallResponse GetResult(CallRequest callRequest)
        {
            try
            {
                var executingObject = this.SpecializeExecutingEvberaAutoStarRotationCenterOnImageIRotationCenterOnImage(callRequest.ExecutingObject);

                var result = executingObject.GetResult();
                var response = this.GeneralizeEvberaAutoStarRotationCenterOnImageResult(result);

                return new CallResponse { ReturnValue = response };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(customException) };
            }
        }

        /// <summary>
        /// Encodes the diagnostic settings as a three-member structure whose ids match
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings.
        /// </summary>
        public CallResponse GetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                var executingObject = this.SpecializeExecutingEvberaAutoStarRotationCenterOnImageIRotationCenterOnImage(callRequest.ExecutingObject);

                var result = executingObject.GetDiagnosticDataSettings();
                var response = this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(result);

                return new CallResponse { ReturnValue = response };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(customException) };
            }
        }

        /// <summary>
        /// Mirrors SetSettings: the first parameter is decoded completely before the object is
        /// changed, and the call returns GenericValue.Void.
        /// </summary>
        public CallResponse SetDiagnosticDataSettings(CallRequest callRequest)
        {
            try
            {
                var executingObject = this.SpecializeExecutingEvberaAutoStarRotationCenterOnImageIRotationCenterOnImage(callRequest.ExecutingObject);
                var settings = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callRequest.Parameters[0].Value);

                executingObject.SetDiagnosticDataSettings(settings);
                var response = GenericValue.Void;

                return new CallResponse { ReturnValue = response };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(customException) };
            }
        }

        /// <summary>
        /// Returns the task as a transient object reference instead of a value, so the caller gets
        /// a handle it can call through the ITask service.
        /// </summary>
        public CallResponse Task(CallRequest callRequest)
        {
            try
            {
                var executingObject = this.SpecializeExecutingEvberaAutoStarRotationCenterOnImageIRotationCenterOnImage(callRequest.ExecutingObject);

                var task = executingObject.Task();
                var returnValue = this.GeneralizeTransientEvberaAutoStarCommonTaskITask(task);

                return new CallResponse { ReturnValue = returnValue };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(customException) };
            }
        }

        /// <summary>
        /// Encodes the version as a four-member structure of Int32 values.
        /// </summary>
        public CallResponse GetSoftwareVersion(CallRequest callRequest)
        {
            try
            {
                var executingObject = this.SpecializeExecutingEvberaAutoStarRotationCenterOnImageIRotationCenterOnImage(callRequest.ExecutingObject);

                var result = executingObject.GetSoftwareVersion();
                var response = this.GeneralizeEvberaAutoStarCommonTypesVersion(result);

                return new CallResponse { ReturnValue = response };
            }
            catch (CustomException customException)
            {
                return new CallResponse { ErrorData = this.GeneralizeSkyExceptionsCustomException(customException) };
            }
        }

        /// <summary>
        /// Sends the enumeration as its Int32 value together with the type name; no check is made
        /// that the value is a defined member.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
        {
            var genericValue = new GenericValue( new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
            return genericValue;    
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
        {
            var genericValue = new GenericValue( new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
            return genericValue;    
        }

        /// <summary>
        /// Members are numbered 1 to 3 in declaration order; the decoder reads them by these same
        /// ids.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);

            var genericStructureMatter = new GenericStructureMatter();
            var genericImageFileFormatMember = new GenericStructureMember(1, "ImageFileFormat", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericStructureMatter.AddMember(genericImageFileFormatMember);
            var genericSaveStrategyMember = new GenericStructureMember(2, "SaveStrategy", this.GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericStructureMatter.AddMember(genericSaveStrategyMember);
            // RootDirectory is checked as not null by GeneralizeString, so a null directory goes
            // into that check instead of being sent as an empty value.
            var genericRootDirectoryMember = new GenericStructureMember(3, "RootDirectory", this.GeneralizeString(specificStructure.RootDirectory));
            genericStructureMatter.AddMember(genericRootDirectoryMember);
            var genericStructure = new GenericValue (new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructureMatter);

            return genericStructure;
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesResultQuality(ResultQuality specificValue)
        {
            var genericValue = new GenericValue( new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.ResultQuality", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
            return genericValue;    
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesVersion(Version specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);

            var genericStructureMatter = new GenericStructureMatter();
            var genericMajorMember = new GenericStructureMember(1, "Major", this.GeneralizeInt32(specificStructure.Major));
            genericStructureMatter.AddMember(genericMajorMember);
            var genericMinorMember = new GenericStructureMember(2, "Minor", this.GeneralizeInt32(specificStructure.Minor));
            genericStructureMatter.AddMember(genericMinorMember);
            var genericPatchMember = new GenericStructureMember(3, "Patch", this.GeneralizeInt32(specificStructure.Patch));
            genericStructureMatter.AddMember(genericPatchMember);
            var genericBuildMember = new GenericStructureMember(4, "Build", this.GeneralizeInt32(specificStructure.Build));
            genericStructureMatter.AddMember(genericBuildMember);
            var genericStructure = new GenericValue (new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version"), genericStructureMatter);

            return genericStructure;
        }

        /// <summary>
        /// Quality goes out as an enumeration, the angle as Double and Message as String; a null
        /// Message goes into the not-null check in GeneralizeString.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarRotationCenterOnImageResult(Result specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);

            var genericStructureMatter = new GenericStructureMatter();
            var genericQualityMember = new GenericStructureMember(1, "Quality", this.GeneralizeEvberaAutoStarCommonTypesResultQuality(specificStructure.Quality));
            genericStructureMatter.AddMember(genericQualityMember);
            var genericBeamToObjectivePoleAxisAngleMember = new GenericStructureMember(2, "BeamToObjectivePoleAxisAngle", this.GeneralizeDouble(specificStructure.BeamToObjectivePoleAxisAngle));
            genericStructureMatter.AddMember(genericBeamToObjectivePoleAxisAngleMember);
            var genericMessageMember = new GenericStructureMember(3, "Message", this.GeneralizeString(specificStructure.Message));
            genericStructureMatter.AddMember(genericMessageMember);
            var genericStructure = new GenericValue (new Type(TypeKind.Structure, "Evbera.AutoStar.RotationCenterOnImage.Result"), genericStructureMatter);

            return genericStructure;
        }

        /// <summary>
        /// Encodes all five settings fields; there is no range check, so any iteration count or
        /// angle, including negative ones, is sent as given.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarRotationCenterOnImageSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);

            var genericStructureMatter = new GenericStructureMatter();
            // Numbers 1 to 5 here must stay in step with the numbers read in
            // SpecializeEvberaAutoStarRotationCenterOnImageSettings, or a round trip through
            // GetSettings and SetSettings would swap fields.
            var genericMaximumNumberOfIterationsMember = new GenericStructureMember(1, "MaximumNumberOfIterations", this.GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericStructureMatter.AddMember(genericMaximumNumberOfIterationsMember);
            var genericMaximumAllowedBeamToObjectivePoleAxisAngleMember = new GenericStructureMember(2, "MaximumAllowedBeamToObjectivePoleAxisAngle", this.GeneralizeDouble(specificStructure.MaximumAllowedBeamToObjectivePoleAxisAngle));
            genericStructureMatter.AddMember(genericMaximumAllowedBeamToObjectivePoleAxisAngleMember);
            var genericBeamDiameterChangeAllowedMember = new GenericStructureMember(3, "BeamDiameterChangeAllowed", this.GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            genericStructureMatter.AddMember(genericBeamDiameterChangeAllowedMember);
            var genericStageMovementAllowedMember = new GenericStructureMember(4, "StageMovementAllowed", this.GeneralizeBool(specificStructure.StageMovementAllowed));
            genericStructureMatter.AddMember(genericStageMovementAllowedMember);
            var genericCheckOnlyMember = new GenericStructureMember(5, "CheckOnly", this.GeneralizeBool(specificStructure.CheckOnly));
            genericStructureMatter.AddMember(genericCheckOnlyMember);
            var genericStructure = new GenericValue (new Type(TypeKind.Structure, "Evbera.AutoStar.RotationCenterOnImage.Settings"), genericStructureMatter);

            return genericStructure;
        }

        /// <summary>
        /// Boolean, Double and Int32 values cannot be null, so these three encoders, unlike
        /// GeneralizeString, wrap the value with no null check.
        /// </summary>
        private GenericValue GeneralizeBool(bool specificValue)
        {
            var genericValue = new GenericValue(new Type(TypeKind.Boolean), specificValue);
            return genericValue;
        }

        private GenericValue GeneralizeDouble(double specificValue)
        {
            var genericValue = new GenericValue(new Type(TypeKind.Double), specificValue);
            return genericValue;
        }

        private GenericValue GeneralizeInt32(int specificValue)
        {
            var genericValue = new GenericValue(new Type(TypeKind.Int32), specificValue);
            return genericValue;
        }

        /// <summary>
        /// Converts only CustomException; every handler uses this so that all errors share one
        /// ErrorData shape.
        /// </summary>
        private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException)
        {
            var errorData = new ErrorData() { ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message};

            return errorData;
        }

        /// <summary>
        /// The only primitive encoder that checks for null, because string is the only reference
        /// type among the primitives here.
        /// </summary>
        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);

            var genericValue = new GenericValue(new Type(TypeKind.String), specificValue);
            return genericValue;
        }

        /// <summary>
        /// Builds a local reference to the task marked Transient, so its lifetime on the caller's
        /// side follows that setting rather than a persistent registration.
        /// </summary>
        private GenericValue GeneralizeTransientEvberaAutoStarCommonTaskITask(Evbera.AutoStar.Common.Task.ITask specificReference)
        {
            TypeChecker.CheckValueIsNotNull(specificReference, TypeKind.ObjectReference, "Evbera.AutoStar.Common.Task.ITask");

            var localObject = specificReference as IClientObject;
            // If the task is already a client object, its existing local id is reused so the same
            // remote object keeps one identity; otherwise the task instance itself serves as the
            // id.
            object localObjectId = localObject != null ? localObject.LocalReference.LocalObjectId : specificReference;
            var genericReference = ObjectReferenceFactory.CreateLocalReference("Evbera.AutoStar.Common.Task.ITask", localObjectId, specificReference, ObjectLifetime.Transient);
            var genericValue = new GenericValue(new Type(TypeKind.ObjectReference), genericReference);
            return genericValue;
        }

        /// <summary>
        /// The check covers kind, type name and Int32 underlying kind before the unboxing cast; an
        /// out-of-range integer still converts, e.g. 7 becomes a value with no named member.
        /// </summary>
        private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            var specificValue = (global::Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
            return specificValue;
        }

        /// <summary>
        /// Same pattern as the image file format decoder: check type name and underlying kind, then
        /// unbox to the enumeration.
        /// </summary>
        private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            var specificValue = (global::Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
            return specificValue;
        }

        /// <summary>
        /// Members are looked up by id 1 to 3, not by name, so the sender's ids decide which field
        /// receives which value.
        /// </summary>
        private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");

            // Casts the payload directly to GenericStructureMatter; it relies on the
            // structure-kind check just above.
            var genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;

            var genericImageFileFormatMember = StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1);
            var genericSaveStrategyMember = StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2);
            var genericRootDirectoryMember = StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3);

            // Each member is decoded by its own type-checking Specialize method, so a member of
            // the wrong kind fails here rather than being assigned.
            var specificStructure = new DiagnosticDataSettings { ImageFileFormat = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(genericImageFileFormatMember), SaveStrategy = this.SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(genericSaveStrategyMember), RootDirectory = this.SpecializeString(genericRootDirectoryMember) };

            return specificStructure;
        }

        /// <summary>
        /// Reads members 1 to 5 by id and decodes each with the primitive decoder for its field's
        /// type; the numbers must match those written in
        /// GeneralizeEvberaAutoStarRotationCenterOnImageSettings.
        /// </summary>
        private Settings SpecializeEvberaAutoStarRotationCenterOnImageSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.RotationCenterOnImage.Settings");

            var genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;

            var genericMaximumNumberOfIterationsMember = StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Settings", genericStructureMatter, 1);
            var genericMaximumAllowedBeamToObjectivePoleAxisAngleMember = StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Settings", genericStructureMatter, 2);
            var genericBeamDiameterChangeAllowedMember = StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Settings", genericStructureMatter, 3);
            var genericStageMovementAllowedMember = StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Settings", genericStructureMatter, 4);
            var genericCheckOnlyMember = StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnImage.Settings", genericStructureMatter, 5);

            // Member 1 becomes the iteration count, 2 the angle, and 3 to 5 the three flags in the
            // order beam diameter, stage movement, check only.
            var specificStructure = new Settings { MaximumNumberOfIterations = this.SpecializeInt32(genericMaximumNumberOfIterationsMember), MaximumAllowedBeamToObjectivePoleAxisAngle = this.SpecializeDouble(genericMaximumAllowedBeamToObjectivePoleAxisAngleMember), BeamDiameterChangeAllowed = this.SpecializeBool(genericBeamDiameterChangeAllowedMember), StageMovementAllowed = this.SpecializeBool(genericStageMovementAllowedMember), CheckOnly = this.SpecializeBool(genericCheckOnlyMember) };

            return specificStructure;
        }

        /// <summary>
        /// The unboxing cast needs the stored object to be a boxed bool; the type check before it
        /// compares the declared kind, not the object.
        /// </summary>
        private bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            var specificValue = (bool)genericValue.Value;
            return specificValue;
        }

        /// <summary>
        /// Unboxing needs a boxed double exactly; a boxed int, for example, would throw
        /// InvalidCastException even though the number would fit.
        /// </summary>
        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);
            var specificValue = (double)genericValue.Value;
            return specificValue;
        }

        /// <summary>
        /// Unlike the value decoders there is no TypeChecker call here; the cast alone decides
        /// whether the referenced object can be used.
        /// </summary>
        private IRotationCenterOnImage SpecializeExecutingEvberaAutoStarRotationCenterOnImageIRotationCenterOnImage(ObjectReference genericReference)
        {
            var specificObject = (IRotationCenterOnImage)genericReference.ObjectAccessor;
            return specificObject;
        }

        /// <summary>
        /// As with the other primitives, the stored object must be a boxed int for the unboxing
        /// cast to succeed.
        /// </summary>
        private int SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            var specificValue = (int)genericValue.Value;
            return specificValue;
        }

        /// <summary>
        /// A plain reference cast, so it accepts any string object the value holds.
        /// </summary>
        private string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            var specificValue = (string)genericValue.Value;
            return specificValue;
        }

        /// <summary>
        /// Undefined values are not rejected; Enum.ToString then returns the number, e.g. 7 gives
        /// "7".
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            var specificValue = (global::Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
            return specificValue.ToString();
        }

        /// <summary>
        /// Same check-cast-ToString steps as the other enumeration converters, with this
        /// enumeration's type name.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            var specificValue = (global::Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
            return specificValue.ToString();
        }

        /// <summary>
        /// Used by the dispatcher for the Quality member that GetResult sends; same steps as the
        /// two converters above.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            var specificValue = (global::Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
            return specificValue.ToString();
        }
    }
}
