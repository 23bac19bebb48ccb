/*
 * Acts as a client-side proxy for a remote focus-beam object. Each public method builds a
 * CallRequest that names the remote method and targets a fresh copy of this proxy's local
 * reference, and sends it through the generic client. It then turns a failed response into an
 * exception and converts the returned GenericValue back into a typed result. Outgoing arguments
 * pass through the Generalize helpers, which wrap values and structures with numbered members;
 * incoming values pass through the Specialize helpers, which check the type and read members back
 * by the same numbers. The constructor registers the ITask factory, the ITask service and the
 * enum-to-string converters; Destroy, or else the finalizer, hands the local reference to the
 * client's DestroyObject.
 */
#pragma warning disable CS0108
using Sky.Rpc;
using SpecificLibrary = Evbera.AutoStar.FocusBeam;

namespace Evbera.AutoStar.FocusBeam
{
    /// <summary>
    /// Implements both the client-object contract, used for lifetime, and IFocusBeam, used for
    /// calls. ClientFocusBeamFactory builds instances from a global reference, a channel and a
    /// scope through the factory method it registers.
    /// </summary>
    internal class ClientFocusBeam : IClientObject, IFocusBeam
    {
    #region constructors, client object, etc.

        /// <summary>
        /// Identifies this proxy to the generic client. Every call copies it into the request's
        /// ExecutingObject, and Destroy passes it to DestroyObject.
        /// </summary>
        private readonly ObjectReference localReference;
        /// <summary>
        /// Performs every remote call and holds the enum-to-string converters added in the
        /// constructor. It is built from the same channel and scope the proxy received.
        /// </summary>
        private readonly IClient genericClient;

        internal ClientFocusBeam(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // Only the object type and lifetime are taken from the global reference; the global
            // reference itself is not stored.
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);

