/*
 * Client-side proxy for a remote gun tilt alignment object. Each public method packs its arguments
 * into a CallRequest addressed to this object's local reference, sends it through one generic
 * client, and turns the response into typed values or exceptions. Generalize helpers convert
 * outgoing structures and enumerations into generic values. Specialize helpers check incoming
 * values and rebuild them, reading structure members by the same numeric ids the Generalize
 * helpers write. Failures become exceptions before any return value is read, and the constructor
 * registers the task proxy factory in the scope and enumeration formatters on the client.
 */
using System;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;

namespace Evbera.AutoStar.AlignGunTilt
{
    /// <summary>
    /// Implements IClientObject for its lifecycle and IAlignGunTilt for the remote calls; instances
    /// are built by the factory method that ClientAlignGunTiltFactory registers in the scope.
    /// </summary>
    internal class ClientAlignGunTilt : IClientObject, IAlignGunTilt
    {
        /// <summary>
        /// Identifies the remote object in every request; it takes its type and lifetime from the
        /// global reference passed to the constructor and is what Destroy releases.
        /// </summary>
        private readonly ObjectReference localReference;

        /// <summary>
        /// Transport-level client shared by all calls of this proxy; it performs each request and
        /// also destroys the remote object.
        /// </summary>
        private readonly IClient genericClient;

        internal ClientAlignGunTilt(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // Only the object type and lifetime are taken from the global reference; a fresh
            // object instance and null are passed alongside them when the local reference is
            // created.
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);
            // Registers how ITask references are turned into ClientTask instances in this scope,
            // so the reference returned by Task() can expose an ITask through its accessor.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (ObjectReference globalReference_, IChannel channel_, IScope scope_) => new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_));
            scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            // Registers a name formatter for each enumeration this interface sends or receives, so
            // the generic client can render their Int32 values as enum names.
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Finalizer fallback: if Destroy was never called explicitly, the remote object is still
        /// released when this proxy is collected.
        /// </summary>
        ~ClientAlignGunTilt()
        {
            ((IClientObject)this).Destroy();
        }

        public ObjectReference LocalReference { get { return localReference; } }

        void IClientObject.Destroy()
        {
            // Destroying the remote object first and then suppressing finalization means an
            // explicit Destroy keeps the finalizer from calling DestroyObject a second time.
            genericClient.DestroyObject(localReference);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sends the settings structure as the single parameter "settings"; the argument is
        /// null-checked during generalization, before the request is sent.
        /// </summary>
        public void SetSettings(Settings settings)
        {
            CallRequest request = new CallRequest();
            // A new reference is created from LocalReference for every request instead of passing
            // the field itself.
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "SetSettings";
            CallParameter parameterSettings = new CallParameter("settings", GeneralizeEvberaAutoStarAlignGunTiltSettings(settings));
            request.AddParameter(parameterSettings);
            CallResponse response = genericClient.PerformCall(request);
            // The custom-exception check must come first: the next check throws UnknownException
            // for any failure, so swapping them would mean callers never see CustomException.
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
        }

        /// <summary>
        /// Returns the settings currently held by the remote object, rebuilt from the generic
        /// structure in the response once both failure checks have passed.
        /// </summary>
        public Settings GetSettings()
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetSettings";
            CallResponse response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarAlignGunTiltSettings(response.ReturnValue);
        }

        /// <summary>
        /// Same call pattern as GetSettings but asks for the defaults; the reply goes through the
        /// same Settings specializer, so both replies must use member ids 1 to 5.
        /// </summary>
        public Settings GetDefaultSettings()
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetDefaultSettings";
            CallResponse response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarAlignGunTiltSettings(response.ReturnValue);
        }

