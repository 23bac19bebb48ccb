/*
 * Implements IAlignGunShift as a client proxy that forwards each method to a remote object over a
 * Sky.Rpc channel. The constructor builds a local reference and a generic client, and registers
 * the ITask factory and service and the enumeration-to-string methods on the scope and client.
 * Each public method then follows the same path: it builds a CallRequest naming the method,
 * converts arguments into GenericValues with the Generalize helpers, performs the call, turns a
 * failure response into an exception, and converts the return value back with the Specialize
 * helpers. The reference is destroyed either by an explicit Destroy or by the finalizer.
 */
namespace Evbera.AutoStar.AlignGunShift
{
    /// <summary>
    /// Holds two readonly fields set once in the constructor. Every call and the final destroy go
    /// through genericClient and are addressed with localReference.
    /// </summary>
    internal class ClientAlignGunShift : Sky.Rpc.IClientObject, Evbera.AutoStar.AlignGunShift.IAlignGunShift
    {
        /// <summary>
        /// Runs when the scope needs a client object for an IAlignGunShift reference; the factory
        /// class registers a lambda that calls it with the global reference, channel and scope.
        /// </summary>
        internal ClientAlignGunShift(Sky.Rpc.ObjectReference globalReference, Sky.Rpc.IChannel channel, Sky.Rpc.IScope scope)
        {
            // The object type and lifetime come from the global reference, so this proxy's
            // reference keeps the remote object's lifetime kind; a new object() fills the accessor
            // slot.
            localReference = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = Sky.Rpc.ClientFactory.CreateClient(channel, scope);
            // Registers how the scope builds a ClientTask for an ITask reference. Task() receives
            // such references and reads their ObjectAccessor as an ITask.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (Sky.Rpc.ObjectReference globalReference_, Sky.Rpc.IChannel channel_, Sky.Rpc.IScope scope_) => new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_));
            scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            // Lets the generic client turn values of these three Int32-based enumerations into
            // their names. Each registered method checks the type before casting.
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }
        /// <summary>
        /// Runs only if Destroy was never called explicitly, because Destroy suppresses
        /// finalization. Without that suppression the object would be destroyed a second time
        /// during garbage collection.
        /// </summary>
        ~ClientAlignGunShift()
        {
            ((Sky.Rpc.IClientObject)(this)).Destroy();
        }
        public Sky.Rpc.ObjectReference LocalReference
        {
            get
            {
                return localReference;
            }
        }
        /// <summary>
        /// Explicit interface implementation, so callers must cast to IClientObject to reach it. It
        /// releases the remote object through the generic client and then stops the finalizer from
        /// repeating the release.
        /// </summary>
        void Sky.Rpc.IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Sends the settings as a single parameter named "settings". A null argument fails in
        /// GeneralizeEvberaAutoStarAlignGunShiftSettings before any call is made.
        /// </summary>
        public void SetSettings(Evbera.AutoStar.AlignGunShift.Settings settings)
        {
            var callRequest___ = new Sky.Rpc.CallRequest();
            // Each call builds a new local reference from LocalReference instead of passing the
            // field itself.
            callRequest___.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            // The method name and parameter names are plain strings that the remote side matches.
            // Renaming the C# method does not change them.
            callRequest___.MethodName = "SetSettings";
            var callParameter___settings = new Sky.Rpc.CallParameter("settings", GeneralizeEvberaAutoStarAlignGunShiftSettings(settings));
            callRequest___.AddParameter(callParameter___settings);
            var callResponse___ = genericClient.PerformCall(callRequest___);
            // The order matters. The custom check throws only for its exact exception type, while
            // the next check throws for any failure that remains. Swapping the two would turn
            // every CustomException into an UnknownException. A successful response passes both
            // checks unchanged.
            SpecializeAndThrowSkyExceptionsCustomException(callResponse___);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse___);
        }

