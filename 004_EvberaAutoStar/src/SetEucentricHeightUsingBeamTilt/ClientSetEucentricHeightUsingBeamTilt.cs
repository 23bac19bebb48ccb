/*
 * Acts as a client-side proxy for a remote object. Each public method builds a CallRequest with
 * the remote method name and any encoded argument, then sends it through one shared generic
 * client. A failed response is turned into an exception, and a successful one has its return value
 * decoded into a typed object. The Generalize methods encode typed values into generic structures
 * whose members are keyed by numeric ids, and the Specialize methods read those ids back, so both
 * directions of a type must agree. The constructor registers what later decoding needs, and
 * Destroy releases the remote object.
 */
using Evbera.AutoStar.Common;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;
using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.Common.Task;

namespace Evbera.AutoStar.SetEucentricHeightUsingBeamTilt
{
    /// <summary>
    /// Serves two callers: the channel infrastructure, through the client-object contract, and user
    /// code, through the typed interface. All of its state is the two readonly fields set in the
    /// constructor.
    /// </summary>
    internal class ClientSetEucentricHeightUsingBeamTilt : IClientObject, ISetEucentricHeightUsingBeamTilt
    {
        /// <summary>
        /// Built once from the global reference's object type and lifetime. Each call copies it
        /// into a new local reference for its own request, and Destroy hands it to the client to
        /// release the remote object.
        /// </summary>
        private readonly ObjectReference localReference;
        /// <summary>
        /// Shared by every call and by Destroy, and it holds the enumeration formatters registered
        /// in the constructor.
        /// </summary>
        private readonly IClient genericClient;

        /// <summary>
        /// Registration is keyed by full type-name strings, which must match the names carried in
        /// responses exactly. The ITask factory has to be on the scope before Task() is called,
        /// because Task() casts the returned reference's accessor to ITask, and this factory builds
        /// a ClientTask for references of that type name.
        /// </summary>
        internal ClientSetEucentricHeightUsingBeamTilt(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (globalReference_, channel_, scope_) => new ClientTask(globalReference_, channel_, scope_));
            scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new ServiceTask());
            // Registers one formatter for each of the three enumerations this proxy sends or
            // receives, each keyed by its full type name. The formatters are the ToString helpers
            // at the end of the class.
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Calls Destroy from the finalizer. Because Destroy suppresses finalization, this path
        /// runs only when the object was never destroyed explicitly.
        /// </summary>
        ~ClientSetEucentricHeightUsingBeamTilt()
        {
            ((IClientObject)this).Destroy();
        }

        public ObjectReference LocalReference => localReference;

