/*
 * Acts as the client-side proxy for a remote gain-reference object: each IGainReference method
 * builds a CallRequest with the remote method name, a local reference made from LocalReference and
 * any arguments converted to GenericValue by the Generalize helpers, then sends it through
 * genericClient.PerformCall. The response goes through two throw helpers in a fixed order and, for
 * methods that return data, through the matching Specialize helper, which checks the generic type
 * and rebuilds the typed value. The constructor creates the shared client and registers the ITask
 * factory, the ITask service and the enumeration formatters. Destroy, called explicitly or by the
 * finalizer, releases the remote object through the same client.
 */
using Evbera.AutoStar.Common;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Sky.CallContext.Clients;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;
using System;
using Type = Sky.Rpc.Type;

namespace Evbera.AutoStar.GainReference
{
    /// <summary>
    /// Holds no state besides the two readonly fields, so each call depends only on the remote side
    /// and the conversions below.
    /// </summary>
    internal class ClientGainReference :
        IClientObject, IGainReference
    {
        /// <summary>
        /// Identifies the remote object: every request builds its ExecutingObject from it, and
        /// Destroy passes it to DestroyObject.
        /// </summary>
        private readonly ObjectReference localReference;
        /// <summary>
        /// One client serves every call, the enumeration formatters and the final destroy of this
        /// proxy.
        /// </summary>
        private readonly IClient genericClient;

        internal ClientGainReference(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // Only the type and lifetime of globalReference are kept; the global reference itself
            // is not stored, so later calls rely on localReference alone.
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);

            genericClient = ClientFactory.CreateClient(channel, scope);

            // Registers in the scope how to build a ClientTask for the ITask type name, the type
            // Task() returns as a transient reference, along with a ServiceTask under the same
            // name.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (globalReference_, channel_, scope_) => new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_));
            scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());

