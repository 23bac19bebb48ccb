/*
 * Provides a client proxy and service-side adapters for a mode-switcher interface carried over the
 * Sky RPC layer. On the client, ClientTemAPTModeSwitcherFactory registers a constructor for the
 * primary object in a scope and asks that scope to create it. The resulting
 * ClientTemAPTModeSwitcher turns each Get call into a named CallRequest, rethrows failed responses
 * as exceptions, and unwraps the returned transient object reference into a typed interface. On
 * the service side, the Service* classes bind named handlers that cast the executing object to the
 * real interface, call it, and pack return values, enums, events and CustomException messages into
 * generic values or ErrorData. The exception type string that the service adapters write is the
 * one the client compares against, so both sides must keep it identical.
 */
using System;
using Sky.Rpc;
using Type = Sky.Rpc.Type;

namespace TemAPTModeSwitcher.SkyService
{
    /// <summary>
    /// Holds one local reference and one generic client for its whole lifetime, and every Get
    /// method sends its call through that client.
    /// </summary>
    internal class ClientTemAPTModeSwitcher : IClientObject, ITemAPTModeSwitcher
    {
        /// <summary>
        /// Built in the constructor from the global reference's object type and lifetime. It is the
        /// basis of every call's executing object and is what Destroy releases.
        /// </summary>
        private readonly ObjectReference localReference;
        /// <summary>
        /// Created from the channel and scope passed to the constructor. All remote calls and the
        /// final DestroyObject go through it.
        /// </summary>
        private readonly IClient genericClient;

        /// <summary>
        /// Invoked through the factory lambda registered in ClientTemAPTModeSwitcherFactory, which
        /// passes on the global reference, channel and scope.
        /// </summary>
        internal ClientTemAPTModeSwitcher(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // Create local reference associated with this client.
            this.localReference = ObjectReferenceFactory.CreateLocalReference(
                globalReference.ObjectType,
                new object(),
                null,
                globalReference.ObjectLifetime);

            // Create a generic client.
            this.genericClient = ClientFactory.CreateClient(channel, scope);

            // Add factory methods.
            scope.TryAddObjectFactoryMethod("TemAPTModeSwitcher.SkyService.IFlightPathControl", (globalReference_, channel_, scope_) => { return new ClientFlightPathControl(globalReference_, channel_, scope_); });
            // Each entry maps an interface-name string to a constructor for the matching client
            // proxy, using the same three-argument shape as this constructor. These are the same
            // five names under which specific services are added below.
            scope.TryAddObjectFactoryMethod("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", (globalReference_, channel_, scope_) => { return new ClientLoadableItemExchangeControl(globalReference_, channel_, scope_); });
            scope.TryAddObjectFactoryMethod("TemAPTModeSwitcher.SkyService.IModeControl", (globalReference_, channel_, scope_) => { return new ClientModeControl(globalReference_, channel_, scope_); });
            scope.TryAddObjectFactoryMethod("TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", (globalReference_, channel_, scope_) => { return new ClientPersistentDataAccessControl(globalReference_, channel_, scope_); });
            scope.TryAddObjectFactoryMethod("TemAPTModeSwitcher.SkyService.ISafetyControl", (globalReference_, channel_, scope_) => { return new ClientSafetyControl(globalReference_, channel_, scope_); });

            // Add specific services.
            scope.TryAddSpecificService("TemAPTModeSwitcher.SkyService.IModeControl", new ServiceModeControl());
            // ServiceFlightPathControl, further down, is one of these services, and its Bind
            // method is where the named call and event handlers for IFlightPathControl are
            // registered.
            scope.TryAddSpecificService("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", new ServiceLoadableItemExchangeControl());
            scope.TryAddSpecificService("TemAPTModeSwitcher.SkyService.ISafetyControl", new ServiceSafetyControl());
            scope.TryAddSpecificService("TemAPTModeSwitcher.SkyService.IFlightPathControl", new ServiceFlightPathControl());
            scope.TryAddSpecificService("TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", new ServicePersistentDataAccessControl());
        }

        /// <summary>
        /// Destroy is an explicit interface implementation, so it is reachable only through the
        /// IClientObject cast and not directly on this.
        /// </summary>
        ~ClientTemAPTModeSwitcher()
        {
            ((IClientObject)this).Destroy();
        }

