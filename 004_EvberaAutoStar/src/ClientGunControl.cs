/*
 * Acts as a client-side proxy for IGunControl, turning each interface call into an RPC CallRequest
 * sent through a generic client built on the channel. The constructor gives the proxy a local
 * reference and registers RecoverGun support in the scope. CreateRecoverGun then performs the
 * call, maps a failed response to an exception and unwraps the returned object reference as an
 * IRecoverGun. Destroy, called from code or from the finalizer, releases the remote object.
 */
using Sky.Rpc;
using Evbera.AutoStar.RecoverGun;

namespace Evbera.AutoStar
{
    internal class ClientGunControl : Sky.Rpc.IClientObject, IGunControl
    {
        readonly ObjectReference localReference;
        readonly IClient genericClient;

        internal ClientGunControl(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // A fresh object token, together with the global reference's type and lifetime, gives
            // this proxy its own local identity.
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);

            // Registers the RecoverGun client factory and service so the scope can supply the
            // IRecoverGun object that the CreateRecoverGun reply refers to.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.RecoverGun.IRecoverGun", (ObjectReference globalReference_, IChannel channel_, IScope scope_) => { return new ClientRecoverGun(globalReference_, channel_, scope_); });
            scope.TryAddSpecificService("Evbera.AutoStar.RecoverGun.IRecoverGun", new ServiceRecoverGun());
        }

        ~ClientGunControl()
        {
            ((Sky.Rpc.IClientObject) this).Destroy();
        }

        public ObjectReference LocalReference
        {
            get { return localReference; }
        }

        void Sky.Rpc.IClientObject.Destroy()
        {
            genericClient.DestroyObject(this.localReference);
            // Suppressing finalization after an explicit Destroy keeps the finalizer from
            // destroying the object a second time.
            System.GC.SuppressFinalize(this);
        }

        public IRecoverGun CreateRecoverGun()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "CreateRecoverGun";

            var callResponse = genericClient.PerformCall(callRequest);

            // Order matters because the second check throws on any failure: a failure typed
            // Sky.Exceptions.CustomException throws CustomException, any other failure throws
            // UnknownException, and a success passes both checks.
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            return SpecializeTransientEvberaAutoStarRecoverGunIRecoverGun(callResponse.ReturnValue);
        }

        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                if (callResponse.ErrorData.ExceptionType == typeof(Sky.Exceptions.CustomException).ToString())
                {
                    throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
                }
            }
        }

        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }

        private Evbera.AutoStar.RecoverGun.IRecoverGun SpecializeTransientEvberaAutoStarRecoverGunIRecoverGun(GenericValue genericReference)
        {
            // Checks that the value is an object reference before casting it, then requires a
            // Transient lifetime.
            TypeChecker.Check(genericReference, TypeKind.ObjectReference);
            var objectReference = (ObjectReference) genericReference.Matter;
            var instance = (Evbera.AutoStar.RecoverGun.IRecoverGun) objectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);

            return instance;
        }
    }
}
