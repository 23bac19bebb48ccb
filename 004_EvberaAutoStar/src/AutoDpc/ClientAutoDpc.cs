/*
 * Client-side proxy that turns each IAutoDpc method into a remote call. Each method builds a
 * CallRequest that names the method and points at the remote object, converts any argument into a
 * generic value and sends the request through a generic client. It then turns a failed response
 * into an exception and converts the return value back into a typed result. ClientAutoDpcFactory
 * registers a constructor for the proxy in a scope and asks that scope for the primary object over
 * a channel. Generalize and Specialize methods are paired by member number for each structure, so
 * both halves of a pair must change together. ClientAutoDpcWithCallContext wraps any IAutoDpc so
 * that each call runs with a given call context in place.
 */
using System;
using Sky.Rpc;
using Sky.CallContext;
using Sky.CallContext.Clients;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using Type = Sky.Rpc.Type;

namespace Evbera.AutoStar.AutoDpc
{
    /// <summary>
    /// Holds one remote object reference and one generic client for its whole life. Every public
    /// method follows the same request, check and convert pattern through
    /// genericClient.PerformCall. The remote object is released either by an explicit Destroy or,
    /// failing that, by the finalizer.
    /// </summary>
    internal class ClientAutoDpc : IClientObject, IAutoDpc
    {
        /// <summary>
        /// Built from the global reference's object type and lifetime around a new placeholder
        /// object. It is the base for the ExecutingObject of every request and is the reference
        /// handed to DestroyObject.
        /// </summary>
        private readonly ObjectReference localReference;
        /// <summary>
        /// Created over the channel and scope given to the constructor. It performs every call and
        /// the final DestroyObject, and it receives the enumeration to-string methods registered in
        /// the constructor.
        /// </summary>
        private readonly IClient genericClient;

        /// <summary>
        /// The constructor does more than store its fields. It registers, under the ITask interface
        /// name, a factory producing ClientTask and a ServiceTask service in the scope. It also
        /// gives the generic client a way to turn values of three enumerations into text. These
        /// TryAdd calls run on every construction with the same keys.
        /// </summary>
        internal ClientAutoDpc(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new Object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);
            // This registration lets the scope build a ClientTask for ITask references, such as
            // those returned by Task and Task_2.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (globalReference_, channel_, scope_) => new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_));
            scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            // The three formatters are defined at the end of this class. Each checks the
            // enumeration name before converting, so a value of another enumeration is rejected
            // rather than printed under the wrong type.
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Runs only when Destroy was never called, because Destroy suppresses finalization. It
        /// releases the remote object through the same Destroy path.
        /// </summary>
        ~ClientAutoDpc()
        {
            ((IClientObject)this).Destroy();
        }

        public ObjectReference LocalReference
        {
            get { return this.localReference; }
        }

        /// <summary>
        /// Explicit interface implementation, so callers reach it only through IClientObject.
        /// Suppressing finalization after DestroyObject stops the finalizer from destroying the
        /// same reference a second time. If DestroyObject throws, SuppressFinalize is skipped and
        /// the finalizer still runs later.
        /// </summary>
        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sends the settings as a single structure parameter named settings. The remote method
        /// returns nothing, so only the failure checks follow the call.
        /// </summary>
        public void SetSettings(Settings settings)
        {
            CallRequest genericRequest = new CallRequest();
            // A new reference is built from LocalReference for each request rather than passing
            // the field object itself.
            genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericRequest.MethodName = "SetSettings";
            // Conversion happens before PerformCall. A null settings object is therefore rejected
            // in GeneralizeEvberaAutoStarAutoDpcSettings, and no request is sent.
            CallParameter genericParameter = new CallParameter("settings", GeneralizeEvberaAutoStarAutoDpcSettings(settings));
            genericRequest.AddParameter(genericParameter);
            CallResponse genericResponse = genericClient.PerformCall(genericRequest);
            // Order matters here. The next check throws UnknownException for any failure, so this
            // custom-exception check must come first. For a failed response whose ExceptionType is
            // Sky.Exceptions.CustomException, a CustomException carrying the remote message is
            // raised. Any other failure falls through to UnknownException.
            SpecializeAndThrowSkyExceptionsCustomException(genericResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericResponse);
        }