            // Each of the three enumerations gets a formatter that checks the type name before
            // calling the .NET ToString, so the client can turn generic values of these types into
            // text.
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString);
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Runs Destroy only when no explicit Destroy call has already suppressed finalization.
        /// </summary>
        ~ClientGainReference()
        {
            ((IClientObject)this).Destroy();
        }

        #region public members of IClientObject

        public ObjectReference LocalReference
        {
            get { return localReference; }
        }

        /// <summary>
        /// Destroy runs once, explicitly or from the finalizer, because an explicit call suppresses
        /// finalization.
        /// </summary>
        void IClientObject.Destroy()
        {
            // If DestroyObject throws, SuppressFinalize is not reached, so the finalizer will call
            // Destroy again later.
            genericClient.DestroyObject(localReference);
            GC.SuppressFinalize(this);
        }

        #endregion

        # region private utility methods

        /// <summary>
        /// Enumerations travel as Enumeration types named after the .NET enum with LargeInteger as
        /// the underlying kind; Convert.ToInt32 turns the enum into its integer, so a member with
        /// value 2 is sent as 2.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(DiagnosticDataImageFileFormat specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", EnumerationUnderlyingTypeKind = TypeKind.LargeInteger }, Convert.ToInt32(specificValue));
        }


        /// <summary>
        /// Same encoding as the image file format; the name string must match the one checked in
        /// the matching Specialize method and ToString formatter.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(DiagnosticDataSaveStrategy specificValue)
        {
            return new GenericValue(new Type(TypeKind.Enumeration) { Name = "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", EnumerationUnderlyingTypeKind = TypeKind.LargeInteger }, Convert.ToInt32(specificValue));
        }


        /// <summary>
        /// Checks the structure for null first, then numbers members 1 to 3 in the order
        /// SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings reads them; RootDirectory also
        /// goes through the not-null check in GeneralizeString.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSettings(DiagnosticDataSettings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            GenericStructureMatter genericStructure = new GenericStructureMatter();
            genericStructure.AddMember(new GenericStructureMember(1, "ImageFileFormat", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(specificStructure.ImageFileFormat)));
            genericStructure.AddMember(new GenericStructureMember(2, "SaveStrategy", GeneralizeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(specificStructure.SaveStrategy)));
            genericStructure.AddMember(new GenericStructureMember(3, "RootDirectory", GeneralizeString(specificStructure.RootDirectory)));
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings"), genericStructure);
        }


        /// <summary>
        /// Used only by SetSettings; the not-null check runs before any member is read.
        /// </summary>
        private GenericValue GeneralizeEvberaAutoStarGainReferenceSettings(Settings specificStructure)
        {
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);

            // The member numbers 1 to 4 must match SpecializeEvberaAutoStarGainReferenceSettings
            // and the remote definition of Settings.
            GenericStructureMatter genericStructure = new GenericStructureMatter();
            genericStructure.AddMember(new GenericStructureMember(1, "TargetDoseRate", GeneralizeDouble(specificStructure.TargetDoseRate)));
            genericStructure.AddMember(new GenericStructureMember(2, "CameraStabilizationTimeout", GeneralizeDouble(specificStructure.CameraStabilizationTimeout)));
            genericStructure.AddMember(new GenericStructureMember(3, "MaximumNumberOfIterations", GeneralizeInt32(specificStructure.MaximumNumberOfIterations)));
            genericStructure.AddMember(new GenericStructureMember(4, "CheckOnly", GeneralizeBool(specificStructure.CheckOnly)));
            return new GenericValue(new Type(TypeKind.Structure, "Evbera.AutoStar.GainReference.Settings"), genericStructure);
        }


        private GenericValue GeneralizeBool(bool specificValue)
        {
            return new GenericValue(new Type(TypeKind.Boolean), specificValue);
        }


        /// <summary>
        /// The scalar helpers map bool to Boolean, double to HighPrecisionReal and int to
        /// LargeInteger; SpecializeBool, SpecializeDouble and SpecializeInt32 check those same
        /// kinds on the way back.
        /// </summary>
        private GenericValue GeneralizeDouble(double specificValue)
        {
            return new GenericValue(new Type(TypeKind.HighPrecisionReal), specificValue);
        }


        private GenericValue GeneralizeInt32(int specificValue)
        {
            return new GenericValue(new Type(TypeKind.LargeInteger), specificValue);
        }


        /// <summary>
        /// String is the only reference-typed scalar here, so it alone gets a not-null check before
        /// wrapping.
        /// </summary>
        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);

            return new GenericValue(new Type(TypeKind.String), specificValue);
        }


        /// <summary>
        /// Maps only failures whose exception type name is exactly Sky.Exceptions.CustomException
        /// to a local CustomException carrying the remote message; every other response passes
        /// through.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if ((callResponse.IsFailure) && (callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException"))
            {
                throw new CustomException(callResponse.ErrorData.Message);
            }
        }


        /// <summary>
        /// Throws UnknownException for any failure still left, so it must run after the
        /// CustomException helper; in the other order a CustomException would surface as
        /// UnknownException. A successful response passes both helpers without effect.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }


        /// <summary>
        /// The name and underlying kind are checked before the value is cast to the .NET enum.
        /// </summary>
        private DiagnosticDataImageFileFormat SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.LargeInteger);
            return (DiagnosticDataImageFileFormat)genericValue.Value;
        }


        private DiagnosticDataSaveStrategy SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.LargeInteger);
            return (DiagnosticDataSaveStrategy)genericValue.Value;
        }


        /// <summary>
        /// Members are read by number 1 to 3, not by name, so the member names given in the
        /// Generalize method play no part in decoding.
        /// </summary>
        private DiagnosticDataSettings SpecializeEvberaAutoStarCommonTypesDiagnosticDataSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.DiagnosticDataSettings");

            GenericStructureMatter g = (GenericStructureMatter)genericStructure.Matter;
            return new DiagnosticDataSettings()
            {
                ImageFileFormat = SpecializeEvberaAutoStarCommonTypesDiagnosticDataImageFileFormat(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", g, 1)),
                SaveStrategy = SpecializeEvberaAutoStarCommonTypesDiagnosticDataSaveStrategy(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", g, 2)),
                RootDirectory = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.DiagnosticDataSettings", g, 3))
            };
        }


        private ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.LargeInteger);
            return (ResultQuality)genericValue.Value;
        }


        /// <summary>
        /// Version has no Generalize counterpart in this class because it only arrives as the
        /// result of GetSoftwareVersion; members 1 to 4 map to Major, Minor, Patch and Build.
        /// </summary>
        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");

            GenericStructureMatter g = (GenericStructureMatter)genericStructure.Matter;
            return new Evbera.AutoStar.Common.Types.Version()
            {
                Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", g, 1)),
                Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", g, 2)),
                Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", g, 3)),
                Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", g, 4))
            };
        }


        /// <summary>
        /// Member 1 is the quality enumeration and member 2 the message text; GetResult is the only
        /// caller.
        /// </summary>
        private Result SpecializeEvberaAutoStarGainReferenceResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.GainReference.Result");

            GenericStructureMatter g = (GenericStructureMatter)genericStructure.Matter;
            return new Result()
            {
                Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.GainReference.Result", g, 1)),
                Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.GainReference.Result", g, 2))
            };
        }


        /// <summary>
        /// Reverse of GeneralizeEvberaAutoStarGainReferenceSettings, used by GetSettings and
        /// GetDefaultSettings.
        /// </summary>
        private Settings SpecializeEvberaAutoStarGainReferenceSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.GainReference.Settings");

            GenericStructureMatter g = (GenericStructureMatter)genericStructure.Matter;
            return new Settings()
            {
                TargetDoseRate = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.GainReference.Settings", g, 1)),
                CameraStabilizationTimeout = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.GainReference.Settings", g, 2)),
                MaximumNumberOfIterations = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.GainReference.Settings", g, 3)),
                CheckOnly = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.GainReference.Settings", g, 4))
            };
        }


        private bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Boolean);
            return (bool)genericValue.Value;
        }


        private double SpecializeDouble(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.HighPrecisionReal);
            return (double)genericValue.Value;
        }


        private int SpecializeInt32(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.LargeInteger);
            return (int)genericValue.Value;
        }


        private string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            return (string)genericValue.Value;
        }


        /// <summary>
        /// The value must be of transient reference kind and the reference of transient lifetime;
        /// its ObjectAccessor is cast to ITask before ObjectReferenceChecker runs, and that
        /// accessor is what Task() returns.
        /// </summary>
        private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.TransientObjectReference);

            ObjectReference objectReference = (ObjectReference)genericReference.Matter;
            Evbera.AutoStar.Common.Task.ITask objectAccessor = (Evbera.AutoStar.Common.Task.ITask)objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
            return objectAccessor;
        }


        /// <summary>
        /// Uses the .NET enum ToString, so a defined value prints its member name while an
        /// undefined integer such as 99 prints as the digits 99.
        /// </summary>
        private string EvberaAutoStarCommonTypesDiagnosticDataImageFileFormatToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataImageFileFormat", TypeKind.LargeInteger);
            return ((DiagnosticDataImageFileFormat)genericValue.Value).ToString();
        }


        private string EvberaAutoStarCommonTypesDiagnosticDataSaveStrategyToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.DiagnosticDataSaveStrategy", TypeKind.LargeInteger);
            return ((DiagnosticDataSaveStrategy)genericValue.Value).ToString();
        }


        private string EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.LargeInteger);
            return ((ResultQuality)genericValue.Value).ToString();
        }


        #endregion

        #region public members of IGainReference

        /// <summary>
        /// The argument is converted before PerformCall, so the not-null checks in the conversion
        /// run before any request is sent.
        /// </summary>
        public void SetSettings(Settings settings)
        {
            CallRequest request = new CallRequest();
            // Each request gets a new local reference built from LocalReference instead of the
            // field itself.
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "SetSettings";
            CallParameter parameterSetting = new CallParameter("settings", GeneralizeEvberaAutoStarGainReferenceSettings(settings));
            request.AddParameter(parameterSetting);

            CallResponse response = genericClient.PerformCall(request);

            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
        }


        /// <summary>
        /// The failure checks come before decoding, so ReturnValue is only read from a successful
        /// response.
        /// </summary>
        public Settings GetSettings()
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetSettings";

            CallResponse response = genericClient.PerformCall(request);

            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarGainReferenceSettings(response.ReturnValue);
        }


        /// <summary>
        /// Same path as GetSettings, with a different remote method name.
        /// </summary>
        public Settings GetDefaultSettings()
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetDefaultSettings";

            CallResponse response = genericClient.PerformCall(request);

            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarGainReferenceSettings(response.ReturnValue);
        }


        public Result GetResult()
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "GetResult";

            CallResponse response = genericClient.PerformCall(request);

            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeEvberaAutoStarGainReferenceResult(response.ReturnValue);
        }


        public DiagnosticDataSettings GetDiagnosticDataSettings()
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
        /// Mirrors SetSettings for the diagnostic data structure; the caller gets nothing back
        /// beyond the failure checks.
        /// </summary>
        public void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings)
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
        /// Only the call that fetches the task goes through this proxy; the returned ITask is the
        /// accessor from the transient reference.
        /// </summary>
        public ITask Task()
        {
            CallRequest request = new CallRequest();
            request.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            request.MethodName = "Task";

            CallResponse response = genericClient.PerformCall(request);

            SpecializeAndThrowSkyExceptionsCustomException(response);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(response);
            return SpecializeTransientEvberaAutoStarCommonTaskITask(response.ReturnValue);
        }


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

        #endregion
    }
}