        /// <summary>
        /// Reads the current settings; the returned structure is rebuilt from members 1 to 5 of the
        /// reply.
        /// </summary>
        public Evbera.AutoStar.AlignGunShift.Settings GetSettings()
        {
            var callRequest___ = new Sky.Rpc.CallRequest();
            callRequest___.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest___.MethodName = "GetSettings";
            var callResponse___ = genericClient.PerformCall(callRequest___);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse___);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse___);
            // The return value is read only after both failure checks, so a failed response never
            // reaches the type check in the Specialize helper.
            return SpecializeEvberaAutoStarAlignGunShiftSettings(callResponse___.ReturnValue);
        }

        /// <summary>
        /// Same path as GetSettings, but under the remote method name "GetDefaultSettings"; the
        /// reply is decoded by the same Settings reader.
        /// </summary>
        public Evbera.AutoStar.AlignGunShift.Settings GetDefaultSettings()
        {
            var callRequest___ = new Sky.Rpc.CallRequest();
            callRequest___.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest___.MethodName = "GetDefaultSettings";
            var callResponse___ = genericClient.PerformCall(callRequest___);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse___);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse___);
            return SpecializeEvberaAutoStarAlignGunShiftSettings(callResponse___.ReturnValue);
        }

        /// <summary>
        /// The reply must be a structure named Evbera.AutoStar.AlignGunShift.Result with members 1
        /// to 3, which are decoded as quality, distance and message.
        /// </summary>
        public Evbera.AutoStar.AlignGunShift.Result GetResult()
        {
            var callRequest___ = new Sky.Rpc.CallRequest();
            callRequest___.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest___.MethodName = "GetResult";
            var callResponse___ = genericClient.PerformCall(callRequest___);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse___);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse___);
            return SpecializeEvberaAutoStarAlignGunShiftResult(callResponse___.ReturnValue);
        }

        /// <summary>
        /// Decodes the reply as DiagnosticDataSettings, including its two enumeration members and
        /// the root directory string.
        /// </summary>
        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
        {
            var callRequest___ = new Sky.Rpc.CallRequest();
            callRequest___.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest___.MethodName = "GetDiagnosticDataSettings";
            var callResponse___ = genericClient.PerformCall(callRequest___);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse___);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse___);
            return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callResponse___.ReturnValue);
        }

        /// <summary>
        /// Null checks run before the call: a null settings object fails in the structure check,
        /// and a null RootDirectory fails in GeneralizeString.
        /// </summary>
        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
        {
            var callRequest___ = new Sky.Rpc.CallRequest();
            callRequest___.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest___.MethodName = "SetDiagnosticDataSettings";
            var callParameter___diagnosticDataSettings = new Sky.Rpc.CallParameter("diagnosticDataSettings", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
            callRequest___.AddParameter(callParameter___diagnosticDataSettings);
            var callResponse___ = genericClient.PerformCall(callRequest___);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse___);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse___);
        }

        /// <summary>
        /// The reply must be an object reference with a transient lifetime. The ITask it returns is
        /// the accessor the scope built, using the factory registered in the constructor.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task()
        {
            var callRequest___ = new Sky.Rpc.CallRequest();
            callRequest___.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest___.MethodName = "Task";
            var callResponse___ = genericClient.PerformCall(callRequest___);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse___);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse___);
            return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse___.ReturnValue);
        }

        /// <summary>
        /// Decodes the reply into four Int32 members, Major, Minor, Patch and Build, read by ids 1
        /// to 4.
        /// </summary>
        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            var callRequest___ = new Sky.Rpc.CallRequest();
            callRequest___.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest___.MethodName = "GetSoftwareVersion";
            var callResponse___ = genericClient.PerformCall(callRequest___);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse___);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse___);
            return SpecializeEvberaAutoStarCommonTypesVersion(callResponse___.ReturnValue);
        }

        /// <summary>
        /// Member ids 1 to 5 and their order must match those read in
        /// SpecializeEvberaAutoStarAlignGunShiftSettings, because the reader looks members up by
        /// id.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarAlignGunShiftSettings(Evbera.AutoStar.AlignGunShift.Settings specificStructure)
        {
            // Rejects a null settings object before any member is read, so a null argument fails
            // here rather than with a NullReferenceException on the first property.
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
            var genericStructure = new Sky.Rpc.GenericStructureMatter();
            var genericStructureMember___MaximumNumberOfIterations = new Sky.Rpc.GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericStructure.AddMember(genericStructureMember___MaximumNumberOfIterations);
            var genericStructureMember___MaximumAllowedDistance = new Sky.Rpc.GenericStructureMember(2, "MaximumAllowedDistance", GeneralizeDouble(specificStructure.MaximumAllowedDistance));
            genericStructure.AddMember(genericStructureMember___MaximumAllowedDistance);
            var genericStructureMember___BeamDiameterChangeAllowed = new Sky.Rpc.GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            genericStructure.AddMember(genericStructureMember___BeamDiameterChangeAllowed);
            var genericStructureMember___StageMovementAllowed = new Sky.Rpc.GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            genericStructure.AddMember(genericStructureMember___StageMovementAllowed);
            var genericStructureMember___CheckOnly = new Sky.Rpc.GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            genericStructure.AddMember(genericStructureMember___CheckOnly);
            // The structure type name travels with the value; the remote side and
            // SpecializeEvberaAutoStarAlignGunShiftSettings check against this exact string.
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.AlignGunShift.Settings"), genericStructure);
        }

        /// <summary>
        /// Sends the enumeration as its Int32 value along with the type name. A member whose
        /// numeric value is 2, for example, is sent as Int32 2 under the name
        /// DiagnosticDataImageFileFormat.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Enumeration){Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32}, (int)specificValue);
        }

        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Enumeration){Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32}, (int)specificValue);
        }

        /// <summary>
        /// Writes members 1 to 3 in the same order that
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings reads them by id.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Structure);
            var genericStructure = new Sky.Rpc.GenericStructureMatter();
            var genericStructureMember___ImageFileFormat = new Sky.Rpc.GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericStructure.AddMember(genericStructureMember___ImageFileFormat);
            var genericStructureMember___SaveStrategy = new Sky.Rpc.GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericStructure.AddMember(genericStructureMember___SaveStrategy);
            var genericStructureMember___RootDirectory = new Sky.Rpc.GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            genericStructure.AddMember(genericStructureMember___RootDirectory);
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructure);
        }

        /// <summary>
        /// Value types cannot be null, so unlike GeneralizeString these three converters wrap the
        /// value without a null check.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeBool(bool specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Bool), specificValue);
        }

        private Sky.Rpc.GenericValue GeneralizeDouble(double specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Double), specificValue);
        }

        private Sky.Rpc.GenericValue GeneralizeInt32(int specificValue)
        {
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.Int32), specificValue);
        }

        /// <summary>
        /// Strings are checked for null, so an empty string passes but a null string throws before
        /// being wrapped.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeString(string specificValue)
        {
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificValue, Sky.Rpc.TypeKind.String);
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.String), specificValue);
        }

        /// <summary>
        /// Matches the exception type by exact string comparison and keeps only the message. Any
        /// other failure type falls through to the UnknownException check.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsCustomException(Sky.Rpc.CallResponse callResponse)
        {
            if ((callResponse.IsFailure && (callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")))
            {
                throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Throws for any failure still present after the custom check. For example, a failure
        /// whose type is System.InvalidOperationException with message "m" arrives as
        /// UnknownException("m"), so the remote type name is not kept.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(Sky.Rpc.CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// The type check runs before the cast of Matter, so a reply of another kind or name fails
        /// in the checker rather than with an InvalidCastException. Members are read by id, not by
        /// name.
        /// </summary>
        private Evbera.AutoStar.AlignGunShift.Result SpecializeEvberaAutoStarAlignGunShiftResult(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.AlignGunShift.Result");
            var structure = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.AlignGunShift.Result
            {
                Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Result", structure, 1)),
                MisalignmentDistance = SpecializeDouble(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Result", structure, 2)),
                Message = SpecializeString(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Result", structure, 3))
            };
        }

        /// <summary>
        /// Reads members 1 to 5 by id to mirror the writer above, so MaximumNumberOfIterations is
        /// id 1 and CheckOnly is id 5.
        /// </summary>
        private Evbera.AutoStar.AlignGunShift.Settings SpecializeEvberaAutoStarAlignGunShiftSettings(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.AlignGunShift.Settings");
            var structure = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.AlignGunShift.Settings
            {
                MaximumNumberOfIterations = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Settings", structure, 1)),
                MaximumAllowedDistance = SpecializeDouble(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Settings", structure, 2)),
                BeamDiameterChangeAllowed = SpecializeBool(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Settings", structure, 3)),
                StageMovementAllowed = SpecializeBool(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Settings", structure, 4)),
                CheckOnly = SpecializeBool(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunShift.Settings", structure, 5))
            };
        }

        /// <summary>
        /// The boxed value is unboxed straight to the enumeration type. This works because the
        /// check confirms an Int32 underlying kind, the same as the enumeration's. A number with no
        /// named member is still accepted, as C# enumeration casts do not validate.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            var structure = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
            {
                ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structure, 1)),
                SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structure, 2)),
                RootDirectory = SpecializeString(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structure, 3))
            };
        }

        private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", Sky.Rpc.TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
        }

        /// <summary>
        /// Decodes four Int32 members by id; an extra member in the reply is not read.
        /// </summary>
        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(genericStructure, Sky.Rpc.TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
            var structure = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.Version
            {
                Major = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structure, 1)),
                Minor = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structure, 2)),
                Patch = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structure, 3)),
                Build = SpecializeInt32(Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structure, 4))
            };
        }

        /// <summary>
        /// Each primitive reader checks the type kind before unboxing, so a mismatched kind fails
        /// in TypeChecker rather than with an InvalidCastException.
        /// </summary>
        private bool SpecializeBool(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Bool);
            return (bool)genericValue.Value;
        }

        private double SpecializeDouble(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Double);
            return (double)genericValue.Value;
        }

        private int SpecializeInt32(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Int32);
            return (int)genericValue.Value;
        }

        private string SpecializeString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.String);
            return (string)genericValue.Value;
        }

        /// <summary>
        /// Takes the object reference from Matter and returns its accessor as the ITask, only after
        /// the lifetime is confirmed as transient.
        /// </summary>
        private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(Sky.Rpc.GenericValue genericReference)
        {
            Sky.Rpc.TypeChecker.Check(genericReference, Sky.Rpc.TypeKind.ObjectReference);
            var objectReference = (Sky.Rpc.ObjectReference)genericReference.Matter;
            // The accessor is cast before the lifetime check, so an accessor of the wrong type
            // throws InvalidCastException before the lifetime is examined.
            var transientReference = (Evbera.AutoStar.Common.Task.ITask)objectReference.ObjectAccessor;
            Sky.Rpc.ObjectReferenceChecker.Check(objectReference, Sky.Rpc.ObjectLifetime.Transient);
            return transientReference;
        }

        /// <summary>
        /// Registered in the constructor. It uses the standard enumeration ToString, so a named
        /// value gives its name and an unnamed number such as 7 gives "7".
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }

        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }

        private string EvberaAutoStarCommonTypesResultQualityToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", Sky.Rpc.TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }

        /// <summary>
        /// The reference that identifies this proxy's remote object, used to address every call and
        /// passed to DestroyObject.
        /// </summary>
        private readonly Sky.Rpc.ObjectReference localReference;

        /// <summary>
        /// The generic RPC client for this channel and scope. It performs every call and holds the
        /// registered to-string methods.
        /// </summary>
        private readonly Sky.Rpc.IClient genericClient;
    }
}