        /// <summary>
        /// Decodes the reply with the same member numbers that SetSettings uses when sending. A
        /// Settings value read here can therefore be sent back unchanged.
        /// </summary>
        public Settings GetSettings()
        {
            CallRequest genericRequest = new CallRequest();
            genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericRequest.MethodName = "GetSettings";
            CallResponse genericResponse = genericClient.PerformCall(genericRequest);
            SpecializeAndThrowSkyExceptionsCustomException(genericResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericResponse);
            // Conversion runs only after both failure checks. A failed response never reaches the
            // decoder, so its ReturnValue is never read.
            return SpecializeEvberaAutoStarAutoDpcSettings(genericResponse.ReturnValue); 
        }

        /// <summary>
        /// Same wire shape as GetSettings; only the remote method name differs.
        /// </summary>
        public Settings GetDefaultSettings()
        {
            CallRequest genericRequest = new CallRequest();
            genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericRequest.MethodName = "GetDefaultSettings";
            CallResponse genericResponse = genericClient.PerformCall(genericRequest);
            SpecializeAndThrowSkyExceptionsCustomException(genericResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericResponse);
            return SpecializeEvberaAutoStarAutoDpcSettings(genericResponse.ReturnValue); 
        }

        /// <summary>
        /// The Result reply is decoded from four numbered members: quality, misalignment distance,
        /// centering error and message. The quality member is an enumeration and is checked by
        /// name.
        /// </summary>
        public Result GetResult()
        {
            CallRequest genericRequest = new CallRequest();
            genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericRequest.MethodName = "GetResult";
            CallResponse genericResponse = genericClient.PerformCall(genericRequest);
            SpecializeAndThrowSkyExceptionsCustomException(genericResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericResponse);
            return SpecializeEvberaAutoStarAutoDpcResult(genericResponse.ReturnValue); 
        }

        /// <summary>
        /// Returns the diagnostic settings structure, whose first two members are enumerations and
        /// whose third is a string.
        /// </summary>
        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
        {
            CallRequest genericRequest = new CallRequest();
            genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericRequest.MethodName = "GetDiagnosticDataSettings";
            CallResponse genericResponse = genericClient.PerformCall(genericRequest);
            SpecializeAndThrowSkyExceptionsCustomException(genericResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericResponse);
            return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(genericResponse.ReturnValue); 
        }

        /// <summary>
        /// The argument is converted before the call. A null structure, or a null RootDirectory
        /// inside it, is checked before any request is sent.
        /// </summary>
        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
        {
            CallRequest genericRequest = new CallRequest();
            genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericRequest.MethodName = "SetDiagnosticDataSettings";
            CallParameter genericParameter = new CallParameter("diagnosticDataSettings", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
            genericRequest.AddParameter(genericParameter);
            CallResponse genericResponse = genericClient.PerformCall(genericRequest);
            SpecializeAndThrowSkyExceptionsCustomException(genericResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericResponse);
        }

        /// <summary>
        /// Returns an ITask taken from the object accessor of the returned interface reference.
        /// Task requires that reference to have CallInstance lifetime, while Task_2 below requires
        /// TransientLocal.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task()
        {
            CallRequest genericRequest = new CallRequest();
            genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericRequest.MethodName = "Task";
            CallResponse genericResponse = genericClient.PerformCall(genericRequest);
            SpecializeAndThrowSkyExceptionsCustomException(genericResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericResponse);
            return SpecializeEvberaAutoStarCommonTaskITask(genericResponse.ReturnValue); 
        }

        /// <summary>
        /// Task_2 decodes through the transient variant, so a reference with CallInstance lifetime
        /// fails the check here, even though Task accepts it.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task_2()
        {
            CallRequest genericRequest = new CallRequest();
            genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericRequest.MethodName = "Task_2";
            CallResponse genericResponse = genericClient.PerformCall(genericRequest);
            SpecializeAndThrowSkyExceptionsCustomException(genericResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericResponse);
            return SpecializeTransientEvberaAutoStarCommonTaskITask(genericResponse.ReturnValue); 
        }

        /// <summary>
        /// The version comes back as a structure of four Int32 members numbered 1 to 4: Major,
        /// Minor, Patch and Build.
        /// </summary>
        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            CallRequest genericRequest = new CallRequest();
            genericRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericRequest.MethodName = "GetSoftwareVersion";
            CallResponse genericResponse = genericClient.PerformCall(genericRequest);
            SpecializeAndThrowSkyExceptionsCustomException(genericResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericResponse);
            return SpecializeEvberaAutoStarCommonTypesVersion(genericResponse.ReturnValue); 
        }