        /// <summary>
        /// Fetches the alignment outcome; the response structure is decoded into Quality,
        /// GunTiltMisalignment and Message from member ids 1, 2 and 3.
        /// </summary>
        public Result GetResult()
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetResult";
            CallResponse response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarAlignGunTiltResult(response.ReturnValue);
        }

        /// <summary>
        /// Reads the diagnostic data settings, decoded from a structure whose members 1 to 3 are
        /// image file format, save strategy and root directory.
        /// </summary>
        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings()
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetDiagnosticDataSettings";
            CallResponse response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(response.ReturnValue);
        }

        /// <summary>
        /// RootDirectory is null-checked by GeneralizeString, so a settings object without a
        /// directory is checked before the call is made.
        /// </summary>
        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings)
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "SetDiagnosticDataSettings";
            CallParameter parameterDiagnosticDataSettings = new CallParameter("diagnosticDataSettings", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(diagnosticDataSettings));
            request.AddParameter(parameterDiagnosticDataSettings);
            CallResponse response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
        }

        /// <summary>
        /// Unlike the other getters, the return value is an object reference rather than a
        /// structure, and it is turned into an ITask instead of being copied into fields.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task()
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "Task";
            CallResponse response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            // The returned task must have a transient lifetime.
            // SpecializeTransientEvberaAutoStarCommonTaskITask checks this.
            return SpecializeTransientEvberaAutoStarCommonTaskITask(response.ReturnValue);
        }

        /// <summary>
        /// Reads the remote software version as four Int32 members: Major, Minor, Patch and Build.
        /// </summary>
        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetSoftwareVersion";
            CallResponse response = genericClient.PerformCall(request);
            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarCommonTypesVersion(response.ReturnValue);
        }

        /// <summary>
        /// Builds the generic Settings structure with member ids 1 to 5 in property order;
        /// SpecializeEvberaAutoStarAlignGunTiltSettings reads the same ids and checks the same type
        /// name, so changing an id here alone breaks the round trip.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarAlignGunTiltSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter structureMatter = new GenericStructureMatter();
            GenericStructureMember memberMaximumNumberOfIterations = new GenericStructureMember(1, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations));
            structureMatter.AddMember(memberMaximumNumberOfIterations);
            GenericStructureMember memberGunTiltPrecision = new GenericStructureMember(2, "GunTiltPrecision", GeneralizeDouble(specificStructure.GunTiltPrecision));
            structureMatter.AddMember(memberGunTiltPrecision);
            GenericStructureMember memberBeamDiameterChangeAllowed = new GenericStructureMember(3, "BeamDiameterChangeAllowed", GeneralizeBool(specificStructure.BeamDiameterChangeAllowed));
            structureMatter.AddMember(memberBeamDiameterChangeAllowed);
            GenericStructureMember memberStageMovementAllowed = new GenericStructureMember(4, "StageMovementAllowed", GeneralizeBool(specificStructure.StageMovementAllowed));
            structureMatter.AddMember(memberStageMovementAllowed);
            GenericStructureMember memberCheckOnly = new GenericStructureMember(5, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly));
            structureMatter.AddMember(memberCheckOnly);
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.AlignGunTilt.Settings"), structureMatter);
        }

        /// <summary>
        /// Sends the enum as its Int32 value under the enum's full type name; for example, a member
        /// whose numeric value is 2 travels as the int 2 and is cast back by the matching
        /// specializer.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
        }

        /// <summary>
        /// Nested conversion: the two enum members go through their own generalizers and
        /// RootDirectory through GeneralizeString, with ids 1 to 3 matching
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter structureMatter = new GenericStructureMatter();
            GenericStructureMember memberImageFileFormat = new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat));
            structureMatter.AddMember(memberImageFileFormat);
            GenericStructureMember memberSaveStrategy = new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy));
            structureMatter.AddMember(memberSaveStrategy);
            GenericStructureMember memberRootDirectory = new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory));
            structureMatter.AddMember(memberRootDirectory);
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), structureMatter);
        }

        /// <summary>
        /// Primitive wrappers tag each value with its wire kind; for example, double maps to
        /// Float64, which SpecializeDouble checks on the way back.
        /// </summary>
        private GenericValue GeneralizeBool(bool specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Boolean), specificValue);
        }

        private GenericValue GeneralizeDouble(double specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Float64), specificValue);
        }

        private GenericValue GeneralizeInt32(int specificValue)
        {
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Int32), specificValue);
        }

        /// <summary>
        /// Unlike the other primitive wrappers, strings are null-checked before wrapping, since a
        /// string is the only primitive here that can be null.
        /// </summary>
        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
            return new GenericValue(new Sky.Rpc.Type(TypeKind.String), specificValue);
        }

        /// <summary>
        /// Maps a failure whose reported exception type is exactly "Sky.Exceptions.CustomException"
        /// to a local CustomException carrying the remote message; any other response passes
        /// through.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new CustomException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Catch-all for failures not handled earlier: every failed response that reaches this
        /// point becomes an UnknownException with the remote message, while successful responses
        /// pass through.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Checks that the generic value is the named Result structure before casting its matter,
        /// then reads the members by numeric id rather than by name.
        /// </summary>
        private Result SpecializeEvberaAutoStarAlignGunTiltResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AlignGunTilt.Result");
            GenericStructureMatter structureMatter = (GenericStructureMatter)genericStructure.Matter;
            Result result = new Result();
            result.Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Result", structureMatter, 1));
            result.GunTiltMisalignment = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Result", structureMatter, 2));
            result.Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Result", structureMatter, 3));
            return result;
        }

        /// <summary>
        /// Inverse of GeneralizeEvberaAutoStarAlignGunTiltSettings: ids 1 to 5 map back to the same
        /// five properties in the same order.
        /// </summary>
        private Settings SpecializeEvberaAutoStarAlignGunTiltSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.AlignGunTilt.Settings");
            GenericStructureMatter structureMatter = (GenericStructureMatter)genericStructure.Matter;
            Settings settings = new Settings();
            settings.MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Settings", structureMatter, 1));
            settings.GunTiltPrecision = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Settings", structureMatter, 2));
            settings.BeamDiameterChangeAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Settings", structureMatter, 3));
            settings.StageMovementAllowed = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Settings", structureMatter, 4));
            settings.CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.AlignGunTilt.Settings", structureMatter, 5));
            return settings;
        }

        /// <summary>
        /// Unboxing the stored int directly to the enum relies on the enum having an int underlying
        /// type, the same kind the checker requires.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat)genericValue.Value;
        }

        private Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy)genericValue.Value;
        }

        /// <summary>
        /// Mirrors GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings: ids 1 to 3 come back
        /// as image file format, save strategy and root directory.
        /// </summary>
        private Evbera.AutoStar.Common.Types.DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");
            GenericStructureMatter structureMatter = (GenericStructureMatter)genericStructure.Matter;
            Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings = new Evbera.AutoStar.Common.Types.DiagnosticDataSettings();
            diagnosticDataSettings.ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 1));
            diagnosticDataSettings.SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 2));
            diagnosticDataSettings.RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", structureMatter, 3));
            return diagnosticDataSettings;
        }

        /// <summary>
        /// Uses the same type check as the ResultQuality formatter registered in the constructor,
        /// so both accept exactly the same values.
        /// </summary>
        private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
        }

        /// <summary>
        /// Builds a Version from four Int32 members with ids 1 to 4, in Major, Minor, Patch, Build
        /// order.
        /// </summary>
        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
            GenericStructureMatter structureMatter = (GenericStructureMatter)genericStructure.Matter;
            Evbera.AutoStar.Common.Types.Version version = new Evbera.AutoStar.Common.Types.Version();
            version.Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMatter, 1));
            version.Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMatter, 2));
            version.Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMatter, 3));
            version.Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", structureMatter, 4));
            return version;
        }

        /// <summary>
        /// Each primitive specializer checks the wire kind before unboxing, because an unboxing
        /// cast needs the exact boxed type; for example, a boxed int cannot be unboxed as double.
        /// </summary>
        private bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            return (bool)genericValue.Value;
        }

        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Float64);
            return (double)genericValue.Value;
        }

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

        /// <summary>
        /// Takes the object reference out of the generic value, casts its accessor to ITask, and
        /// then checks the reference's lifetime; the cast comes before the lifetime check.
        /// </summary>
        private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.ServiceInterfaceReference);
            ObjectReference reference = (ObjectReference)genericReference.Matter;
            Evbera.AutoStar.Common.Task.ITask specific = (Evbera.AutoStar.Common.Task.ITask)reference.ObjectAccessor;
            ObjectReferenceChecker.Check(reference, ObjectLifetime.Transient);
            return specific;
        }

        /// <summary>
        /// Formatter registered in the constructor: checks the value's enumeration type and returns
        /// the enum member name, or the plain number when no member has that value.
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
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            return ((Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value).ToString();
        }
    }
}