        /// <summary>
        /// Each Get method passes this to CreateLocalReference to build the executing object for
        /// its request.
        /// </summary>
        public ObjectReference LocalReference
        {
            get { return localReference; }
        }

        /// <summary>
        /// Tells the generic client to drop the object behind localReference. An explicit call
        /// keeps the finalizer from coming here again, so it runs once for one instance.
        /// </summary>
        void IClientObject.Destroy()
        {
            // If DestroyObject throws, SuppressFinalize is not reached, and the finalizer can
            // still call Destroy later.
            this.genericClient.DestroyObject(this.localReference);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This method is the template for all five Get methods, which differ only in the
        /// method-name string and the unwrapping helper. The custom-exception check must run before
        /// the generic one, because the generic one throws UnknownException for any failure;
        /// swapping them would turn every CustomException into UnknownException.
        /// </summary>
        public IModeControl GetModeControl()
        {
            // Prepare a generic object for the inbound call.
            CallRequest genericCallRequest = new CallRequest();
            // A new executing-object reference is built for each call from LocalReference, rather
            // than the field being placed in the request directly.
            genericCallRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            // This string is the only thing that identifies the remote method, so it must match
            // the name the service side registers through MethodSignature.
            genericCallRequest.MethodName = "GetModeControl";

            // Perform the call using a generic client.
            CallResponse genericCallResponse = this.genericClient.PerformCall(genericCallRequest);

            // Check whether the client needs to receive a specific exception defined by the server.
            this.SpecializeAndThrowSkyExceptionsCustomException(genericCallResponse);

            // Check whether the client needs to receive a generic exception defined by the Sky middleware.
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericCallResponse);

            // Return the return value.
            IModeControl specificReturnValue = this.SpecializeTransientTemAPTModeSwitcherSkyServiceIModeControl(genericCallResponse.ReturnValue);
            return specificReturnValue;
        }

        /// <summary>
        /// Example: a failed response whose ErrorData.ExceptionType is
        /// "Sky.Exceptions.CustomException" and whose Message is "busy" surfaces here as
        /// CustomException("busy"). Any other failed response surfaces as UnknownException with the
        /// same message.
        /// </summary>
        public ILoadableItemExchangeControl GetLoadableItemExchangeControl()
        {
            // Prepare a generic object for the inbound call.
            CallRequest genericCallRequest = new CallRequest();
            genericCallRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericCallRequest.MethodName = "GetLoadableItemExchangeControl";

            // Perform the call using a generic client.
            CallResponse genericCallResponse = this.genericClient.PerformCall(genericCallRequest);

            // Check whether the client needs to receive a specific exception defined by the server.
            this.SpecializeAndThrowSkyExceptionsCustomException(genericCallResponse);

            // Check whether the client needs to receive a generic exception defined by the Sky middleware.
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericCallResponse);

            // Return the return value.
            ILoadableItemExchangeControl specificReturnValue = this.SpecializeTransientTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(genericCallResponse.ReturnValue);
            return specificReturnValue;
        }

        /// <summary>
        /// Follows the same request, check and unwrap sequence as GetModeControl, using the
        /// ISafetyControl unwrapping helper.
        /// </summary>
        public ISafetyControl GetSafetyControl()
        {
            // Prepare a generic object for the inbound call.
            CallRequest genericCallRequest = new CallRequest();
            genericCallRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericCallRequest.MethodName = "GetSafetyControl";

            // Perform the call using a generic client.
            CallResponse genericCallResponse = this.genericClient.PerformCall(genericCallRequest);

            // Check whether the client needs to receive a specific exception defined by the server.
            this.SpecializeAndThrowSkyExceptionsCustomException(genericCallResponse);

            // Check whether the client needs to receive a generic exception defined by the Sky middleware.
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericCallResponse);