        /// <summary>
        /// Member numbers 1 to 10 identify the fields on the wire and must match those read back in
        /// SpecializeEvberaAutoStarAutoDpcSettings. Renumbering or reordering one side alone
        /// would swap values between fields of the same kind, for example the two thresholds.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarAutoDpcSettings(Settings specificStructure)
        {
            // The null check runs before any property of the structure is read. Each member is
            // then wrapped with its kind and number. For example, a CenterBeamIterations of 5 goes
            // out as an Int32 value 5 under member 4.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericStructure = new GenericStructureMatter();
            GenericStructureMember genericMember1 = new GenericStructureMember(1, "CheckStemDetectorCenteringErrorIsBelowThreshold", GeneralizeBool(specificStructure.CheckStemDetectorCenteringErrorIsBelowThreshold));
            genericStructure.AddMember(genericMember1);
            GenericStructureMember genericMember2 = new GenericStructureMember(2, "StemDetectorCenteringErrorThreshold", GeneralizeDouble(specificStructure.StemDetectorCenteringErrorThreshold));
            genericStructure.AddMember(genericMember2);
            GenericStructureMember genericMember3 = new GenericStructureMember(3, "CenterBeamThreshold", GeneralizeDouble(specificStructure.CenterBeamThreshold));
            genericStructure.AddMember(genericMember3);
            GenericStructureMember genericMember4 = new GenericStructureMember(4, "CenterBeamIterations", GeneralizeInt32(specificStructure.CenterBeamIterations));
            genericStructure.AddMember(genericMember4);
            GenericStructureMember genericMember5 = new GenericStructureMember(5, "UseCurrentCameraLength", GeneralizeBool(specificStructure.UseCurrentCameraLength));
            genericStructure.AddMember(genericMember5);
            GenericStructureMember genericMember6 = new GenericStructureMember(6, "NominalCameraLength", GeneralizeDouble(specificStructure.NominalCameraLength));
            genericStructure.AddMember(genericMember6);
            GenericStructureMember genericMember7 = new GenericStructureMember(7, "RunFindBeam", GeneralizeBool(specificStructure.RunFindBeam));
            genericStructure.AddMember(genericMember7);
            GenericStructureMember genericMember8 = new GenericStructureMember(8, "RunFocusBeam", GeneralizeBool(specificStructure.RunFocusBeam));
            genericStructure.AddMember(genericMember8);
            GenericStructureMember genericMember9 = new GenericStructureMember(9, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            genericStructure.AddMember(genericMember9);
            GenericStructureMember genericMember10 = new GenericStructureMember(10, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            genericStructure.AddMember(genericMember10);
            // The structure type name given here is the one the reading side checks with
            // TypeChecker.Check, as SpecializeEvberaAutoStarAutoDpcSettings does for replies.
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.AutoDpc.Settings"), genericStructure);
        }

        /// <summary>
        /// Enumerations are sent as their Int32 value together with the enumeration's name and
        /// underlying kind, so the reader can check both before casting back. For example, a member
        /// whose value is 2 goes out as Int32 2 tagged with this enumeration name.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (((Int32)specificValue)));
        }

        /// <summary>
        /// Same scheme as the image file format: an Int32 value tagged with the enumeration name
        /// and underlying kind Int32.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (((Int32)specificValue)));
        }

