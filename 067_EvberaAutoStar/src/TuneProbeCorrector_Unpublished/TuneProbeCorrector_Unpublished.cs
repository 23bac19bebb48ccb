/*
 * Gives a typed client proxy for a remote probe-corrector object. Each public method builds a
 * CallRequest that names the method and carries this proxy's reference, sends it through the
 * generic client, and turns a failed response into a specific or generic exception. It then
 * converts the returned generic value into a Settings, Result, Version or task proxy. Private
 * Generalize and Specialize helpers translate between .NET values and generic structures by
 * numbered member ids. A factory creates the primary object in a scope, and a call-context wrapper
 * runs each call with a given context set.
 */
using System;

using Sky.Exceptions;
using Sky.Rpc;

using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Exceptions;

using Evbera.AutoStar.Common.Types;
using Sky.CallContext;
using Sky.CallContext.Clients;

namespace Evbera.AutoStar.TuneProbeCorrector_Unpublished
{
    internal class ClientTuneProbeCorrector : IClientObject, ITuneProbeCorrector
    {
        /// <summary>
        /// Sent as ExecutingObject in every request and released by Destroy; it carries the global
        /// reference's type and lifetime.
        /// </summary>
        private readonly ObjectReference localReference;

        private readonly IClient genericClient;

        internal ClientTuneProbeCorrector(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            localReference =
                ObjectReferenceFactory.CreateLocalReference(
                    globalReference.ObjectType,
                    new object(),
                    null,
                    globalReference.ObjectLifetime);

            // Generic client over the given channel and scope; every PerformCall and the
            // DestroyObject go through it.
            genericClient = ClientFactory.CreateClient(channel, scope);

            // Lets the scope build ClientTask proxies for the ITask references that Task()
            // returns.
            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.Common.Task.ITask",
                (globalReference_, channel_, scope_) =>
                    new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_));

scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
            // Hands the generic client a function that maps ResultQuality generic values to their
            // enum names as text.
            genericClient.TryAddEnumerationToStringMethod("Evbera.AutoStar.Common.Types.ResultQuality", this.EvberaAutoStarCommonTypesResultQualityToString);
        }

        /// <summary>
        /// Finalizer fallback that releases the remote object when Destroy was not called
        /// explicitly.
        /// </summary>
        ~ClientTuneProbeCorrector()
        {
            ((IClientObject)this).Destroy();
        }

        public ObjectReference LocalReference => localReference;

        // ReSharper disable RedundantExplicitArraySize
        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            // After an explicit Destroy, finalization is suppressed so DestroyObject is not sent
            // twice.
            GC.SuppressFinalize(this);
        }

        public void SetSettings(Settings settings)
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject =
                ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "SetSettings";
            // Settings travel as a generic structure. The helper checks the settings for null
            // before any request is sent.
            var callParameter = new CallParameter("settings", GeneralizeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings(settings));
            callRequest.AddParameter(callParameter);

            var callResponse = genericClient.PerformCall(callRequest);
            // Specific exception types are tested first, and the last check throws
            // UnknownException for any failure still unmatched, so it has to stay last.
            // SetSettings returns nothing, so a successful response needs no decoding.
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        }

        public Settings GetSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject =
                ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSettings";

            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            // GetSettings also recognises TaskSettingsNotSetException. Order among the specific
            // checks is free, because each one matches a single exception type name.
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // Decoded only after every failure check, so ReturnValue is read from successful
            // responses alone.
            var settings = SpecializeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings(callResponse.ReturnValue);
            return settings;
        }

        public Settings GetDefaultSettings()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject =
                ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetDefaultSettings";

            // Maps the same failures as SetSettings and decodes the same Settings structure as
            // GetSettings.
            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            var settings = SpecializeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings(callResponse.ReturnValue);
            return settings;
        }

        public Result GetResult()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject =
                ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetResult";

            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(callResponse);
            // GetResult also recognises TaskResultNotAvailableException before the catch-all, then
            // decodes the five-member Result structure.
            SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            var result = SpecializeEvberaAutoStarTuneProbeCorrector_UnpublishedResult(callResponse.ReturnValue);
            return result;
        }

        public ITask Task()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject =
                ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "Task";

            var callResponse = genericClient.PerformCall(callRequest);
            // Task and GetSoftwareVersion map only CustomException before the catch-all, unlike
            // the settings and result calls.
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            // Task returns a transient per-call reference; see
            // SpecializeTransientEvberaAutoStarCommonTaskITask.
            var task = SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
            return task;
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject =
                ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetSoftwareVersion";

            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            var version = SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
            return version;
        }
        // ReSharper restore RedundantExplicitArraySize

        private GenericValue GeneralizeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings(Settings specificStructure)
        {
            // The not-null check runs before any member is read, so a null argument is caught here
            // and not by a dereference below.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            var genericStructure = new GenericStructureMatter();
            // Member ids are wire identifiers: 1 for ProbeSemiApertureAngle and 2 for ProbeCurrent
            // must match SpecializeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings and the
            // service.
            var ProbeSemiApertureAngle = new GenericStructureMember(1, "ProbeSemiApertureAngle", GeneralizeDouble(specificStructure.ProbeSemiApertureAngle));
            genericStructure.AddMember(ProbeSemiApertureAngle);
            var ProbeCurrent = new GenericStructureMember(2, "ProbeCurrent", GeneralizeDouble(specificStructure.ProbeCurrent));
            genericStructure.AddMember(ProbeCurrent);

            // The structure is tagged with the Settings type name that the Specialize helper
            // checks. For example, angle 0.01 and current 1e-9 become members 1 and 2 holding
            // those two doubles.
            return new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, "Evbera.AutoStar.TuneProbeCorrector_Unpublished.Settings"), genericStructure);
        }

        /// <summary>
        /// Wraps a double with the Double kind, the kind SpecializeDouble checks on the way back.
        /// </summary>
        private GenericValue GeneralizeDouble(Double specificValue) { return new GenericValue(new Sky.Rpc.Type(TypeKind.Double), specificValue); }

        private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskNotSupportedException(CallResponse callResponse)
        {
            // Matches on the full exception type name as a string, so a failure whose type name
            // differs falls through to the catch-all.
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException")
            {
                throw new Evbera.AutoStar.Common.Exceptions.TaskNotSupportedException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskResultNotAvailableException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException")
            {
                throw new Evbera.AutoStar.Common.Exceptions.TaskResultNotAvailableException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowEvberaAutoStarCommonExceptionsTaskSettingsNotSetException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException")
            {
                throw new Evbera.AutoStar.Common.Exceptions.TaskSettingsNotSetException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            // Catch-all: any failure not already thrown as a specific type becomes
            // UnknownException carrying the response's error message.
            if (callResponse.IsFailure)
            {
                throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }

        private Evbera.AutoStar.Common.Types.ResultQuality SpecializeEvberaAutoStarCommonTypesResultQuality(GenericValue genericValue)
        {
            // Requires an Int32-backed enumeration named ResultQuality. The int is then cast
            // straight to the enum, so a value with no named member still converts without error.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            var specificValue = (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
            return specificValue;
        }

        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
            var genericStructure_ = (GenericStructureMatter)genericStructure.Matter;
            // Members are read by id, not name: 1 Major, 2 Minor, 3 Patch, 4 Build. Values 2, 1, 0
            // and 37 give version 2.1.0.37.
            var specificStructure =
                new Evbera.AutoStar.Common.Types.Version {
                    Major = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructure_, 1)),
                    Minor = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructure_, 2)),
                    Patch = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructure_, 3)),
                    Build = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructure_, 4))};
            return specificStructure;
        }

        private Result SpecializeEvberaAutoStarTuneProbeCorrector_UnpublishedResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneProbeCorrector_Unpublished.Result");
            var genericStructure_ = (GenericStructureMatter)genericStructure.Matter;
            // Result members by id: 1 Quality, 2 ProbeOptimumD50, 3 ProbeTotalD50, 4 Message, 5
            // ErrorCode. Quality goes through the enumeration check, Message through the string
            // check.
            var specificStructure =
                new Result {
                    Quality = SpecializeEvberaAutoStarCommonTypesResultQuality(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneProbeCorrector_Unpublished.Result", genericStructure_, 1)),
                    ProbeOptimumD50 = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneProbeCorrector_Unpublished.Result", genericStructure_, 2)),
                    ProbeTotalD50 = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneProbeCorrector_Unpublished.Result", genericStructure_, 3)),
                    Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneProbeCorrector_Unpublished.Result", genericStructure_, 4)),
                    ErrorCode = SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneProbeCorrector_Unpublished.Result", genericStructure_, 5))};
            return specificStructure;
        }

        private Settings SpecializeEvberaAutoStarTuneProbeCorrector_UnpublishedSettings(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.TuneProbeCorrector_Unpublished.Settings");
            var genericStructure_ = (GenericStructureMatter)genericStructure.Matter;
            var specificStructure =
                new Settings {
                    ProbeSemiApertureAngle = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneProbeCorrector_Unpublished.Settings", genericStructure_, 1)),
                    ProbeCurrent = SpecializeDouble(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.TuneProbeCorrector_Unpublished.Settings", genericStructure_, 2))};
            return specificStructure;
        }

        /// <summary>
        /// Each scalar helper checks the type kind before unboxing, so a mismatched kind is caught
        /// by the check before the cast.
        /// </summary>
        private Double SpecializeDouble(GenericValue genericValue) { TypeChecker.Check(genericValue, TypeKind.Double); return (Double)genericValue.Value; }

        private Int32 SpecializeInt32(GenericValue genericValue) { TypeChecker.Check(genericValue, TypeKind.Int32); return (Int32)genericValue.Value; }

        private String SpecializeString(GenericValue genericValue) { TypeChecker.Check(genericValue, TypeKind.String); return (String)genericValue.Value; }

        private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask(GenericValue genericReference)
        {
            // Kind check first, then the ITask proxy attached to the reference is taken, then a
            // PerCall lifetime is required.
            TypeChecker.Check(genericReference, TypeKind.TransientObjectReference);
            var objectReference = (ObjectReference) genericReference.Matter;
            var iTask = (Evbera.AutoStar.Common.Task.ITask) objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.PerCall);
            return iTask;
        }

        private String EvberaAutoStarCommonTypesResultQualityToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "Evbera.AutoStar.Common.Types.ResultQuality", TypeKind.Int32);
            var enumerationValue = (Evbera.AutoStar.Common.Types.ResultQuality)genericValue.Value;
            // Enum ToString yields the member name, or the number as text when no member has that
            // value. For example, an undefined 7 gives "7".
            var enumerationIdentifierString = enumerationValue.ToString();
            return enumerationIdentifierString;
        }
    }

    public class ClientTuneProbeCorrectorFactory
    {
        public static ITuneProbeCorrector CreateTuneProbeCorrector(IChannel channel)
        {
            // Delegates with the shared default scope.
            return CreateTuneProbeCorrector(channel, ScopeFactory.DefaultScope);
        }

        public static ITuneProbeCorrector CreateTuneProbeCorrector(
            IChannel channel, IScope scope)
        {
            // Registered before CreatePrimaryObject so the scope has a builder for this interface
            // name; the proxy is then read back from ObjectAccessor.
            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector",
                (globalReference_, channel_, scope_) =>
                    new ClientTuneProbeCorrector(globalReference_, channel_, scope_));

            var objectReference =
                scope.CreatePrimaryObject("Evbera.AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector", channel);
            return (ITuneProbeCorrector) objectReference.ObjectAccessor;
        }
    }

    public class ClientTuneProbeCorrectorWithCallContext
    {
        /// <summary>
        /// Wrapped proxy; every method below forwards to it with its arguments unchanged.
        /// </summary>
        private ITuneProbeCorrector client;

        public ClientTuneProbeCorrectorWithCallContext(ITuneProbeCorrector client)
        {
            this.client = client;
        }
        public void SetSettings(Settings settings, PublicCallContextData context)
        {
            // The context is set only around this one forwarded call, and the using block disposes
            // the setting on return or on an exception.
            using (var callContextSetting = new CallContextSetting(context))
            {
                client.SetSettings(settings);
            }
        }

        public Settings GetSettings(PublicCallContextData context)
        {
            using (var callContextSetting = new CallContextSetting(context))
            {
                // Returning inside using still runs Dispose after the value is produced, so the
                // context covers the remote call.
                return client.GetSettings();
            }
        }

        public Settings GetDefaultSettings(PublicCallContextData context)
        {
            using (var callContextSetting = new CallContextSetting(context))
            {
                return client.GetDefaultSettings();
            }
        }

        public Result GetResult(PublicCallContextData context)
        {
            using (var callContextSetting = new CallContextSetting(context))
            {
                return client.GetResult();
            }
        }

        public Evbera.AutoStar.Common.Task.ITask Task(PublicCallContextData context)
        {
            using (var callContextSetting = new CallContextSetting(context))
            {
                return client.Task();
            }
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion(PublicCallContextData context)
        {
            using (var callContextSetting = new CallContextSetting(context))
            {
                return client.GetSoftwareVersion();
            }
        }
    }
}