        /// <summary>
        /// Releases the remote object first and only then suppresses finalization. If DestroyObject
        /// throws, SuppressFinalize is skipped, so the finalizer will still call Destroy later.
        /// </summary>
        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            System.GC.SuppressFinalize(this);
        }

        public void SetSettings(Settings settings)
        {
            // Every public method follows this pattern: build the request, perform the call, run
            // both failure checks in order, and only then read ReturnValue.
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "SetSettings";
            // Encoding runs the null checks on Settings and on its nested DefocusSettings and
            // TiltSettings. These checks all happen before PerformCall, so an incomplete argument
            // fails locally and no request is sent.
            var callParameter0 = new CallParameter("settings", GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltSettings(settings));
            callRequest.AddParameter(callParameter0);
            var callResponse = genericClient.PerformCall(callRequest);
            // The order of the checks matters. The specific check runs first, so a failure
            // carrying the custom exception type surfaces as CustomException. The second check
            // then turns any remaining failure into UnknownException. Swapping them would report
            // every failure as UnknownException.
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        public Settings GetSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSettings";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // ReturnValue is read only after both checks have passed, so a failed response never
            // reaches the decoder.
            return SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltSettings(callResponse.ReturnValue);
        }

        public Settings GetDefaultSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetDefaultSettings";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // Uses the same request shape and Settings decoder as GetSettings; only the remote
            // method name differs.
            return SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltSettings(callResponse.ReturnValue);
        }

        public Result GetResult()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetResult";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // Decoding walks the nested defocus and tilt results too. A missing member id or a
            // wrong type name at any level throws here, after the remote call has already
            // completed.
            return SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltResult(callResponse.ReturnValue);
        }

        public DiagnosticDataSettings GetDiagnosticDataSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetDiagnosticDataSettings";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callResponse.ReturnValue);
        }

        public void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings)
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "SetDiagnosticDataSettings";
            // RootDirectory must be non-null. GeneralizeString checks it during encoding, before
            // the request goes out.
            var callParameter0 = new CallParameter("diagnosticDataSettings", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
            callRequest.AddParameter(callParameter0);
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        public ITask Task()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "Task";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // Nothing is constructed here. The reference's accessor, cast to ITask, is returned as
            // is, and the reference must carry a transient lifetime.
            return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSoftwareVersion";
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // Decodes the version from four Int32 members with ids 1 to 4.
            return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
        {
            // Sends the enum as its Int32 value, tagged with its full type name; for example, a
            // member whose numeric value is 2 travels as 2. The cast does not check that the value
            // is a defined member, so any int stored in the enum is sent unchanged.
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        /// <summary>
        /// Member ids 1 to 3 identify the fields on the wire and must match the ids read back in
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings. Renumbering one side alone
        /// breaks the round trip.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure)
        {
            // Runs before any member is built, so a null argument throws before the enum or string
            // members are read.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            var genericMatter = new GenericStructureMatter();
            var member0 = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericMatter.AddMember(member0);
            var member1 = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericMatter.AddMember(member1);
            var member2 = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            genericMatter.AddMember(member2);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericMatter);
        }

        /// <summary>
        /// Ids 1 to 3 here pair with the ids read in
        /// SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusSettings.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusSettings(DefocusSettings specificStructure)
        {
            // A null DefocusSettings inside Settings is rejected here, which stops the whole
            // SetSettings call before sending.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            var genericMatter = new GenericStructureMatter();
            var member0 = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericMatter.AddMember(member0);
            var member1 = new GenericStructureMember(2, "MaximumAllowedEucentricOffsetInZ", GeneralizeDouble(specificStructure.MaximumAllowedEucentricOffsetInZ));
            genericMatter.AddMember(member1);
            var member2 = new GenericStructureMember(3, "MagnificationChangeAllowed", GeneralizeBool(specificStructure.MagnificationChangeAllowed));
            genericMatter.AddMember(member2);
            // This type name must equal the one the matching Specialize method checks, or the
            // round trip fails on the read side.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings"), genericMatter);
        }

        /// <summary>
        /// Encodes the top-level settings with ids 1 to 5, which pair with the ids read in the
        /// matching Specialize method. The two nested structures are encoded first through their
        /// own methods, whose null checks reject a Settings with either part missing.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            var genericMatter = new GenericStructureMatter();
            var member0 = new GenericStructureMember(1, "DefocusSettings", GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusSettings(specificStructure.DefocusSettings));
            genericMatter.AddMember(member0);
            var member1 = new GenericStructureMember(2, "TiltSettings", GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltSettings(specificStructure.TiltSettings));
            genericMatter.AddMember(member1);
            var member2 = new GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            genericMatter.AddMember(member2);
            var member3 = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            genericMatter.AddMember(member3);
            var member4 = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            genericMatter.AddMember(member4);
            // The nested generic values sit inside this structure's members, so one GenericValue
            // carries the whole tree.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings"), genericMatter);
        }

        /// <summary>
        /// Ids 1 and 2 pair with the ids read in
        /// SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltSettings.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltSettings(TiltSettings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            var genericMatter = new GenericStructureMatter();
            var member0 = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericMatter.AddMember(member0);
            var member1 = new GenericStructureMember(2, "MaximumAllowedBeamToObjectivePoleAxisAngle", GeneralizeDouble(specificStructure.MaximumAllowedBeamToObjectivePoleAxisAngle));
            genericMatter.AddMember(member1);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltSettings"), genericMatter);
        }

        /// <summary>
        /// Bool, double and int are value types that cannot be null, so they are wrapped without a
        /// check. Only strings and structures get null checks.
        /// </summary>
        private GenericValue GeneralizeBool(bool specificValue)
        {
            return new GenericValue(new Type(TypeKind.Bool), specificValue);
        }

        private GenericValue GeneralizeDouble(double specificValue)
        {
            return new GenericValue(new Type(TypeKind.Double), specificValue);
        }

        private GenericValue GeneralizeInt32(int specificValue)
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }

        private GenericValue GeneralizeString(string specificValue)
        {
            // The check runs before wrapping, so a null string never becomes a generic value.
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// Acts only when ExceptionType matches the custom exception's full name exactly; successes
        /// and other failures fall through to the next check. Only the remote message is carried
        /// into the thrown exception.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                if (callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
                {
                    throw new CustomException(callResponse.ErrorData.Message);
                }
            }
        }

        /// <summary>
        /// Throws on any failure, so it must run last. Once it returns, the response is known to be
        /// a success.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }

        private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            // The check pins both the enumeration name and the Int32 underlying kind. That lets
            // the boxed int be unboxed directly into the enum by the cast below. Numeric values
            // that are not declared members are not rejected.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return (DiagnosticDataImageFileFormat)genericValue.Value;
        }

        private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return (DiagnosticDataSaveStrategy)genericValue.Value;
        }

        private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            // This cast relies on the check above having confirmed a structure kind.
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;
            // Each member is found only by its numeric id; the string passed alongside is the
            // structure's type name, not a member name. A required member that is absent makes the
            // accessor throw. Members are decoded in initializer order, so an error in an earlier
            // member stops the later ones.
            return new DiagnosticDataSettings
            {
                ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 1)),
                SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 2)),
                RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericMatter, 3))
            };
        }

        /// <summary>
        /// Has no Generalize counterpart, because this enumeration appears only in returned
        /// results.
        /// </summary>
        private ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return (ResultQuality)genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;
            // Reads Major, Minor, Patch and Build from ids 1 to 4, each as a checked Int32.
            return new Evbera.AutoStar.Common.Types.Version
            {
                Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericMatter, 1)),
                Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericMatter, 2)),
                Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericMatter, 3)),
                Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericMatter, 4))
            };
        }

        /// <summary>
        /// Reads Quality from id 1 and EucentricOffsetInZ from id 2. Result calls this for its own
        /// member id 2.
        /// </summary>
        private DefocusResult SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusResult");
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;
            return new DefocusResult
            {
                Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusResult", genericMatter, 1)),
                EucentricOffsetInZ = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusResult", genericMatter, 2))
            };
        }

        /// <summary>
        /// Mirrors the Generalize method for the same type: id 1 is the iteration limit, id 2 the
        /// offset limit and id 3 the magnification flag.
        /// </summary>
        private DefocusSettings SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings");
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;
            return new DefocusSettings
            {
                MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings", genericMatter, 1)),
                MaximumAllowedEucentricOffsetInZ = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings", genericMatter, 2)),
                MagnificationChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.DefocusSettings", genericMatter, 3))
            };
        }

        /// <summary>
        /// Reads four members. The two nested results at ids 2 and 3 are decoded by their own
        /// readers, which check their own type names. Message at id 4 is decoded through
        /// SpecializeString.
        /// </summary>
        private Result SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Result");
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Result
            {
                Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Result", genericMatter, 1)),
                DefocusResult = SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusResult(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Result", genericMatter, 2)),
                TiltResult = SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltResult(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Result", genericMatter, 3)),
                Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Result", genericMatter, 4))
            };
        }

        /// <summary>
        /// Uses the same ids 1 to 5 as the Generalize method for Settings, so a value read by
        /// GetSettings can be passed back to SetSettings unchanged.
        /// </summary>
        private Settings SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings");
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;
            return new Settings
            {
                DefocusSettings = SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltDefocusSettings(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings", genericMatter, 1)),
                TiltSettings = SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltSettings(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings", genericMatter, 2)),
                BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings", genericMatter, 3)),
                StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings", genericMatter, 4)),
                CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.Settings", genericMatter, 5))
            };
        }

        /// <summary>
        /// Reads Quality from id 1 and BeamToObjectivePoleAxisAngle from id 2. Result calls this
        /// for its own member id 3.
        /// </summary>
        private TiltResult SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltResult");
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;
            return new TiltResult
            {
                Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltResult", genericMatter, 1)),
                BeamToObjectivePoleAxisAngle = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltResult", genericMatter, 2))
            };
        }

        /// <summary>
        /// Pairs with the TiltSettings Generalize method, using id 1 for the iteration limit and id
        /// 2 for the angle limit.
        /// </summary>
        private TiltSettings SpecializeEvberaAutoStarSetEucentricHeightUsingBeamTiltTiltSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltSettings");
            var genericMatter = (GenericStructureMatter)genericStructure.Matter;
            return new TiltSettings
            {
                MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltSettings", genericMatter, 1)),
                MaximumAllowedBeamToObjectivePoleAxisAngle = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.SetEucentricHeightUsingBeamTilt.TiltSettings", genericMatter, 2))
            };
        }

        /// <summary>
        /// The check comes before the cast because the cast unboxes. A value boxed as any other
        /// type would throw InvalidCastException instead of the checker's error.
        /// </summary>
        private bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Bool);
            return (bool)genericValue.Value;
        }

        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);
            return (double)genericValue.Value;
        }

        /// <summary>
        /// An Int32 kind must hold a boxed int; for example, a boxed long would fail the unboxing
        /// cast even if it carried the same number.
        /// </summary>
        private int SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (int)genericValue.Value;
        }

        private string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (string)genericValue.Value;
        }

        private ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
        {
            // Confirms the value is an object reference before its Matter is cast to
            // ObjectReference.
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            var objectReference = (ObjectReference)genericReference.Matter;
            // The cast runs before the lifetime check. An accessor that is not an ITask throws
            // InvalidCastException first, while a non-transient reference with a valid accessor
            // throws from the checker.
            var specificReference = (ITask)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return specificReference;
        }

        /// <summary>
        /// Enum.ToString gives the member name, or the number as text when no member has that
        /// value; for example, an undefined 99 becomes "99".
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return ((DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }

        /// <summary>
        /// Same pattern as the formatter above, for the save-strategy enumeration registered in the
        /// constructor.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return ((DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }

        /// <summary>
        /// Formats ResultQuality, which reaches this client only inside decoded results.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((ResultQuality)genericValue.Value).ToString();
        }
    }
}