        /// <summary>
        /// Member numbers 1 to 3 must stay in step with
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            // This null check runs ahead of reading ImageFileFormat, SaveStrategy or
            // RootDirectory.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericStructure = new GenericStructureMatter();
            GenericStructureMember genericMember1 = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            genericStructure.AddMember(genericMember1);
            GenericStructureMember genericMember2 = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            genericStructure.AddMember(genericMember2);
            // RootDirectory goes through GeneralizeString, which adds its own null check for the
            // string.
            GenericStructureMember genericMember3 = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            genericStructure.AddMember(genericMember3);
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructure);
        }

        /// <summary>
        /// Boolean, Double and Int32 are value types and cannot be null, so these three wrappers
        /// only tag the value with its kind.
        /// </summary>
        private GenericValue GeneralizeBool(Boolean specificValue)
        {
            return new GenericValue(new Type(TypeKind.Boolean), specificValue);
        }

        private GenericValue GeneralizeDouble(Double specificValue)
        {
            return new GenericValue(new Type(TypeKind.Double), specificValue);
        }

        private GenericValue GeneralizeInt32(Int32 specificValue)
        {
            return new GenericValue(new Type(TypeKind.Int32), specificValue);
        }

        /// <summary>
        /// Unlike the value-type wrappers, strings can be null, so this wrapper checks first.
        /// </summary>
        private GenericValue GeneralizeString(String specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
            return new GenericValue(new Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// Matches the exception type by its exact full name. A failed response with any other type
        /// name leaves this method without throwing.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Catch-all for failures. Any failed response that gets this far becomes UnknownException
        /// with the remote message, whatever its ExceptionType. A successful response passes
        /// through.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// The structure type name is checked first, then the matter is cast to a structure. Each
        /// member is fetched by its number and converted according to its kind, and the structure
        /// name is passed along with each number.
        /// </summary>
        private Result SpecializeEvberaAutoStarAutoDpcResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AutoDpc.Result");            GenericStructureMatter structureMemberAccessor = (GenericStructureMatter)genericStructure.Matter;
            return new Result
            {
                Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Result", structureMemberAccessor, 1)),
                FluscreenMisalignmentDistance = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Result", structureMemberAccessor, 2)),
                StemDetectorCenteringError = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Result", structureMemberAccessor, 3)),
                Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Result", structureMemberAccessor, 4))
            };
        }

        /// <summary>
        /// Member numbers 1 to 10 mirror those written by GeneralizeEvberaAutoStarAutoDpcSettings.
        /// Each member also goes through a kind check, so a member of the wrong kind fails in its
        /// Specialize method.
        /// </summary>
        private Settings SpecializeEvberaAutoStarAutoDpcSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AutoDpc.Settings");            GenericStructureMatter structureMemberAccessor = (GenericStructureMatter)genericStructure.Matter;
            return new Settings
            {
                CheckStemDetectorCenteringErrorIsBelowThreshold = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMemberAccessor, 1)),
                StemDetectorCenteringErrorThreshold = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMemberAccessor, 2)),
                CenterBeamThreshold = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMemberAccessor, 3)),
                CenterBeamIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMemberAccessor, 4)),
                UseCurrentCameraLength = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMemberAccessor, 5)),
                NominalCameraLength = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMemberAccessor, 6)),
                RunFindBeam = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMemberAccessor, 7)),
                RunFocusBeam = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMemberAccessor, 8)),
                StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMemberAccessor, 9)),
                CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AutoDpc.Settings", structureMemberAccessor, 10))
            };
        }

        /// <summary>
        /// Checks that the value is an interface reference. The object behind it is read from
        /// ObjectAccessor, and the reference must have CallInstance lifetime according to
        /// ObjectReferenceChecker.
        /// </summary>
        private Evbera.AutoStar.Common.Task.ITask SpecializeEvberaAutoStarCommonTaskITask(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.Interface);
            ObjectReference globalReference = (ObjectReference)genericReference.Matter;
            Evbera.AutoStar.Common.Task.ITask specificService = (Evbera.AutoStar.Common.Task.ITask)globalReference.ObjectAccessor;
            ObjectReferenceChecker.Check(globalReference, ObjectLifetime.CallInstance);
            return specificService;
        }

        /// <summary>
        /// Checks the enumeration name and underlying kind Int32, then casts the stored value to
        /// the enumeration.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }

        /// <summary>
        /// Same check-then-cast as the image file format decoder, against the
        /// DiagnosticDataSaveStrategy name.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }

        /// <summary>
        /// Members 1 to 3 match the numbers written by
        /// GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings. The two enumeration members
        /// pass through their own name checks.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");            GenericStructureMatter structureMemberAccessor = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.DiagnosticDataSettings
            {
                ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMemberAccessor, 1)),
                SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMemberAccessor, 2)),
                RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMemberAccessor, 3))
            };
        }

        /// <summary>
        /// Used only for the Quality member of Result; checks the ResultQuality name before
        /// casting.
        /// </summary>
        private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
        }

        /// <summary>
        /// Only ever read, never sent, so there is no matching Generalize method for Version.
        /// </summary>
        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");            GenericStructureMatter structureMemberAccessor = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.Version
            {
                Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMemberAccessor, 1)),
                Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMemberAccessor, 2)),
                Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMemberAccessor, 3)),
                Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMemberAccessor, 4))
            };
        }

        /// <summary>
        /// Each primitive decoder checks the kind before casting, so a member sent as another kind
        /// fails the check instead of the cast.
        /// </summary>
        private Boolean SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            return (Boolean)genericValue.Value;
        }

        /// <summary>
        /// Same check-then-cast pattern, for Double.
        /// </summary>
        private Double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Double);
            return (Double)genericValue.Value;
        }

        /// <summary>
        /// Same check-then-cast pattern, for Int32.
        /// </summary>
        private Int32 SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (Int32)genericValue.Value;
        }

        /// <summary>
        /// Checks only the kind String before returning the value.
        /// </summary>
        private String SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (String)genericValue.Value;
        }

        /// <summary>
        /// This differs from SpecializeEvberaAutoStarCommonTaskITask only in the lifetime it
        /// requires, TransientLocal instead of CallInstance.
        /// </summary>
        private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.Interface);
            ObjectReference globalReference = (ObjectReference)genericReference.Matter;
            Evbera.AutoStar.Common.Task.ITask specificService = (Evbera.AutoStar.Common.Task.ITask)globalReference.ObjectAccessor;
            ObjectReferenceChecker.Check(globalReference, ObjectLifetime.TransientLocal);
            return specificService;
        }

        /// <summary>
        /// These formatters are registered in the constructor. Enum ToString returns the member
        /// name, or the number as text when the value matches no named member.
        /// </summary>
        private String EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }

        /// <summary>
        /// Same pattern as the formatter above, for DiagnosticDataSaveStrategy.
        /// </summary>
        private String EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }

        /// <summary>
        /// Same pattern, for ResultQuality.
        /// </summary>
        private String EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
    }

    /// <summary>
    /// Entry point for obtaining an IAutoDpc proxy over a channel.
    /// </summary>
    public class ClientAutoDpcFactory
    {
        /// <summary>
        /// Uses ScopeFactory.DefaultScope, so proxies made through this overload all share the
        /// registrations made in that one scope.
        /// </summary>
        public static IAutoDpc CreateAutoDpc(IChannel channel)
        {
            return CreateAutoDpc(channel, ScopeFactory.DefaultScope); 
        }

        public static IAutoDpc CreateAutoDpc(IChannel channel, IScope scope)
        {
            // The constructor is registered before asking for the object, so that the scope can
            // build a ClientAutoDpc for this interface name.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.AutoDpc.IAutoDpc", (globalReference_, channel_, scope_) => new ClientAutoDpc(globalReference_, channel_, scope_));
            // Asks the scope for the primary object of this interface over the channel, then casts
            // its object accessor to IAutoDpc.
            return (IAutoDpc)scope.CreatePrimaryObject("Evbera.AutoStar.AutoDpc.IAutoDpc", channel).ObjectAccessor;
        }
    }

    /// <summary>
    /// Adapter that adds a call-context argument to each IAutoDpc method and then forwards to the
    /// wrapped client.
    /// </summary>
    public class ClientAutoDpcWithCallContext
    {
        /// <summary>
        /// Any IAutoDpc given to the constructor is stored and used unchanged for every forwarded
        /// call.
        /// </summary>
        IAutoDpc client;

        public ClientAutoDpcWithCallContext(IAutoDpc client)
        {
            this.client = client;
        }

        /// <summary>
        /// The using block keeps the CallContextSetting in place only for the duration of the
        /// forwarded call and disposes it afterwards, even when the call throws.
        /// </summary>
        public void SetSettings(Settings settings, PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                client.SetSettings(settings);
            }
        }

        /// <summary>
        /// The value is returned from inside the using block, so the context is disposed after the
        /// result is obtained.
        /// </summary>
        public Settings GetSettings(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.GetSettings();
            }
            
        }

        public Settings GetDefaultSettings(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.GetDefaultSettings();
            }
            
        }

        public Result GetResult(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.GetResult();
            }
            
        }

        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.GetDiagnosticDataSettings();
            }
            
        }

        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings, PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                client.SetDiagnosticDataSettings(diagnosticDataSettings);
            }
        }

        /// <summary>
        /// Forwards to Task, which requires the CallInstance lifetime. The context therefore covers
        /// only the call that obtains the task, not later use of the returned ITask.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.Task();
            }
            
        }

        /// <summary>
        /// Forwards to Task_2, which requires the TransientLocal lifetime instead.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task_2(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.Task_2();
            }
            
        }

        /// <summary>
        /// Same forwarding pattern for the software version.
        /// </summary>
        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.GetSoftwareVersion();
            }
            
        }
    }
}
