/*
 * Provides the client side of a remote corrector-tuning object. The factory registers how a scope
 * builds ClientCorrectorTuning and asks the scope for the primary object over a channel. The
 * proxy's constructor in turn registers builders for the two corrector proxies it can return. Each
 * Create call sends a named CallRequest, turns a failed response into an exception, and unwraps
 * the returned per-call reference into a typed proxy. The call-context wrapper runs the same calls
 * with a given context in place.
 */
using Sky.CallContext;
using Sky.CallContext.Clients;
using Sky.Rpc;

using Evbera.AutoStar.TuneImageCorrector_Unpublished;
using Evbera.AutoStar.TuneProbeCorrector_Unpublished;

namespace Evbera.AutoStar
{
    internal class ClientCorrectorTuning : IClientObject, ICorrectorTuning
    {
        /// <summary>
        /// Identity of this proxy. It is built from the global reference's type and lifetime, sent
        /// as the executing object of every request, and released in Destroy.
        /// </summary>
        private readonly ObjectReference localReference;

        private readonly IClient genericClient;

        internal ClientCorrectorTuning(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            localReference =
                ObjectReferenceFactory.CreateLocalReference(
                    globalReference.ObjectType,
                    new object(),
                    null,
                    globalReference.ObjectLifetime);

            genericClient = ClientFactory.CreateClient(channel, scope);

            // Registers, by interface name, how the scope builds the proxies for the objects
            // CreateTuneImageCorrector and CreateTuneProbeCorrector return, so their references
            // carry ClientTuneImageCorrector and ClientTuneProbeCorrector instances.
            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector",
                (globalReference_, channel_, scope_) =>
                    new ClientTuneImageCorrector(globalReference_, channel_, scope_));
            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector",
                (globalReference_, channel_, scope_) =>
                    new ClientTuneProbeCorrector(globalReference_, channel_, scope_));

scope.TryAddSpecificService("Evbera.AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector", new ServiceTuneImageCorrector());
scope.TryAddSpecificService("Evbera.AutoStar.TuneProbeCorrector_Unpublished.ITuneProbeCorrector", new ServiceTuneProbeCorrector());
        }

        /// <summary>
        /// Finalizer route to Destroy, so the remote object is still released when Destroy is never
        /// called explicitly.
        /// </summary>
        ~ClientCorrectorTuning()
        {
            ((IClientObject)this).Destroy();
        }

        public ObjectReference LocalReference => localReference;

        // ReSharper disable RedundantExplicitArraySize
        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            // After an explicit Destroy, finalization is suppressed so the finalizer does not send
            // DestroyObject a second time.
            System.GC.SuppressFinalize(this);
        }

        public ITuneImageCorrector CreateTuneImageCorrector()
        {
            var callRequest = new CallRequest();
            // Each request gets its own local reference derived from LocalReference rather than
            // the stored one.
            callRequest.ExecutingObject =
                ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "CreateTuneImageCorrector";

            var callResponse = genericClient.PerformCall(callRequest);
            // Order matters: the typed CustomException check must run first, because the next
            // check turns every remaining failure into UnknownException.
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            var tuneImageCorrector = SpecializeTransientEvberaAutoStarTuneImageCorrector_UnpublishedITuneImageCorrector(callResponse.ReturnValue);
            return tuneImageCorrector;
        }

        public ITuneProbeCorrector CreateTuneProbeCorrector()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject =
                ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "CreateTuneProbeCorrector";

            var callResponse = genericClient.PerformCall(callRequest);
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
            var tuneProbeCorrector = SpecializeTransientEvberaAutoStarTuneProbeCorrector_UnpublishedITuneProbeCorrector(callResponse.ReturnValue);
            return tuneProbeCorrector;
        }
        // ReSharper restore RedundantExplicitArraySize

        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
            }
        }

        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }

        private ITuneImageCorrector SpecializeTransientEvberaAutoStarTuneImageCorrector_UnpublishedITuneImageCorrector(GenericValue genericReference)
        {
            // Requires a transient reference and takes the proxy the scope attached to it. It then
            // checks that the reference has a PerCall lifetime, so the check runs after the cast.
            TypeChecker.Check(genericReference, TypeKind.TransientObjectReference);
            var objectReference = (ObjectReference) genericReference.Matter;
            var tuneImageCorrector = (ITuneImageCorrector) objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.PerCall);
            return tuneImageCorrector;
        }

        private ITuneProbeCorrector SpecializeTransientEvberaAutoStarTuneProbeCorrector_UnpublishedITuneProbeCorrector(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.TransientObjectReference);
            var objectReference = (ObjectReference) genericReference.Matter;
            var tuneProbeCorrector = (ITuneProbeCorrector) objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.PerCall);
            return tuneProbeCorrector;
        }
    }

    public class ClientCorrectorTuningFactory
    {
        public static ICorrectorTuning CreateCorrectorTuning(IChannel channel)
        {
            // Uses the shared default scope, so the registration below is made in that scope.
            return CreateCorrectorTuning(channel, ScopeFactory.DefaultScope);
        }

        public static ICorrectorTuning CreateCorrectorTuning(
            IChannel channel, IScope scope)
        {
            // Registered before CreatePrimaryObject so the scope has a builder for this interface
            // name when it creates the object. ObjectAccessor then holds the ClientCorrectorTuning
            // proxy.
            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.ICorrectorTuning",
                (globalReference_, channel_, scope_) =>
                    new ClientCorrectorTuning(globalReference_, channel_, scope_));

            var objectReference =
                scope.CreatePrimaryObject("Evbera.AutoStar.ICorrectorTuning", channel);
            return (ICorrectorTuning) objectReference.ObjectAccessor;
        }
    }

    public class ClientCorrectorTuningWithCallContext
    {
        private ICorrectorTuning client;

        public ClientCorrectorTuningWithCallContext(ICorrectorTuning client)
        {
            this.client = client;
        }
        public TuneImageCorrector_Unpublished.ITuneImageCorrector CreateTuneImageCorrector(PublicCallContextData context)
        {
            // The context is set around the single forwarded call, and the using block disposes
            // the setting whether the call returns or throws.
            using (var callContextSetting = new CallContextSetting(context))
            {
                return client.CreateTuneImageCorrector();
            }
        }

        public TuneProbeCorrector_Unpublished.ITuneProbeCorrector CreateTuneProbeCorrector(PublicCallContextData context)
        {
            using (var callContextSetting = new CallContextSetting(context))
            {
                return client.CreateTuneProbeCorrector();
            }
        }
    }

}
