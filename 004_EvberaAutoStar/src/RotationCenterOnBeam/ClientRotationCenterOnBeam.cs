/*
 * Acts as the client-side proxy for a remote rotation-center-on-beam object. Each public method
 * packs its arguments into a Sky.Rpc CallRequest, sends it through the generic client, then turns
 * the response into a typed value or an exception. The Generalize helpers build GenericValue trees
 * with numbered structure members, and the Specialize helpers check response values and read
 * members back by those same numbers. The constructor runs first: it builds the local reference
 * that every request targets. It also registers ITask entries in the scope and enumeration
 * formatters on the client. Destroy releases the remote object through the client and stops the
 * finalizer from repeating that.
 */
using Sky.Exceptions;


namespace Evbera.AutoStar.RotationCenterOnBeam
{
    /// <summary>
    /// Internal, so code outside this assembly reaches it only as IRotationCenterOnBeam, for
    /// example through ClientRotationCenterOnBeamFactory, which registers this class's constructor
    /// with the scope.
    /// </summary>
    internal class ClientRotationCenterOnBeam: Sky.Rpc.IClientObject, IRotationCenterOnBeam
    {
        /// <summary>
        /// Identifies the object this proxy calls. Each request wraps it in a fresh local reference
        /// as the executing object, and Destroy hands it to the client for release.
        /// </summary>
        private readonly Sky.Rpc.ObjectReference localReference;
        /// <summary>
        /// Bound to the channel and scope given at construction; every remote call and the final
        /// destroy go through it.
        /// </summary>
        private readonly Sky.Rpc.IClient genericClient;

        /// <summary>
        /// Receives the global reference, channel and scope from whatever creation method the scope
        /// invokes, such as the lambda registered by ClientRotationCenterOnBeamFactory.
        /// </summary>
        internal ClientRotationCenterOnBeam(
            Sky.Rpc.ObjectReference globalReference, Sky.Rpc.IChannel channel, Sky.Rpc.IScope scope)
        {
            // Takes only the object type and lifetime from the global reference, alongside a new
            // object and null for the other two arguments.
            localReference = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(
                globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);

            genericClient = Sky.Rpc.ClientFactory.CreateClient(channel, scope);

            // Registers a ClientTask creation method under the ITask type name, the interface that
            // Task() returns.
            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.Common.Task.ITask",
                (globalReference_, channel_, scope_) =>
                    new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_));

            // Registers a ServiceTask instance under the same ITask name as a specific service of
            // the scope.
            scope.TryAddSpecificService(
                "Evbera.AutoStar.Common.Task.ITask",
                new Evbera.AutoStar.Common.Task.ServiceTask());

            // Gives the generic client a text formatter for each of the three enumeration types
            // these contracts use; the formatters are the ToString methods at the end of this
            // class.
            genericClient.TryAddEnumerationToStringMethod(
                "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat",
                EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);

            genericClient.TryAddEnumerationToStringMethod(
                "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy",
                EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);

