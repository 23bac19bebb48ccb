/*
 * Proxies a remote recover-gun object over an RPC channel: each method packs a CallRequest naming
 * the remote method, sends it through the IClient, rethrows any failure as an exception and
 * converts the generic return value into a typed result. ClientRecoverGunFactory registers a
 * constructor for the proxy with a scope, then has that scope create the primary object, so
 * callers get the proxy from the factory. The constructor registers the task proxy and task
 * service with the same scope. Destroy, or the finalizer if Destroy never ran, asks the client to
 * destroy the referenced object.
 */
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;

namespace Evbera.AutoStar.RecoverGun
{
    /// <summary>
    /// Keeps one local reference and one IClient for its lifetime; every call is sent through that
    /// client and targets the object the reference names.
    /// </summary>
    internal class ClientRecoverGun : IClientObject, IRecoverGun
    {
        // <METHODS>
        public Evbera.AutoStar.Common.Task.ITask Task()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            // No parameters are attached, as the remote Task takes none.
            callRequest.MethodName = "Task";

            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            // The specific check must run first, because the next check throws UnknownException
            // for any failure and would otherwise hide CustomException.
            this.SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // The reply must be an object reference of scoped lifetime; its accessor is returned
            // as the task.
            return this.SpecializeTransientEvberaAutoStarCommonTaskITask(callResponse.ReturnValue);
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion()
        {
            CallRequest callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            callRequest.MethodName = "GetSoftwareVersion";

            CallResponse callResponse = this.genericClient.PerformCall(callRequest);
            this.SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            return this.SpecializeEvberaAutoStarCommonTypesVersion(callResponse.ReturnValue);
        }
        // </METHODS>

        // <THROW_EXCEPTION_METHODS>
		private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            // Matches the exact type string the service side writes for CustomException; any other
            // failure falls through to the next check.
            if ( callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException" )
            {
                throw new CustomException(callResponse.ErrorData.Message);
            }
        }

		private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            // Any failure still here becomes UnknownException with the remote message; a success
            // throws nothing.
            if ( callResponse.IsFailure )
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }
        // </THROW_EXCEPTION_METHODS>

        // <SPECIALIZE_METHODS>
        private Evbera.AutoStar.Common.Types.Version SpecializeEvberaAutoStarCommonTypesVersion ( GenericValue genericStructure )
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "Evbera.AutoStar.Common.Types.Version");
            GenericStructureMatter genericStructureMatter = (GenericStructureMatter)genericStructure.Matter;

            // Ids 1 to 4 map to Major, Minor, Patch and Build and must equal the ids the
            // service-side Version generalizer writes.
            Evbera.AutoStar.Common.Types.Version specificStructure = new Evbera.AutoStar.Common.Types.Version
            {
                Major = this.SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 1)),
                Minor = this.SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 2)),
                Patch = this.SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 3)),
                Build = this.SpecializeInt32(StructureMemberAccessor.GetRequiredMemberValue("Evbera.AutoStar.Common.Types.Version", genericStructureMatter, 4)),
            };

            return specificStructure;
        }

        private int SpecializeInt32 ( GenericValue genericValue )
        {
            TypeChecker.Check(genericValue, TypeKind.Int32);
            return (int)genericValue.Value;
        }

        private Evbera.AutoStar.Common.Task.ITask SpecializeTransientEvberaAutoStarCommonTaskITask ( GenericValue genericReference )
        {
            TypeChecker.Check(genericReference, TypeKind.Object);
            ObjectReference globalReference = (ObjectReference)genericReference.Matter;
            Evbera.AutoStar.Common.Task.ITask specificReference = (Evbera.AutoStar.Common.Task.ITask)globalReference.ObjectAccessor;
            ObjectReferenceChecker.Check(globalReference, ObjectLifetime.Scoped);
            return specificReference;
        }
        // </SPECIALIZE_METHODS>

        // <CONSTRUCTOR_METHODS>
        internal ClientRecoverGun(ObjectReference globalReference, IChannel channel, IScope scope)
        {
		    // A new object instance serves as the local object id, giving each proxy its own
		    // identity, while type and lifetime come from the global reference.
		    this.localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            this.genericClient = ClientFactory.CreateClient(channel, scope);
            // Lets the scope build a ClientTask proxy for a task reference, such as the one Task()
            // returns.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.Common.Task.ITask", (ObjectReference globalReference_, IChannel channel_, IScope scope_) => { return new Evbera.AutoStar.Common.Task.ClientTask(globalReference_, channel_, scope_); });
            scope.TryAddSpecificService("Evbera.AutoStar.Common.Task.ITask", new Evbera.AutoStar.Common.Task.ServiceTask());
        }

        // </CONSTRUCTOR_METHODS>

        // <DESTRUCTOR_METHODS>
        ~ClientRecoverGun()
        {
            ( (IClientObject)this ).Destroy();
        }
        // </DESTRUCTOR_METHODS>

        // <REFERENCE_ACCESSORS>
        public ObjectReference LocalReference
        {
            get { return this.localReference; }
        }
        // </REFERENCE_ACCESSORS>

        // <DESTROY_METHOD>
        void IClientObject.Destroy()
        {
            this.genericClient.DestroyObject(this.localReference);
            // Finalization is suppressed after an explicit Destroy so the finalizer does not
            // destroy the same reference again.
            System.GC.SuppressFinalize(this);
        }
        // </DESTROY_METHOD>

        // <PRIVATE_MEMBERS>
        private readonly ObjectReference localReference;
        private readonly IClient genericClient;
        // </PRIVATE_MEMBERS>
    }

    public class ClientRecoverGunFactory
    {
        public static IRecoverGun CreateRecoverGun(IChannel channel)
        {
            // Proxies made this way share the default scope and its registrations.
            IScope scope = ScopeFactory.DefaultScope;
            return CreateRecoverGun(channel, scope);
        }

        public static IRecoverGun CreateRecoverGun(IChannel channel, IScope scope)
        {
            // Registration comes first so that CreatePrimaryObject, given the same interface name,
            // has a factory method that builds a ClientRecoverGun.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.RecoverGun.IRecoverGun", (ObjectReference globalReference_, IChannel channel_, IScope scope_) => { return new ClientRecoverGun(globalReference_, channel_, scope_); });
            return (IRecoverGun)scope.CreatePrimaryObject("Evbera.AutoStar.RecoverGun.IRecoverGun", channel).ObjectAccessor;
        }
    }
}
