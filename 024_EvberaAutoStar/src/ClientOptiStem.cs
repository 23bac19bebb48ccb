/*
 * Client-side proxy for IOptiStem that sends each call over an RPC channel and turns the reply
 * into typed results. Construction creates a local reference with the global reference's type and
 * lifetime, builds a generic client on the channel, and registers in the scope the factories and
 * services for both aberration-tuning interfaces. Each Create method builds a CallRequest naming
 * the method, performs it, raises any failure as an exception, and unwraps the returned reference.
 * Destroy, called directly or from the finalizer, releases the remote object.
 */
using Sky.CallContext.Clients;
using Sky.Exceptions.Infrastructure;

namespace Evbera.AutoStar {
using Evbera.AutoStar;
using Sky.Rpc;
using Sky.Exceptions;

internal class ClientOptiStem : IClientObject, IOptiStem
{

    /// <summary>
    /// Identifies this proxy as the executing object; it is backed by a fresh placeholder object
    /// rather than the global reference's target.
    /// </summary>
    private readonly ObjectReference localReference;
    private readonly IClient genericClient;


    internal ClientOptiStem(ObjectReference globalReference, IChannel channel, IScope scope)
    {
        localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
        genericClient = ClientFactory.CreateClient(channel, scope);
        // Registers, under each tuning interface name, a factory that builds a client proxy from a
        // reference, channel and scope; the Specialize methods below cast returned accessors to
        // these interfaces.
        scope.TryAddObjectFactoryMethod("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations", ( globalReference_, channel_, scope_) => new TuneFirstOrderAberrations.ClientTuneFirstOrderAberrations(globalReference_, channel_, scope_));
        scope.TryAddObjectFactoryMethod("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", ( globalReference_, channel_, scope_) => new TuneSecondOrderAberrations.ClientTuneSecondOrderAberrations(globalReference_, channel_, scope_));
        scope.TryAddSpecificService("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations", new TuneFirstOrderAberrations.ServiceTuneFirstOrderAberrations());
        scope.TryAddSpecificService("Evbera.AutoStar.TuneSecondOrderAberrations.ITuneSecondOrderAberrations", new TuneSecondOrderAberrations.ServiceTuneSecondOrderAberrations());
    }

    /// <summary>
    /// Fallback for when Destroy is never called explicitly.
    /// </summary>
    ~ClientOptiStem()
    {
        ((IClientObject)this).Destroy();
    }

        public ObjectReference LocalReference => localReference;

        void IClientObject.Destroy()
    {
        genericClient.DestroyObject(localReference);
        // After an explicit Destroy, this keeps the finalizer from releasing the same reference a
        // second time.
        System.GC.SuppressFinalize(this);
    }

    public TuneFirstOrderAberrations.ITuneFirstOrderAberrations CreateTuneFirstOrderAberrations()
    {
        var callRequest = new CallRequest();
        callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
        callRequest.MethodName = "CreateTuneFirstOrderAberrations";
        var callResponse = genericClient.PerformCall(callRequest);
        // The CustomException check must run first, because the next check throws UnknownException
        // for any failure; a successful response passes both.
        SpecializeAndThrowSkyExceptionsCustomException(callResponse);
        SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        return SpecializeTransientEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(callResponse.ReturnValue);
    }

    public TuneSecondOrderAberrations.ITuneSecondOrderAberrations CreateTuneSecondOrderAberrations()
    {
        var callRequest = new CallRequest();
        callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
        callRequest.MethodName = "CreateTuneSecondOrderAberrations";
        var callResponse = genericClient.PerformCall(callRequest);
        SpecializeAndThrowSkyExceptionsCustomException(callResponse);
        SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
        return SpecializeTransientEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(callResponse.ReturnValue);
    }

    private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
    {
        // Matches only an exact remote type name; the remote message is carried into the new
        // exception.
        if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
        {
            throw new Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
        }
    }
    private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
    {
        // Catch-all for any remaining failure: only the message is kept, and the remote type name
        // is lost.
        if (callResponse.IsFailure)
        {
            throw new Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
        }
    }

    private TuneFirstOrderAberrations.ITuneFirstOrderAberrations SpecializeTransientEvberaAutoStarTuneFirstOrderAberrationsITuneFirstOrderAberrations(GenericValue genericReference)
    {  
        // Checks the value's kind before casting Matter to ObjectReference, and checks for a
        // transient lifetime before returning.
        TypeChecker.Check(genericReference, TypeKind.ObjectId);
        
        var objectReference = (ObjectReference)genericReference.Matter;
        var concreteInterfaceReference = (TuneFirstOrderAberrations.ITuneFirstOrderAberrations)objectReference.ObjectAccessor;
        ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
        return concreteInterfaceReference;
    }

    private TuneSecondOrderAberrations.ITuneSecondOrderAberrations SpecializeTransientEvberaAutoStarTuneSecondOrderAberrationsITuneSecondOrderAberrations(GenericValue genericReference)
    {  
        // Same steps as the first-order variant, for the second-order interface.
        TypeChecker.Check(genericReference, TypeKind.ObjectId);
        
        var objectReference = (ObjectReference)genericReference.Matter;
        var concreteInterfaceReference = (TuneSecondOrderAberrations.ITuneSecondOrderAberrations)objectReference.ObjectAccessor;
        ObjectReferenceChecker.Check(objectReference, ObjectLifetime.Transient);
        return concreteInterfaceReference;
    }
}
}
