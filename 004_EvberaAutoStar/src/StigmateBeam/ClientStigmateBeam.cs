/*
 * Client-side proxy that turns each IStigmateBeam method into a named call over a Sky channel.
 * Each public method builds a CallRequest addressed through the stored local reference, converts
 * any argument into a GenericValue tree with a Generalize helper, and sends it through the single
 * IClient. It then runs the response through the two exception helpers and converts the return
 * value back with a Specialize helper. The constructor must run first, because it creates the
 * reference and client that every call uses and registers the task and enumeration handlers.
 * Destroy, or failing that the finalizer, releases the object on the other side.
 */
using Sky.Rpc;
using Sky.CallContext.Clients;
using Sky.Exceptions.Infrastructure;

namespace Evbera.AutoStar.StigmateBeam
{
    internal class ClientStigmateBeam : IClientObject, IStigmateBeam
    {
        /// <summary>
        /// Target of every call and of the final DestroyObject. It is built once in the constructor
        /// from the global reference's object type and lifetime.
        /// </summary>
        private readonly ObjectReference localReference;
        /// <summary>
        /// One IClient created from the constructor's channel and scope. It performs every call and
        /// the release, and holds the enumeration-to-string handlers registered below.
        /// </summary>
        private readonly IClient genericClient;

        internal ClientStigmateBeam(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // Only ObjectType and ObjectLifetime are taken from globalReference, and the local
            // reference gets its own accessor object. The global reference itself is not stored.
            this.localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            this.genericClient = ClientFactory.CreateClient(channel, scope);
            // Registers, under the ITask interface name, a delegate that builds a ClientTask from
            // a reference, channel and scope; it has the same shape ClientStigmateBeamFactory uses
            // for this class. Task() casts the accessor of its returned reference to ITask. This
            // runs on every construction, so the same name is offered to the scope again each
            // time.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", delegate(ObjectReference globalReference_, IChannel channel_, IScope scope_) { return new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_); });
            // Pairs the same interface name with a ServiceTask instance, added to the scope
            // alongside the client factory above.
            scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            // Each handler is keyed by the enumeration's full name string. That is the same string
            // the Generalize helpers write into the Type and the Specialize helpers check, so a
            // rename has to change all of them together.
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Destroy suppresses finalization only after DestroyObject has returned, so this runs for
        /// an object collected without a completed release. The release request then goes out from
        /// the finalizer thread.
        /// </summary>
        ~ClientStigmateBeam()
        {
            ((IClientObject)this).Destroy();
        }


        /// <summary>
        /// Each call method addresses its request through
        /// ObjectReferenceFactory.CreateLocalReference applied to this value, not through the field
        /// directly.
        /// </summary>
        public ObjectReference LocalReference
        {
            get
            {
                return this.localReference;
            }
        }


        /// <summary>
        /// Asks the remote side to release the object behind localReference, and keeps the
        /// finalizer from calling it again later.
        /// </summary>
        void IClientObject.Destroy()
        {
            this.genericClient.DestroyObject(this.localReference);
            // Because this comes after DestroyObject, a release that throws leaves finalization in
            // place, and the finalizer tries the release once more.
            System.GC.SuppressFinalize(this);
        }


        /// <summary>
        /// The Settings argument is flattened by GeneralizeEvberaAutoStarStigmateBeamSettings
        /// before PerformCall. A null argument therefore fails in that conversion, through the
        /// checker or the first member read, and no request goes out.
        /// </summary>
        public void SetSettings(Evbera.AutoStar.StigmateBeam.Settings settings)
        {
            CallRequest callRequest = new CallRequest();
            // A fresh reference is derived from LocalReference for each request; all eight call
            // methods repeat this step.
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            // The call is identified only by this text. Renaming the C# method leaves the string
            // unchanged unless it is edited as well.
            callRequest.MethodName = "SetSettings";
            CallParameter settings_ = new CallParameter("settings", GeneralizeEvberaAutoStarStigmateBeamSettings(settings));
            callRequest.AddParameter(settings_);

            // The response carries both the return value and any error data. Nothing is read from
            // it until the two helpers below have seen it.
            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            // Order matters here. The custom helper throws only for a failure of its named type,
            // while the next one throws UnknownException for any failure. Swapping them would turn
            // every CustomException into UnknownException. A successful response passes both
            // helpers.
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }


        public Evbera.AutoStar.StigmateBeam.Settings GetSettings()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "GetSettings";

            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // ReturnValue is rebuilt member by member into a new Settings object, reading each of
            // the five members through GetRequiredMemberValue.
            return SpecializeEvberaAutoStarStigmateBeamSettings(callResponse.ReturnValue);
        }