            // Return the return value.
            ISafetyControl specificReturnValue = this.SpecializeTransientTemAPTModeSwitcherSkyServiceISafetyControl(genericCallResponse.ReturnValue);
            return specificReturnValue;
        }

        /// <summary>
        /// Follows the same sequence, using the IFlightPathControl helper. The object returned here
        /// is the client-side view of the interface that ServiceFlightPathControl serves.
        /// </summary>
        public IFlightPathControl GetFlightPathControl()
        {
            // Prepare a generic object for the inbound call.
            CallRequest genericCallRequest = new CallRequest();
            genericCallRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericCallRequest.MethodName = "GetFlightPathControl";

            // Perform the call using a generic client.
            CallResponse genericCallResponse = this.genericClient.PerformCall(genericCallRequest);

            // Check whether the client needs to receive a specific exception defined by the server.
            this.SpecializeAndThrowSkyExceptionsCustomException(genericCallResponse);

            // Check whether the client needs to receive a generic exception defined by the Sky middleware.
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericCallResponse);

            // Return the return value.
            IFlightPathControl specificReturnValue = this.SpecializeTransientTemAPTModeSwitcherSkyServiceIFlightPathControl(genericCallResponse.ReturnValue);
            return specificReturnValue;
        }

        /// <summary>
        /// Follows the same sequence, using the IPersistentDataAccessControl helper.
        /// </summary>
        public IPersistentDataAccessControl GetPersistentDataAccessControl()
        {
            // Prepare a generic object for the inbound call.
            CallRequest genericCallRequest = new CallRequest();
            genericCallRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(this.LocalReference);
            genericCallRequest.MethodName = "GetPersistentDataAccessControl";

            // Perform the call using a generic client.
            CallResponse genericCallResponse = this.genericClient.PerformCall(genericCallRequest);

            // Check whether the client needs to receive a specific exception defined by the server.
            this.SpecializeAndThrowSkyExceptionsCustomException(genericCallResponse);

            // Check whether the client needs to receive a generic exception defined by the Sky middleware.
            this.SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(genericCallResponse);

            // Return the return value.
            IPersistentDataAccessControl specificReturnValue = this.SpecializeTransientTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(genericCallResponse.ReturnValue);
            return specificReturnValue;
        }

        /// <summary>
        /// Matches only the exact type string written by the service-side
        /// GeneralizeSkyExceptionsCustomException. Only the message is carried into the rethrown
        /// exception.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            // The && short-circuits, so ErrorData is read only when IsFailure is true.
            if (callResponse.IsFailure  &&  callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new global::Sky.Exceptions.CustomException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Catches every remaining failure. Because it runs after the custom check, it converts any
        /// failure, whatever its ExceptionType, into UnknownException; on success it does nothing.
        /// </summary>
        private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            if (callResponse.IsFailure)
            {
                throw new global::Sky.Exceptions.Infrastructure.UnknownException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Unwraps a transient object reference from a return value. TypeChecker first confirms the
        /// generic value's kind, Matter holds the ObjectReference, its ObjectAccessor is cast to
        /// the interface, and ObjectReferenceChecker then confirms the Transient lifetime. The four
        /// helpers below follow the same steps for their own interfaces.
        /// </summary>
        private IFlightPathControl SpecializeTransientTemAPTModeSwitcherSkyServiceIFlightPathControl(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.TransientObjectReference);
            ObjectReference genericTransientObjectReference = (ObjectReference)genericReference.Matter;
            // This is a cast, not "as", so an accessor of another type throws InvalidCastException
            // instead of yielding null.
            IFlightPathControl specificReference = (IFlightPathControl)genericTransientObjectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(genericTransientObjectReference, ObjectLifetime.Transient);
            return specificReference;
        }

        private ILoadableItemExchangeControl SpecializeTransientTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.TransientObjectReference);
            ObjectReference genericTransientObjectReference = (ObjectReference)genericReference.Matter;
            ILoadableItemExchangeControl specificReference = (ILoadableItemExchangeControl)genericTransientObjectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(genericTransientObjectReference, ObjectLifetime.Transient);
            return specificReference;
        }

        /// <summary>
        /// Used by GetModeControl. It takes the same steps as the flight-path helper above.
        /// </summary>
        private IModeControl SpecializeTransientTemAPTModeSwitcherSkyServiceIModeControl(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.TransientObjectReference);
            ObjectReference genericTransientObjectReference = (ObjectReference)genericReference.Matter;
            IModeControl specificReference = (IModeControl)genericTransientObjectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(genericTransientObjectReference, ObjectLifetime.Transient);
            return specificReference;
        }

        private IPersistentDataAccessControl SpecializeTransientTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.TransientObjectReference);
            ObjectReference genericTransientObjectReference = (ObjectReference)genericReference.Matter;
            IPersistentDataAccessControl specificReference = (IPersistentDataAccessControl)genericTransientObjectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(genericTransientObjectReference, ObjectLifetime.Transient);
            return specificReference;
        }

        private ISafetyControl SpecializeTransientTemAPTModeSwitcherSkyServiceISafetyControl(GenericValue genericReference)
        {
            TypeChecker.Check(genericReference, TypeKind.TransientObjectReference);
            ObjectReference genericTransientObjectReference = (ObjectReference)genericReference.Matter;
            ISafetyControl specificReference = (ISafetyControl)genericTransientObjectReference.ObjectAccessor;
            ObjectReferenceChecker.Check(genericTransientObjectReference, ObjectLifetime.Transient);
            return specificReference;
        }
    }

    /// <summary>
    /// ClientTemAPTModeSwitcher is internal, so callers outside the assembly obtain it through
    /// these methods as an ITemAPTModeSwitcher.
    /// </summary>
    public class ClientTemAPTModeSwitcherFactory
    {
        public static ITemAPTModeSwitcher CreateTemAPTModeSwitcher(IChannel channel)
        {
            // Behaves the same as the two-argument overload, with ScopeFactory.DefaultScope as the
            // scope.
            return ClientTemAPTModeSwitcherFactory.CreateTemAPTModeSwitcher(channel, ScopeFactory.DefaultScope);
        }

        /// <summary>
        /// The registration comes before CreatePrimaryObject, which receives the same interface
        /// name, so the scope has a constructor for that name when it builds the primary object.
        /// </summary>
        public static ITemAPTModeSwitcher CreateTemAPTModeSwitcher(IChannel channel, IScope scope)
        {
            // Add factory method.
            scope.TryAddObjectFactoryMethod("TemAPTModeSwitcher.SkyService.ITemAPTModeSwitcher", (globalReference_, channel_, scope_) => { return new ClientTemAPTModeSwitcher(globalReference_, channel_, scope_); });

            // Create primary object and return a reference to it.
            ObjectReference genericPrimaryReference = scope.CreatePrimaryObject("TemAPTModeSwitcher.SkyService.ITemAPTModeSwitcher", channel);
            // An accessor of any type other than ITemAPTModeSwitcher throws InvalidCastException
            // at this cast.
            ITemAPTModeSwitcher specificPrimaryReference = (ITemAPTModeSwitcher)genericPrimaryReference.ObjectAccessor;
            return specificPrimaryReference;
        }
    }

    /// <summary>
    /// Holds three string properties. DateTime here is a string property, not System.DateTime, so
    /// its format is whatever the filling code writes.
    /// </summary>
    public class LoadableItemData
    {
        public string   DateTime { get; set; }
        public string   Name { get; set; }
        public string   Comment { get; set; }
    }

    /// <summary>
    /// Pairs a boolean outcome with a message. Nothing sets them beyond the defaults of false and
    /// null.
    /// </summary>
    public class PrepareForExchangeResult
    {
        public bool     Result { get; set; }
        public string   Message { get; set; }
    }

    /// <summary>
    /// Service-side adapter for IAptProxyControl. Bind registers the call handler and the
    /// Result-to-string converter, and RequestToMove turns a generic CallRequest into a call on the
    /// real object and then back into a CallResponse.
    /// </summary>
    internal class ServiceAptProxyControl : ISpecificService
    {
        public void Bind(IService genericService)
        {
            // Add specific methods.
            genericService.TryAddSpecificMethod("TemAPTModeSwitcher.SkyService.IAptProxyControl", new MethodSignature("RequestToMove", 0), RequestToMove);

            // Add enumeration/string conversions.
            genericService.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.Result", TemAPTModeSwitcherSkyServiceResultToString);
        }

        // Specific to generic call: IAptProxyControl/RequestToMove/0

        public CallResponse RequestToMove(CallRequest callRequest)
        {
            // Only CustomException is caught and turned into ErrorData. Any other exception type
            // leaves this method uncaught.
            try
            {
                // Specialize the executing object and call the specific method.
                IAptProxyControl specificExecutingObject = this.SpecializeExecutingTemAPTModeSwitcherSkyServiceIAptProxyControl(callRequest.ExecutingObject);
                // On this side the accessor is the real implementation. RequestToMove takes no
                // arguments, so the request's argument list is never read.
                ArbitrationResult specificReturnValue = specificExecutingObject.RequestToMove();

                // Create a generic object for the return value.
                GenericValue genericReturnValue = this.GeneralizeTemAPTModeSwitcherSkyServiceArbitrationResult(specificReturnValue);

                // Create and return the call response.
                CallResponse callResponse = new CallResponse();
                callResponse.ReturnValue = genericReturnValue;
                return callResponse;
            }
            catch (global::Sky.Exceptions.CustomException specificException)
            {
                // Create and return the call response.
                CallResponse callResponse = new CallResponse();
                // Only the message travels. The client rebuilds a CustomException from it when the
                // type string matches.
                callResponse.ErrorData = this.GeneralizeSkyExceptionsCustomException(specificException);
                return callResponse;
            }
        }

        // Generic object generalization methods.

        private ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
        {
            // This type string must equal the one SpecializeAndThrowSkyExceptionsCustomException
            // compares against, or the client raises UnknownException instead.
            ErrorData errorData = new ErrorData() { ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message };
            return errorData;
        }

        private GenericValue GeneralizeString(string specificValue)
        {
            // A null string is rejected here, so an ArbitrationResult with a null Reason cannot be
            // packed.
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
            GenericValue genericValue = new GenericValue(new Type(TypeKind.String), specificValue);
            return genericValue;
        }

        private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceArbitrationResult(ArbitrationResult specificStructure)
        {
            // Packs ArbitrationResult as a structure with numbered, named members: member 1 is
            // Arbitration as an Int32 enum and member 2 is Reason as a string. Example: an
            // Arbitration with integer value 0 and a Reason of "ok" become (1, Arbitration, enum
            // 0) and (2, Reason, "ok").
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            GenericStructureMember genericStructureMember1 = new GenericStructureMember(1, "Arbitration", this.GeneralizeTemAPTModeSwitcherSkyServiceResult(specificStructure.Arbitration));
            genericStructureMatter.AddMember(genericStructureMember1);
            GenericStructureMember genericStructureMember2 = new GenericStructureMember(2, "Reason", this.GeneralizeString(specificStructure.Reason));
            genericStructureMatter.AddMember(genericStructureMember2);
            GenericValue genericValue = new GenericValue(new Type(TypeKind.Structure, "TemAPTModeSwitcher.SkyService.ArbitrationResult"), genericStructureMatter);
            return genericValue;
        }

        private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceResult(Result specificValue)
        {
            // Sends the enum as its int value together with its type name and Int32 underlying
            // kind, which are the same three things the matching ToString converter checks.
            GenericValue genericValue = new GenericValue(new Type(TypeKind.Enumeration) { Name = "TemAPTModeSwitcher.SkyService.Result", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
            return genericValue;
        }

        // Specialization of an executing object.

        private IAptProxyControl SpecializeExecutingTemAPTModeSwitcherSkyServiceIAptProxyControl(ObjectReference genericReference)
        {
            // This is a plain cast with no prior type check, so an object of the wrong type throws
            // InvalidCastException.
            IAptProxyControl specificReference = (IAptProxyControl)genericReference.ObjectAccessor;
            return specificReference;
        }

        // Enumeration to string conversion methods.

        private string TemAPTModeSwitcherSkyServiceResultToString(GenericValue genericValue)
        {
            // Values whose kind, enum name or underlying kind differ are rejected before the cast.
            // ToString then returns the member name, or the number itself when the value matches
            // no defined member.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.Result", TypeKind.Int32);
            string specificValueString = ((Result)genericValue.Value).ToString();
            return specificValueString;
        }
    }

    /// <summary>
    /// Service-side adapter for IFlightPathControl, with two call handlers and one event. Its
    /// generalization helpers repeat those in ServiceAptProxyControl, so any change to the packed
    /// format has to be made in both classes.
    /// </summary>
    internal class ServiceFlightPathControl : ISpecificService
    {
        public void Bind(IService genericService)
        {
            // Add specific methods.
            genericService.TryAddSpecificMethod("TemAPTModeSwitcher.SkyService.IFlightPathControl", new MethodSignature("GetFlightPathPosition", 0), GetFlightPathPosition);
            // Because the interface-name string differs, this RequestToMove registration is
            // separate from the IAptProxyControl one, even though the method name is the same.
            genericService.TryAddSpecificMethod("TemAPTModeSwitcher.SkyService.IFlightPathControl", new MethodSignature("RequestToMove", 0), RequestToMove);

            // Add specific events.
            genericService.TryAddSpecificEvent("TemAPTModeSwitcher.SkyService.IFlightPathControl", "FlightPathPositionChanged", EventMode.EnabledAtLowPriority, RegisterFlightPathPositionChangedEvent);

            // Add enumeration/string conversions.
            genericService.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.FlightPathPosition", TemAPTModeSwitcherSkyServiceFlightPathPositionToString);
            // Result needs a converter here as well, because the ArbitrationResult returned by
            // RequestToMove carries a Result member.
            genericService.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.Result", TemAPTModeSwitcherSkyServiceResultToString);
        }

        // Specific to generic call: IFlightPathControl/GetFlightPathPosition/0

        public CallResponse GetFlightPathPosition(CallRequest callRequest)
        {
            // Has the same shape as RequestToMove: only CustomException becomes ErrorData, and the
            // enum result is sent as its int value.
            try
            {
                // Specialize the executing object and call the specific method.
                IFlightPathControl specificExecutingObject = this.SpecializeExecutingTemAPTModeSwitcherSkyServiceIFlightPathControl(callRequest.ExecutingObject);
                FlightPathPosition specificReturnValue = specificExecutingObject.GetFlightPathPosition();

                // Create a generic object for the return value.
                GenericValue genericReturnValue = this.GeneralizeTemAPTModeSwitcherSkyServiceFlightPathPosition(specificReturnValue);

                // Create and return the call response.
                CallResponse callResponse = new CallResponse();
                callResponse.ReturnValue = genericReturnValue;
                return callResponse;
            }
            catch (global::Sky.Exceptions.CustomException specificException)
            {
                // Create and return the call response.
                CallResponse callResponse = new CallResponse();
                callResponse.ErrorData = this.GeneralizeSkyExceptionsCustomException(specificException);
                return callResponse;
            }
        }

        // Specific to generic call: IFlightPathControl/RequestToMove/0

        public CallResponse RequestToMove(CallRequest callRequest)
        {
            // Mirrors ServiceAptProxyControl.RequestToMove, but casts the executing object to
            // IFlightPathControl.
            try
            {
                // Specialize the executing object and call the specific method.
                IFlightPathControl specificExecutingObject = this.SpecializeExecutingTemAPTModeSwitcherSkyServiceIFlightPathControl(callRequest.ExecutingObject);
                ArbitrationResult specificReturnValue = specificExecutingObject.RequestToMove();

                // Create a generic object for the return value.
                GenericValue genericReturnValue = this.GeneralizeTemAPTModeSwitcherSkyServiceArbitrationResult(specificReturnValue);

                // Create and return the call response.
                CallResponse callResponse = new CallResponse();
                callResponse.ReturnValue = genericReturnValue;
                return callResponse;
            }
            catch (global::Sky.Exceptions.CustomException specificException)
            {
                // Create and return the call response.
                CallResponse callResponse = new CallResponse();
                callResponse.ErrorData = this.GeneralizeSkyExceptionsCustomException(specificException);
                return callResponse;
            }
        }

        // Specific to generic event registration: IFlightPathControl/FlightPathPositionChanged

        public SpecificEventUnregistrationMethod RegisterFlightPathPositionChangedEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
        {
            // Specialize the executing object.
            IFlightPathControl specificObject = this.SpecializeExecutingTemAPTModeSwitcherSkyServiceIFlightPathControl(eventRegistrationRequest.ExecutingObject);

            // Create a specific event handler that invokes the generic one.
            EventHandler<FlightPathPosition> specificEventHandler = (s, a) => { this.InvokeFlightPathPositionChangedEvent(a, genericEventInvocationHandler); };

            // Register the specific event handler.
            specificObject.FlightPathPositionChanged += specificEventHandler;

            // Create and return a specific unregistration method.
            SpecificEventUnregistrationMethod specificEventUnregistrationMethod = () => { specificObject.FlightPathPositionChanged -= specificEventHandler; };
            // The closure removes the same delegate instance that was added. A new lambda with the
            // same body would have a different closure target, so -= would leave the original
            // handler subscribed. Each registration adds its own handler, so two registrations
            // produce two invocations per change until each of their unregistration methods runs.
            return specificEventUnregistrationMethod;
        }

        // Generic call to specific event invocation.

        private void InvokeFlightPathPositionChangedEvent(FlightPathPosition specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
        {
            // The sender argument of the event is ignored. Only the new FlightPathPosition is
            // forwarded, as the single argument of the request.
            EventInvocationRequest genericEventInvocationRequest = new EventInvocationRequest();
            EventArgument genericEventArgument = new EventArgument(this.GeneralizeTemAPTModeSwitcherSkyServiceFlightPathPosition(specificEventArgument));
            genericEventInvocationRequest.AddArgument(genericEventArgument);
            // This runs inside the event handler, on whichever thread raises
            // FlightPathPositionChanged. An exception thrown by Invoke reaches the code that
            // raised the event.
            genericEventInvocationHandler.Invoke(genericEventInvocationRequest);
        }

        // Generic object generalization methods.

        private ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
        {
            // This copy must write the same type string as the one in ServiceAptProxyControl for
            // the client to recognise it.
            ErrorData errorData = new ErrorData() { ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message };
            return errorData;
        }

        private GenericValue GeneralizeString(string specificValue)
        {
            TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
            GenericValue genericValue = new GenericValue(new Type(TypeKind.String), specificValue);
            return genericValue;
        }

        private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceArbitrationResult(ArbitrationResult specificStructure)
        {
            // Member numbers and names must stay 1 Arbitration and 2 Reason, as in
            // ServiceAptProxyControl. A null structure or a null Reason is rejected before
            // anything is added.
            TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
            GenericStructureMatter genericStructureMatter = new GenericStructureMatter();
            GenericStructureMember genericStructureMember1 = new GenericStructureMember(1, "Arbitration", this.GeneralizeTemAPTModeSwitcherSkyServiceResult(specificStructure.Arbitration));
            genericStructureMatter.AddMember(genericStructureMember1);
            GenericStructureMember genericStructureMember2 = new GenericStructureMember(2, "Reason", this.GeneralizeString(specificStructure.Reason));
            genericStructureMatter.AddMember(genericStructureMember2);
            GenericValue genericValue = new GenericValue(new Type(TypeKind.Structure, "TemAPTModeSwitcher.SkyService.ArbitrationResult"), genericStructureMatter);
            return genericValue;
        }

        private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceFlightPathPosition(FlightPathPosition specificValue)
        {
            // Used both for the GetFlightPathPosition return value and for the event argument, so
            // both carry the same type name and Int32 value.
            GenericValue genericValue = new GenericValue(new Type(TypeKind.Enumeration) { Name = "TemAPTModeSwitcher.SkyService.FlightPathPosition", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
            return genericValue;
        }

        private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceResult(Result specificValue)
        {
            GenericValue genericValue = new GenericValue(new Type(TypeKind.Enumeration) { Name = "TemAPTModeSwitcher.SkyService.Result", EnumerationUnderlyingTypeKind = TypeKind.Int32 }, (int)specificValue);
            return genericValue;
        }

        // Specialization of an executing object.

        private IFlightPathControl SpecializeExecutingTemAPTModeSwitcherSkyServiceIFlightPathControl(ObjectReference genericReference)
        {
            // Serves the two call handlers and the event registration. The cast throws
            // InvalidCastException if the accessor does not implement IFlightPathControl.
            IFlightPathControl specificReference = (IFlightPathControl)genericReference.ObjectAccessor;
            return specificReference;
        }

        // Enumeration to string conversion methods.

        private string TemAPTModeSwitcherSkyServiceFlightPathPositionToString(GenericValue genericValue)
        {
            // Checks against the FlightPathPosition name, so a Result value passed here is
            // rejected before the cast.
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.FlightPathPosition", TypeKind.Int32);
            string specificValueString = ((FlightPathPosition)genericValue.Value).ToString();
            return specificValueString;
        }

        private string TemAPTModeSwitcherSkyServiceResultToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.Result", TypeKind.Int32);
            string specificValueString = ((Result)genericValue.Value).ToString();
            return specificValueString;
        }
    }
}