            // Registers a factory under the ITask type name that builds ClientTask proxies from a
            // global reference, a channel and a scope. It has the same shape as the factory
            // ClientFocusBeamFactory registers for this class, and Task() returns ITask objects.
            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.Common.Task.ITask",
                (globalReference_, channel_, scope_) => new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_));

            // Also registers a ServiceTask instance with the scope under the same ITask type name.
            scope.TryAddSpecificService(
                "Evbera.AutoStar.Common.Task.ITask",
                new Evbera.AutoStar.Common.Task.ServiceTask());


            // Each registration maps an enumeration type name to one of the converters at the end
            // of the class. Together the three cover every enumeration this class sends or
            // receives: image file format, save strategy and result quality.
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
        /// Runs only when Destroy was not called, because Destroy suppresses finalization; in that
        /// case it runs the same Destroy.
        /// </summary>
        ~ClientFocusBeam()
        {
            (this as IClientObject).Destroy();
        }
        public ObjectReference LocalReference
        {
            get { return localReference; }
        }
        /// <summary>
        /// Explicit interface implementation, so callers need an IClientObject reference to reach
        /// it. If DestroyObject throws, SuppressFinalize is not reached and the finalizer will run
        /// Destroy again later.
        /// </summary>
        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            System.GC.SuppressFinalize(this);
        }

    #endregion
    #region SetSettings method

        /// <summary>
        /// Generalizes the settings before anything is sent, so a null argument is rejected by
        /// TypeChecker locally. The response has no return value, so only its failure state is
        /// examined.
        /// </summary>
        public void SetSettings(SpecificLibrary.Settings settings)
        {
            var callRequest = new CallRequest();
            // Each request gets a new reference built from LocalReference rather than the shared
            // field instance itself.
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "SetSettings";
            // The parameter name must match the remote method's parameter name, because the
            // request carries it as a plain string.
            var callParameter0 = new CallParameter("settings", GeneralizeEvberaAutoStarFocusBeamSettings(settings));
            callRequest.AddParameter(callParameter0);

            CallResponse callResponse = genericClient.PerformCall(callRequest);

            // These two checks must run in this order. The second one throws UnknownException for
            // any failure, so swapping them would turn every CustomException into
            // UnknownException. Example: a failure whose ExceptionType is
            // Sky.Exceptions.CustomException and whose Message is m throws CustomException(m); a
            // failure of any other type throws UnknownException(m).
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

    #endregion
    #region GetSettings method

        /// <summary>
        /// The return value is specialized only after both failure checks, so the Settings reader
        /// only ever sees the value of a successful response.
        /// </summary>
        public SpecificLibrary.Settings GetSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSettings";

            CallResponse callResponse = genericClient.PerformCall(callRequest);

            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // ReturnValue must be a Settings structure that holds members 1 to 5 with the expected
            // kinds; otherwise the checks in SpecializeEvberaAutoStarFocusBeamSettings throw.
            return SpecializeEvberaAutoStarFocusBeamSettings(callResponse.ReturnValue);
        }

    #endregion
    #region GetDefaultSettings method

        /// <summary>
        /// Differs from GetSettings only in the remote method name, and its result is decoded by
        /// the same Settings reader.
        /// </summary>
        public SpecificLibrary.Settings GetDefaultSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetDefaultSettings";

            CallResponse callResponse = genericClient.PerformCall(callRequest);

            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            return SpecializeEvberaAutoStarFocusBeamSettings(callResponse.ReturnValue);
        }

    #endregion
    #region GetResult method

        /// <summary>
        /// The result is decoded from members 1 to 4: quality as a ResultQuality enumeration, two
        /// doubles for the beam diameter and its deviation, and a message string.
        /// </summary>
        public SpecificLibrary.Result GetResult()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetResult";

            CallResponse callResponse = genericClient.PerformCall(callRequest);

            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            return SpecializeEvberaAutoStarFocusBeamResult(callResponse.ReturnValue);
        }

    #endregion
    #region GetDiagnosticDataSettings method

        /// <summary>
        /// The result is decoded from three members: the image file format enumeration, the save
        /// strategy enumeration and the root directory string.
        /// </summary>
        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetDiagnosticDataSettings";

            CallResponse callResponse = genericClient.PerformCall(callRequest);

            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callResponse.ReturnValue);
        }

    #endregion
    #region SetDiagnosticDataSettings method

        /// <summary>
        /// A null structure or a null RootDirectory is rejected while generalizing, before the call
        /// is sent.
        /// </summary>
        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "SetDiagnosticDataSettings";
            var callParameter0 = new CallParameter("diagnosticDataSettings", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
            callRequest.AddParameter(callParameter0);

            CallResponse callResponse = genericClient.PerformCall(callRequest);

            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

    #endregion
    #region Task method

        /// <summary>
        /// Returns an object rather than a value: the response must carry an object reference with
        /// Transient lifetime whose accessor is an ITask.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "Task";

            CallResponse callResponse = genericClient.PerformCall(callRequest);

            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
        }

    #endregion
    #region GetSoftwareVersion method

        /// <summary>
        /// The version is decoded from four Int32 members numbered 1 to 4: Major, Minor, Patch and
        /// Build.
        /// </summary>
        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSoftwareVersion";

            CallResponse callResponse = genericClient.PerformCall(callRequest);

            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
        }

    #endregion
    #region Generalization and Specialization methods called from this class' methods

        /// <summary>
        /// Sends the enumeration as its int value, tagged with the enum's type name and the
        /// Integer32Bit underlying kind. Example: a member whose numeric value is 2 travels as 2.
        /// This helper and the next one are used only by the DiagnosticDataSettings generalizer.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue) { var type_ = new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Integer32Bit, };
            return new GenericValue(type_, (int)specificValue);
        }
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue) { var type_ = new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Integer32Bit, };
            return new GenericValue(type_, (int)specificValue);
        }
        /// <summary>
        /// Rejects a null structure first, then adds members 1 to 3 in field order. The reader for
        /// DiagnosticDataSettings fetches them by the same numbers, so the number-to-field mapping
        /// must stay identical on both sides.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            var genericStructureMatter = new GenericStructureMatter();
            var member0 = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericStructureMatter.AddMember(member0);
            var member1 = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericStructureMatter.AddMember(member1);
            // GeneralizeString throws on a null RootDirectory, so the structure can only be sent
            // with a non-null directory.
            var member2 = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            genericStructureMatter.AddMember(member2);

            return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructureMatter);
        }
        /// <summary>
        /// Only the structure itself needs a null check here. Its fields are doubles, an Int32 and
        /// bools, none of which can be null.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarFocusBeamSettings(SpecificLibrary.Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            var genericStructureMatter = new GenericStructureMatter();
            // Numbers 1 to 5 must stay the same as in SpecializeEvberaAutoStarFocusBeamSettings,
            // which reads each field by the same number.
            var member0 = new GenericStructureMember(1, "DesiredBeamDiameter", GeneralizeDouble(specificStructure.DesiredBeamDiameter));
            genericStructureMatter.AddMember(member0);
            var member1 = new GenericStructureMember(2, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            genericStructureMatter.AddMember(member1);
            var member2 = new GenericStructureMember(3, "BeamDiameterTolerance", GeneralizeDouble(specificStructure.BeamDiameterTolerance));
            genericStructureMatter.AddMember(member2);
            var member3 = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            genericStructureMatter.AddMember(member3);
            var member4 = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            genericStructureMatter.AddMember(member4);

            // The type name must equal the name SpecializeEvberaAutoStarFocusBeamSettings checks,
            // or reading the settings back fails its type check.
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.FocusBeam.Settings"), genericStructureMatter);
        }
        /// <summary>
        /// The bool, double and Int32 helpers only tag the value with its kind; being value types,
        /// they need no null check.
        /// </summary>
        private GenericValue GeneralizeBool(bool specificValue) { var type_ = new Sky.Rpc.Type(TypeKind.Bool); return new GenericValue(type_, specificValue); }
        private GenericValue GeneralizeDouble(double specificValue) { var type_ = new Sky.Rpc.Type(TypeKind.Double); return new GenericValue(type_, specificValue); }
        private GenericValue GeneralizeInt32(int specificValue) { var type_ = new Sky.Rpc.Type(TypeKind.Integer32Bit); return new GenericValue(type_, specificValue); }
        /// <summary>
        /// The only scalar helper with a null check, because string is a reference type.
        /// </summary>
        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
            var type_ = new Sky.Rpc.Type(TypeKind.String);
            return new GenericValue(type_, specificValue);
        }

        /// <summary>
        /// Throws only when the response failed with exactly this exception type name. The
        /// &amp;&amp; ensures ErrorData is read only when the response is a failure. A success, or
        /// a failure of any other type, falls through to the next check.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
                throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
        }
        /// <summary>
        /// Catch-all for any failure the specific check left. It carries over only the remote
        /// message and does nothing on success.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
                throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
        }
        /// <summary>
        /// The enum readers check the kind, the exact enum type name and the Integer32Bit
        /// underlying kind before casting the value to the enum.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Integer32Bit);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }
        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Integer32Bit);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }
        /// <summary>
        /// After the structure type check, each member is fetched by number through
        /// GetRequiredMemberValue, which is also given the structure name. Each member is then
        /// passed to the reader for its own kind.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            var genericStructureMatter = (genericStructure.Matter as GenericStructureMatter);

            var specificStructure = new Evbera.AutoStar.Common.Types.DiagnosticDataSettings();
            specificStructure.ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 1));
            specificStructure.SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 2));
            specificStructure.RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", genericStructureMatter, 3));

            return specificStructure;
        }
        /// <summary>
        /// Used only for the Quality member of a Result.
        /// </summary>
        private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Integer32Bit);
            return (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
        }
        /// <summary>
        /// All four members must be Int32 values, numbered 1 to 4 in Major, Minor, Patch, Build
        /// order.
        /// </summary>
        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
            var genericStructureMatter = (genericStructure.Matter as GenericStructureMatter);

            var specificStructure = new Evbera.AutoStar.Common.Types.Version();
            specificStructure.Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 1));
            specificStructure.Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 2));
            specificStructure.Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 3));
            specificStructure.Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 4));

            return specificStructure;
        }
        /// <summary>
        /// Member 1 must be a ResultQuality enumeration, members 2 and 3 doubles, and member 4 a
        /// string.
        /// </summary>
        private SpecificLibrary.Result SpecializeEvberaAutoStarFocusBeamResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.FocusBeam.Result");
            var genericStructureMatter = (genericStructure.Matter as GenericStructureMatter);

            var specificStructure = new SpecificLibrary.Result();
            specificStructure.Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Result", genericStructureMatter, 1));
            specificStructure.BeamDiameter = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Result", genericStructureMatter, 2));
            specificStructure.BeamDiameterDeviation = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Result", genericStructureMatter, 3));
            specificStructure.Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Result", genericStructureMatter, 4));

            return specificStructure;
        }
        /// <summary>
        /// Mirrors GeneralizeEvberaAutoStarFocusBeamSettings: member 2 must be Int32, members 4 and
        /// 5 Bool, and members 1 and 3 Double.
        /// </summary>
        private SpecificLibrary.Settings SpecializeEvberaAutoStarFocusBeamSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.FocusBeam.Settings");
            var genericStructureMatter = (genericStructure.Matter as GenericStructureMatter);

            var specificStructure = new SpecificLibrary.Settings();
            specificStructure.DesiredBeamDiameter = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Settings", genericStructureMatter, 1));
            specificStructure.MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Settings", genericStructureMatter, 2));
            specificStructure.BeamDiameterTolerance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Settings", genericStructureMatter, 3));
            specificStructure.StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Settings", genericStructureMatter, 4));
            specificStructure.CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.FocusBeam.Settings", genericStructureMatter, 5));

            return specificStructure;
        }
        /// <summary>
        /// Each scalar reader checks the kind with TypeChecker before the cast, so a value of the
        /// wrong kind is caught at the check.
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
        private int SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Integer32Bit);
            return (int)genericValue.Value;
        }
        private string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (string)genericValue.Value;
        }
        /// <summary>
        /// The accessor is cast to ITask before the lifetime is checked; only Transient references
        /// pass ObjectReferenceChecker.
        /// </summary>
        private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);

            var objectReference = (ObjectReference)genericReference.Matter;

            var specificReference = (Evbera.AutoStar.Common.Task.ITask)objectReference.ObjectAccessor;

            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);

            return specificReference;
        }

        /// <summary>
        /// These are the converters registered in the constructor. Each checks the full enum type,
        /// then returns the name from the enum's ToString, or the number as text when no member has
        /// that value.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Integer32Bit);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }
        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Integer32Bit);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }
        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Integer32Bit);
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
    #endregion
    }
}
#pragma warning restore