        /// <summary>
        /// Same exchange as GetSettings under a different method name. The reply goes through the
        /// same Settings specializer, so each call returns its own newly built Settings object.
        /// </summary>
        public Evbera.AutoStar.StigmateBeam.Settings GetDefaultSettings()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "GetDefaultSettings";

            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            return SpecializeEvberaAutoStarStigmateBeamSettings(callResponse.ReturnValue);
        }


        public Evbera.AutoStar.StigmateBeam.Result GetResult()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "GetResult";

            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // The Result is built from three members: a quality enumeration, the condenser
            // astigmatism as a Double and a message String.
            return SpecializeEvberaAutoStarStigmateBeamResult(callResponse.ReturnValue);
        }


        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "GetDiagnosticDataSettings";

            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // Member 1 comes back as an image file format enumeration, 2 as a save strategy and 3
            // as the root directory string.
            return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(callResponse.ReturnValue);
        }


        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "SetDiagnosticDataSettings";
            // Goes through the same structure generalizer whose null check covers the argument and
            // its RootDirectory string.
            CallParameter diagnosticDataSettings_ = new CallParameter("diagnosticDataSettings", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
            callRequest.AddParameter(diagnosticDataSettings_);

            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }


        /// <summary>
        /// Unlike the other getters, this reply is a reference, not a value. It is converted by the
        /// transient reference specializer, which hands back the object behind that reference as
        /// ITask.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "Task";

            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            return SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
        }


        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "GetSoftwareVersion";

            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // Version comes back as four Int32 members; it is only ever read here, never sent.
            return SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
        }


        /// <summary>
        /// Sends the enumeration as its Int32 number, tagged with the full type name. For example,
        /// a value whose underlying number is 2 travels as an Enumeration GenericValue with Int32
        /// payload 2.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
        {
            Type type = new Type(TypeKind.Enumeration);
            type.Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat";
            type.EnumerationUnderlyingTypeKind = TypeKind.Int32;

            return new GenericValue(type, (System.Int32)specificValue);
        }


        /// <summary>
        /// Same encoding as the image file format above, under the save strategy's type name.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
        {
            Type type = new Type(TypeKind.Enumeration);
            type.Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy";
            type.EnumerationUnderlyingTypeKind = TypeKind.Int32;

            return new GenericValue(type, (System.Int32)specificValue);
        }


        /// <summary>
        /// Flattens DiagnosticDataSettings into numbered members: 1 image file format, 2 save
        /// strategy, 3 root directory. SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings
        /// reads back these same numbers, so adding or reordering a member needs both methods
        /// changed together.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            GenericStructureMatter structureMatter = new GenericStructureMatter();
            GenericStructureMember member1 = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            structureMatter.AddMember(member1);

            GenericStructureMember member2 = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            structureMatter.AddMember(member2);

            // RootDirectory passes through GeneralizeString and its null check. The two
            // enumeration members are value types and get no such check.
            GenericStructureMember member3 = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            structureMatter.AddMember(member3);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), structureMatter);
        }


        /// <summary>
        /// Member numbers 1 to 5 here pair with the reads in
        /// SpecializeEvberaAutoStarStigmateBeamSettings. For example, MaximumNumberOfIterations 10
        /// with CheckOnly true becomes member 1 holding Int32 10 and member 5 holding Boolean true,
        /// and the other three are filled the same way.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarStigmateBeamSettings(Evbera.AutoStar.StigmateBeam.Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            GenericStructureMatter structureMatter = new GenericStructureMatter();
            GenericStructureMember member1 = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            structureMatter.AddMember(member1);

            GenericStructureMember member2 = new GenericStructureMember(2, "MaximumAllowedCondenserAstigmatism", GeneralizeDouble(specificStructure.MaximumAllowedCondenserAstigmatism));
            structureMatter.AddMember(member2);

            GenericStructureMember member3 = new GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            structureMatter.AddMember(member3);

            GenericStructureMember member4 = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            structureMatter.AddMember(member4);

            GenericStructureMember member5 = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            structureMatter.AddMember(member5);

            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.StigmateBeam.Settings"), structureMatter);
        }


        /// <summary>
        /// The Boolean, Double and Int32 wrappers take value types that cannot be null, so they
        /// have no null check. Only GeneralizeString and the two structure generalizers call
        /// CheckValueIsNotNull.
        /// </summary>
        private GenericValue GeneralizeBool(System.Boolean specificValue)
        {
            return new GenericValue(new Type(TypeKind.Boolean), specificValue);
        }


        private GenericValue GeneralizeDouble(System.Double specificValue)
        {
            return new GenericValue(new Type(TypeKind.Double), specificValue);
        }


        private GenericValue GeneralizeInt32(System.Int32 specificValue)
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }


        private GenericValue GeneralizeString(System.String specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);

            return new GenericValue(new Type(TypeKind.String), specificValue);
        }


        /// <summary>
        /// Throws only for a failed response whose ExceptionType text equals the CustomException
        /// name, and it copies just the message. For example, a failure typed as CustomException
        /// with message M becomes a local CustomException(M). A success, or any other failure type,
        /// falls through to the next helper.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                if (callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
                {
                    throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
                }
            }
        }


        /// <summary>
        /// Catch-all for failures. Any response still marked as failed after the custom check
        /// becomes an UnknownException carrying the error message, whatever its ExceptionType was.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }


        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            // The value is checked as an Int32-backed enumeration with exactly this type name
            // before the boxed number is cast back to the enum.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);

            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }


        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);

            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }


        /// <summary>
        /// Reads members 1 to 3 by number, mirroring the generalizer. Each member goes through the
        /// specializer for its own kind.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            GenericStructureMatter structureMatter = (GenericStructureMatter)genericStructure.Matter;
            Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure = new Evbera.AutoStar.Common.Types.DiagnosticDataSettings();
            specificStructure.ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 1));
            specificStructure.SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 2));
            specificStructure.RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 3));

            return specificStructure;
        }


        private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);

            return (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
        }


        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
            GenericStructureMatter structureMatter = (GenericStructureMatter)genericStructure.Matter;
            Evbera.AutoStar.Common.Types.Version specificStructure = new Evbera.AutoStar.Common.Types.Version();
            // Members 1 to 4 fill Major, Minor, Patch and Build in that order.
            specificStructure.Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMatter, 1));
            specificStructure.Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMatter, 2));
            specificStructure.Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMatter, 3));
            specificStructure.Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMatter, 4));

            return specificStructure;
        }


        private Evbera.AutoStar.StigmateBeam.Result SpecializeEvberaAutoStarStigmateBeamResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.StigmateBeam.Result");
            GenericStructureMatter structureMatter = (GenericStructureMatter)genericStructure.Matter;
            Evbera.AutoStar.StigmateBeam.Result specificStructure = new Evbera.AutoStar.StigmateBeam.Result();
            // Member 1 is specialized as the ResultQuality enumeration, whose ToString handler was
            // registered in the constructor.
            specificStructure.Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Result", structureMatter, 1));
            specificStructure.CondenserAstigmatism = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Result", structureMatter, 2));
            specificStructure.Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Result", structureMatter, 3));

            return specificStructure;
        }


        /// <summary>
        /// The numbers read here must match the ones GeneralizeEvberaAutoStarStigmateBeamSettings
        /// writes. A member added on one side only would be read from or written to the wrong slot.
        /// </summary>
        private Evbera.AutoStar.StigmateBeam.Settings SpecializeEvberaAutoStarStigmateBeamSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.StigmateBeam.Settings");
            GenericStructureMatter structureMatter = (GenericStructureMatter)genericStructure.Matter;
            Evbera.AutoStar.StigmateBeam.Settings specificStructure = new Evbera.AutoStar.StigmateBeam.Settings();
            specificStructure.MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Settings", structureMatter, 1));
            specificStructure.MaximumAllowedCondenserAstigmatism = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Settings", structureMatter, 2));
            specificStructure.BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Settings", structureMatter, 3));
            specificStructure.StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Settings", structureMatter, 4));
            specificStructure.CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.StigmateBeam.Settings", structureMatter, 5));

            return specificStructure;
        }


        private System.Boolean SpecializeBool(GenericValue genericValue)
        {
            // Each primitive specializer checks the kind first and then unboxes Value with a cast
            // to the exact CLR type.
            TypeChecker.Check(genericValue, TypeKind.Boolean);

            return (System.Boolean)genericValue.Value;
        }


        private System.Double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);

            return (System.Double)genericValue.Value;
        }


        private System.Int32 SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);

            return (System.Int32)genericValue.Value;
        }


        private System.String SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);

            return (System.String)genericValue.Value;
        }


        /// <summary>
        /// The ObjectReference is taken from Matter, not from Value. Its ObjectAccessor is returned
        /// as ITask after ObjectReferenceChecker has been given the reference together with the
        /// Transient lifetime.
        /// </summary>
        private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.Reference);
            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            Evbera.AutoStar.Common.Task.ITask specificObject = (Evbera.AutoStar.Common.Task.ITask)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);

            return specificObject;
        }


        /// <summary>
        /// These three methods are the handlers registered in the constructor. Each checks the
        /// enumeration type and returns Enum.ToString of the value, which gives the member name, or
        /// the number as digits when no member has that value.
        /// </summary>
        private System.String EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);

            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }


        private System.String EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);

            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }


        private System.String EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);

            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
    }
} // namespace Evbera.AutoStar.StigmateBeam