            genericClient.TryAddEnumerationToStringMethod(
                "Evbera.AutoStar.Common.Types.ResultQuality",
                EvberaAutoStarCommonTypesResultQualityToString);
        }


        /// <summary>
        /// Fallback for a proxy that is never destroyed explicitly: collection of the proxy
        /// triggers the same release.
        /// </summary>
        ~ClientRotationCenterOnBeam()
        {
            (this as Sky.Rpc.IClientObject).Destroy();
        }


        public Sky.Rpc.ObjectReference LocalReference => localReference;


        /// <summary>
        /// Explicit interface implementation, so callers must go through IClientObject to release
        /// the object. SuppressFinalize comes after DestroyObject. If DestroyObject throws,
        /// finalization stays enabled and the finalizer will call Destroy again later.
        /// </summary>
        void Sky.Rpc.IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            System.GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Sends the settings as a single parameter named settings. Success is signalled only by
        /// the absence of an exception, since nothing is returned.
        /// </summary>
        public void SetSettings(Settings settings)
        {
            // Every public method follows this sequence: new request, executing object, method
            // name, optional parameters, the call, then the two exception checks, in that order.
            var request = new Sky.Rpc.CallRequest();
            // A new local reference is built from LocalReference for each request instead of
            // placing the field itself in the request.
            request.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "SetSettings";
            // Generalizing checks settings for null before the request is sent, so that check
            // happens locally, not on the remote side.
            var genericSettings = new Sky.Rpc.CallParameter(
                "settings",
                GeneralizeEvberaAutoStarRotationCenterOnBeamSettings(settings));
            request.AddParameter(genericSettings);
            var response = genericClient.PerformCall(request);
            // The CustomException check must run first, because the next check throws
            // UnknownException for any failure at all. For example, a failure with ExceptionType
            // Sky.Exceptions.CustomException raises CustomException here; any other failed
            // response passes this line and raises UnknownException on the next one.
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
        }


        public Settings GetSettings()
        {
            var request = new Sky.Rpc.CallRequest();
            request.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetSettings";
            var response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            // Reached only on success. The return value must be a struct named
            // Evbera.AutoStar.RotationCenterOnBeam.Settings, or the specialize check rejects it.
            return SpecializeEvberaAutoStarRotationCenterOnBeamSettings(response.ReturnValue);
        }


        /// <summary>
        /// Same flow and conversion as GetSettings; only the remote method name differs.
        /// </summary>
        public Settings GetDefaultSettings()
        {
            var request = new Sky.Rpc.CallRequest();
            request.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetDefaultSettings";
            var response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarRotationCenterOnBeamSettings(response.ReturnValue);
        }


        /// <summary>
        /// Converts the reply from a struct whose members 1 to 3 are quality, angle and message.
        /// </summary>
        public Result GetResult()
        {
            var request = new Sky.Rpc.CallRequest();
            request.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetResult";
            var response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarRotationCenterOnBeamResult(response.ReturnValue);
        }


        /// <summary>
        /// Reply is read as a struct with members 1 to 3: image file format, save strategy and root
        /// directory.
        /// </summary>
        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
        {
            var request = new Sky.Rpc.CallRequest();
            request.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetDiagnosticDataSettings";
            var response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(response.ReturnValue);
        }


        /// <summary>
        /// Mirror of GetDiagnosticDataSettings. RootDirectory is checked for null during
        /// generalizing, before the call.
        /// </summary>
        public void SetDiagnosticDataSettings(
            Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
        {
            var request = new Sky.Rpc.CallRequest();
            request.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "SetDiagnosticDataSettings";
            var genericDiagnosticDataSettings = new Sky.Rpc.CallParameter(
                "diagnosticDataSettings",
                GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
            request.AddParameter(genericDiagnosticDataSettings);
            var response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
        }


        /// <summary>
        /// The reply must be an object reference. The accessor it carries is cast to ITask and
        /// returned as is, after a check against transient lifetime.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task()
        {
            var request = new Sky.Rpc.CallRequest();
            request.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "Task";
            var response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeTransientEvberaAutoStarCommonTaskITask(response.ReturnValue);
        }


        /// <summary>
        /// Version arrives as a struct of four Int32 members numbered 1 to 4: Major, Minor, Patch,
        /// Build.
        /// </summary>
        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            var request = new Sky.Rpc.CallRequest();
            request.ExecutingObject = Sky.Rpc.ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetSoftwareVersion";
            var response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarCommonTypesVersion(response.ReturnValue);
        }


        /// <summary>
        /// Enumerations travel as their Int32 value tagged with the enumeration's full name and
        /// Int32 underlying kind. For example, a member with underlying value 2 is sent as 2;
        /// member names are not sent.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
        {
            return new Sky.Rpc.GenericValue(
                new Sky.Rpc.Type(Sky.Rpc.TypeKind.Enumeration)
                    {Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32},
                (int)specificValue);
        }


        /// <summary>
        /// Same encoding as the image file format enumeration, differing only in the type name.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
        {
            return new Sky.Rpc.GenericValue(
                new Sky.Rpc.Type(Sky.Rpc.TypeKind.Enumeration)
                    {Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = Sky.Rpc.TypeKind.Int32},
                (int)specificValue);
        }


        /// <summary>
        /// Numbers members 1 to 3 to match what
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings reads back by number.
        /// RootDirectory goes through GeneralizeString, so a null directory is caught by a second
        /// null check.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Struct, null);
            var genericStructureMatter = new Sky.Rpc.GenericStructureMatter();
            var imageFileFormatMember = new Sky.Rpc.GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericStructureMatter.AddMember(imageFileFormatMember);
            var saveStrategyMember = new Sky.Rpc.GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericStructureMatter.AddMember(saveStrategyMember);
            var rootDirectoryMember = new Sky.Rpc.GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            genericStructureMatter.AddMember(rootDirectoryMember);
            return new Sky.Rpc.GenericValue(
                new Sky.Rpc.Type(Sky.Rpc.TypeKind.Struct, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"),
                genericStructureMatter);
        }


        /// <summary>
        /// Member numbers 1 to 6 must match those used in
        /// SpecializeEvberaAutoStarRotationCenterOnBeamSettings and on the remote side; adding a
        /// field means a new number, not reusing one.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeEvberaAutoStarRotationCenterOnBeamSettings(Settings specificStructure)
        {
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificStructure, Sky.Rpc.TypeKind.Struct, null);
            var genericStructureMatter = new Sky.Rpc.GenericStructureMatter();
            var maximumNumberOfIterationsMember = new Sky.Rpc.GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericStructureMatter.AddMember(maximumNumberOfIterationsMember);
            var maximumAllowedBeamToObjectivePoleAxisAngleMember = new Sky.Rpc.GenericStructureMember(2, "MaximumAllowedBeamToObjectivePoleAxisAngle", GeneralizeDouble(specificStructure.MaximumAllowedBeamToObjectivePoleAxisAngle));
            genericStructureMatter.AddMember(maximumAllowedBeamToObjectivePoleAxisAngleMember);
            var beamDiameterChangeAllowedMember = new Sky.Rpc.GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            genericStructureMatter.AddMember(beamDiameterChangeAllowedMember);
            var magnificationChangeAllowedMember = new Sky.Rpc.GenericStructureMember(4, "MagnificationChangeAllowed", GeneralizeBool(specificStructure.MagnificationChangeAllowed));
            genericStructureMatter.AddMember(magnificationChangeAllowedMember);
            var stageMovementAllowedMember = new Sky.Rpc.GenericStructureMember(5, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            genericStructureMatter.AddMember(stageMovementAllowedMember);
            var checkOnlyMember = new Sky.Rpc.GenericStructureMember(6, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            genericStructureMatter.AddMember(checkOnlyMember);
            return new Sky.Rpc.GenericValue(
                new Sky.Rpc.Type(Sky.Rpc.TypeKind.Struct, "Evbera.AutoStar.RotationCenterOnBeam.Settings"),
                genericStructureMatter);
        }


        /// <summary>
        /// The primitive wrappers pair the value with its TypeKind without converting it.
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
        /// Only the string wrapper checks for null, since string is the only one of these parameter
        /// types that can hold null.
        /// </summary>
        private Sky.Rpc.GenericValue GeneralizeString(string specificValue)
        {
            Sky.Rpc.TypeChecker.CheckValueIsNotNull(specificValue, Sky.Rpc.TypeKind.String, null);
            return new Sky.Rpc.GenericValue(new Sky.Rpc.Type(Sky.Rpc.TypeKind.String), specificValue);
        }


        /// <summary>
        /// Matches the exception type name exactly; only the message is carried into the new
        /// exception, and any other error data is not used.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsCustomException(Sky.Rpc.CallResponse callResponse)
        {
            if(callResponse.IsFailure &&
               callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
            }
        }


        /// <summary>
        /// Catch-all for every failure the previous check did not throw, so it has to stay second.
        /// On success, both checks return without effect.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(Sky.Rpc.CallResponse callResponse)
        {
            if(callResponse.IsFailure)
            {
                throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }


        /// <summary>
        /// Checks the enumeration name and Int32 underlying kind before casting the value back. An
        /// integer with no defined member still converts, as C# enum casts allow.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(
                genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }


        /// <summary>
        /// Same check and cast as the image file format, with this enumeration's name.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(
                genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }


        /// <summary>
        /// Reads members by number, 1 to 3, not by name. The struct name passed to
        /// GetRequiredMemberValue only accompanies the lookup.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(
                genericStructure, Sky.Rpc.TypeKind.Struct, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            // The cast assumes the matter of a checked Struct value is a GenericStructureMatter,
            // as the Generalize methods build it.
            var genericStructureMatter = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
            {ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1)),
             SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2)),
             RootDirectory = SpecializeString(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3)),};
        }


        /// <summary>
        /// Used only for the Quality member of Result; same check and cast pattern as the other
        /// enumerations.
        /// </summary>
        private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(
                genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", Sky.Rpc.TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
        }


        /// <summary>
        /// Members 1 to 4 map to Major, Minor, Patch and Build, each read as Int32.
        /// </summary>
        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(
                genericStructure, Sky.Rpc.TypeKind.Struct, "Evbera.AutoStar.Common.Types.Version");
            var genericStructureMatter = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.Version
            {Major = SpecializeInt32(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 1)),
             Minor = SpecializeInt32(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 2)),
             Patch = SpecializeInt32(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 3)),
             Build = SpecializeInt32(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 4)),};
        }


        /// <summary>
        /// Member 1 is an enumeration, 2 a double, 3 a string; a reply missing any of them fails in
        /// GetRequiredMemberValue.
        /// </summary>
        private Result SpecializeEvberaAutoStarRotationCenterOnBeamResult(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(
                genericStructure, Sky.Rpc.TypeKind.Struct, "Evbera.AutoStar.RotationCenterOnBeam.Result");
            var genericStructureMatter = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Result
            {Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Result", genericStructureMatter, 1)),
             BeamToObjectivePoleAxisAngle = SpecializeDouble(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Result", genericStructureMatter, 2)),
             Message = SpecializeString(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Result", genericStructureMatter, 3)),};
        }


        /// <summary>
        /// Inverse of GeneralizeEvberaAutoStarRotationCenterOnBeamSettings, shared by GetSettings
        /// and GetDefaultSettings.
        /// </summary>
        private Settings SpecializeEvberaAutoStarRotationCenterOnBeamSettings(Sky.Rpc.GenericValue genericStructure)
        {
            Sky.Rpc.TypeChecker.Check(
                genericStructure, Sky.Rpc.TypeKind.Struct, "Evbera.AutoStar.RotationCenterOnBeam.Settings");
            var genericStructureMatter = (Sky.Rpc.GenericStructureMatter)genericStructure.Matter;
            return new Settings
            {MaximumNumberOfIterations = SpecializeInt32(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 1)),
             MaximumAllowedBeamToObjectivePoleAxisAngle = SpecializeDouble(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 2)),
             BeamDiameterChangeAllowed = SpecializeBool(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 3)),
             MagnificationChangeAllowed = SpecializeBool(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 4)),
             StageMovementAllowed = SpecializeBool(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 5)),
             CheckOnly = SpecializeBool(
                    Sky.Rpc.StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.RotationCenterOnBeam.Settings", genericStructureMatter, 6)),};
        }


        /// <summary>
        /// The kind check precedes the unboxing cast, which needs the boxed value to be exactly a
        /// bool; the same holds for the double, int and string readers below.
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


        /// <summary>
        /// An Int32 kind is required; a boxed value of another numeric type would not unbox to int.
        /// </summary>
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
        /// The cast to ITask happens before the lifetime check, so an accessor of another type
        /// fails with a cast error before the reference's lifetime is examined.
        /// </summary>
        private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(Sky.Rpc.GenericValue genericReference)
        {
            Sky.Rpc.TypeChecker.Check(
                genericReference, Sky.Rpc.TypeKind.Reference);
            var genericObjectReference = (Sky.Rpc.ObjectReference)genericReference.Matter;
            var specificObjectReference = (Evbera.AutoStar.Common.Task.ITask)genericObjectReference.ObjectAccessor;
            Sky.Rpc.ObjectReferenceChecker.Check(
                genericObjectReference, Sky.Rpc.ObjectLifetime.Transient);
            return specificObjectReference;
        }


        /// <summary>
        /// Formatter registered in the constructor. Enum.ToString yields the member name, or the
        /// number as text when no member has that value, so 7 becomes "7".
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(
                genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", Sky.Rpc.TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }


        /// <summary>
        /// Same as the image file format formatter, for the save strategy enumeration.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(
                genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", Sky.Rpc.TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }


        /// <summary>
        /// Same as the formatter above, for ResultQuality, the type of Result.Quality.
        /// </summary>
        private string EvberaAutoStarCommonTypesResultQualityToString(Sky.Rpc.GenericValue genericValue)
        {
            Sky.Rpc.TypeChecker.Check(
                genericValue, Sky.Rpc.TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", Sky.Rpc.TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
    }
}
