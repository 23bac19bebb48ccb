/*
 * Client-side proxies and factories for three remote service interfaces, built on the Sky RPC
 * library. Each factory registers a constructor for its proxy class in an IScope under the
 * interface's name. It then asks the scope to create the primary object over a channel and casts
 * the returned accessor to the interface. Each proxy method packs its method name and any enum
 * arguments into a CallRequest and sends it with PerformCall on the proxy's own IClient. A failed
 * response becomes a CustomException or UnknownException; otherwise the generic return value is
 * converted back into a typed enum or structure, and events decode their payloads with the same
 * converters.
 */
using System;
using Sky.CallContext;
using Sky.CallContext.Clients;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;
using Type = Sky.Rpc.Type;

namespace TemAPTModeSwitcher.SkyService
{
    /// <summary>
    /// Typed form of the structure that RequestToMove returns. It is filled member by member from
    /// the generic structure the service sends.
    /// </summary>
    public class ArbitrationResult
    {
        /// <summary>
        /// Read from structure member 1, which must be the Result enumeration with an Int32
        /// underlying type.
        /// </summary>
        public Result Arbitration { get; set; }

        /// <summary>
        /// Read from structure member 2 as a string.
        /// </summary>
        public string Reason { get; set; }
    }

    /// <summary>
    /// Proxy for IAptProxyControl. Callers do not construct it directly: the scope builds it
    /// through the factory method registered in ClientAptProxyControlFactory.
    /// </summary>
    internal class ClientAptProxyControl : IClientObject, IAptProxyControl
    {
        /// <summary>
        /// Identifies this proxy's remote object, both in every call and in DestroyObject.
        /// </summary>
        readonly ObjectReference localReference;

        /// <summary>
        /// This proxy's own IClient, created from the channel and scope given to the constructor.
        /// All calls and the enum text registration go through it.
        /// </summary>
        readonly IClient genericClient;

        /// <summary>
        /// The scope calls this with the reference, channel and scope it resolved.
        /// </summary>
        internal ClientAptProxyControl(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            // Only the object type and lifetime come from the global reference. The remaining
            // arguments are a fresh object and null.
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);

            // Registers a text form for the Result enumeration under its full type-name string.
            // That string has to match the name the service uses for the type.
            genericClient.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.Result", TemAPTModeSwitcherSkyServiceResultToString);
        }

        /// <summary>
        /// Fallback for a proxy that is collected without Destroy having been called: it still asks
        /// the client to destroy the remote object.
        /// </summary>
        ~ClientAptProxyControl()
        {
            ((IClientObject)this).Destroy();
        }

        public ObjectReference LocalReference
        {
            get
            {
                return localReference;
            }
        }

        /// <summary>
        /// Releases the remote object first, then suppresses finalization so the finalizer does not
        /// call DestroyObject again for the same reference.
        /// </summary>
        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sends a parameterless call and returns the decoded ArbitrationResult. A failed call
        /// surfaces as an exception, not as a result value.
        /// </summary>
        public ArbitrationResult RequestToMove()
        {
            var callRequest = new CallRequest();
            // Every call builds a new local reference derived from LocalReference rather than
            // passing the field itself.
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            // The service dispatches on this string. Renaming the C# method leaves it unchanged,
            // but editing the string breaks the call.
            callRequest.MethodName = "RequestToMove";

            // call the service implementation
            var callResponse = genericClient.PerformCall(callRequest);

            // perform exception handling
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            // The custom check must come first. This check throws for any failure, so swapping the
            // two would turn every CustomException into an UnknownException.
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // specialize and return the result
            var specificReturnValue = SpecializeTemAPTModeSwitcherSkyServiceArbitrationResult(callResponse.ReturnValue);
            return specificReturnValue;
        }

        /// <summary>
        /// Throws a CustomException with the service's message only when the response failed with
        /// exactly that exception type name. In every other case it returns and leaves the response
        /// to the next check.
        /// </summary>
        void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            // convert to custom exception
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new CustomException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Catch-all for failed responses: any failure not already converted becomes an
        /// UnknownException carrying the service's message. A successful response passes through
        /// untouched.
        /// </summary>
        void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            // convert to unknown exception
            if (callResponse.IsFailure)
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// The value must check as a string kind before its payload is cast.
        /// </summary>
        string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            var nativeString = (string)genericValue.Value;
            return nativeString;
        }

        /// <summary>
        /// Rebuilds an ArbitrationResult from a generic structure. The value must first check as a
        /// structure with the ArbitrationResult type name; its members are then fetched by
        /// position, not by name.
        /// </summary>
        ArbitrationResult SpecializeTemAPTModeSwitcherSkyServiceArbitrationResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "TemAPTModeSwitcher.SkyService.ArbitrationResult");

            var matter = (GenericStructureMatter)genericStructure.Matter;
            var specializedStructure = new ArbitrationResult();
            // Member 1 maps to Arbitration and member 2 to Reason. Reading a different index would
            // put service data into the wrong property.
            specializedStructure.Arbitration = SpecializeTemAPTModeSwitcherSkyServiceResult(StructureMemberAccessor.GetRequiredMemberValue("TemAPTModeSwitcher.SkyService.ArbitrationResult", matter, 1));
            specializedStructure.Reason = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("TemAPTModeSwitcher.SkyService.ArbitrationResult", matter, 2));
            return specializedStructure;
        }

        /// <summary>
        /// The boxed Int32 value is unboxed straight to Result with no range check. A wire value of
        /// 2 therefore becomes (Result)2 even if Result defines no member with that value.
        /// </summary>
        Result SpecializeTemAPTModeSwitcherSkyServiceResult(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.Result", TypeKind.Int32);
            var specializedEnum = (Result)genericValue.Value;
            return specializedEnum;
        }

        /// <summary>
        /// Text converter registered in the constructor. An undefined value prints as its number,
        /// since Enum.ToString behaves that way.
        /// </summary>
        string TemAPTModeSwitcherSkyServiceResultToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.Result", TypeKind.Int32);
            var specializedEnum = (Result)genericValue.Value;
            return specializedEnum.ToString();
        }
    }

    /// <summary>
    /// Entry point for obtaining an IAptProxyControl over a channel.
    /// </summary>
    public class ClientAptProxyControlFactory
    {
        /// <summary>
        /// Uses ScopeFactory.DefaultScope, so proxies created without an explicit scope all share
        /// that scope.
        /// </summary>
        public static IAptProxyControl CreateAptProxyControl(IChannel channel)
        {
            return CreateAptProxyControl(channel, ScopeFactory.DefaultScope);
        }

        public static IAptProxyControl CreateAptProxyControl(IChannel channel, IScope scope)
        {
            // Tells the scope how to build a ClientAptProxyControl for objects of this interface
            // name. The name must be identical to the one passed to CreatePrimaryObject below.
            scope.TryAddObjectFactoryMethod("TemAPTModeSwitcher.SkyService.IAptProxyControl", (globalReference_, channel_, scope_) => new ClientAptProxyControl(globalReference_, channel_, scope_));

            // The scope creates the primary object over the channel and returns its reference. Its
            // accessor is expected to be the proxy built by the lambda registered above.
            var objectReference = scope.CreatePrimaryObject("TemAPTModeSwitcher.SkyService.IAptProxyControl", channel);

            // This cast only succeeds if the accessor really is an IAptProxyControl, which the
            // registration above arranges.
            var client = (IAptProxyControl)objectReference.ObjectAccessor;

            return client;
        }
    }

    /// <summary>
    /// Wrapper that runs each call of an existing proxy under caller-supplied
    /// PublicCallContextData.
    /// </summary>
    public class ClientAptProxyControlWithCallContext
    {
        IAptProxyControl client;

        public ClientAptProxyControlWithCallContext(IAptProxyControl client)
        {
            this.client = client;
        }

        public ArbitrationResult RequestToMove(PublicCallContextData context)
        {
            // The setting is disposed when the block exits, even if RequestToMove throws, so the
            // context covers exactly this one call.
            using (new CallContextSetting(context))
            {
                return client.RequestToMove();
            }
        }
    }

    /// <summary>
    /// Proxy for IFlightPathControl. It follows the same call pattern as ClientAptProxyControl and
    /// adds one subscribable event.
    /// </summary>
    internal class ClientFlightPathControl : IClientObject, IFlightPathControl
    {
        readonly ObjectReference localReference;

        readonly IClient genericClient;

        /// <summary>
        /// Forwards the "FlightPathPositionChanged" event. Payloads are decoded with the
        /// FlightPathPosition converter before handlers see them.
        /// </summary>
        readonly SubscriberEvent<FlightPathPosition> flightPathPositionChangedEvent;

        internal ClientFlightPathControl(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);

            // Built after localReference and genericClient, because it takes both.
            flightPathPositionChangedEvent = new SubscriberEvent<FlightPathPosition>(scope, genericClient, localReference, "FlightPathPositionChanged", SpecializeTemAPTModeSwitcherSkyServiceFlightPathPosition);

            // Both enumerations this proxy can decode get text converters.
            genericClient.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.FlightPathPosition", TemAPTModeSwitcherSkyServiceFlightPathPositionToString);
            genericClient.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.Result", TemAPTModeSwitcherSkyServiceResultToString);
        }

        /// <summary>
        /// Same finalizer fallback as the APT proxy.
        /// </summary>
        ~ClientFlightPathControl()
        {
            ((IClientObject)this).Destroy();
        }

        public ObjectReference LocalReference
        {
            get
            {
                return localReference;
            }
        }

        /// <summary>
        /// Destroys the remote object, then suppresses the finalizer so it is not destroyed twice.
        /// </summary>
        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Parameterless call whose return value must be the FlightPathPosition enumeration.
        /// </summary>
        public FlightPathPosition GetFlightPathPosition()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetFlightPathPosition";

            // call the service implementation
            var callResponse = genericClient.PerformCall(callRequest);

            // perform exception handling
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            // Keep this after the custom check, since it throws on every failure.
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // specialize and return the result
            var specificReturnValue = SpecializeTemAPTModeSwitcherSkyServiceFlightPathPosition(callResponse.ReturnValue);
            return specificReturnValue;
        }

        /// <summary>
        /// This interface offers RequestToMove too, decoded exactly as in the APT proxy.
        /// </summary>
        public ArbitrationResult RequestToMove()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "RequestToMove";

            // call the service implementation
            var callResponse = genericClient.PerformCall(callRequest);

            // perform exception handling
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // specialize and return the result
            var specificReturnValue = SpecializeTemAPTModeSwitcherSkyServiceArbitrationResult(callResponse.ReturnValue);
            return specificReturnValue;
        }

        /// <summary>
        /// Handlers are stored by the SubscriberEvent. Remove needs the same delegate instance that
        /// was added.
        /// </summary>
        public event EventHandler<FlightPathPosition> FlightPathPositionChanged
        {
            add
            {
                flightPathPositionChangedEvent.Add(value);
            }

            remove
            {
                flightPathPositionChangedEvent.Remove(value);
            }
        }

        void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            // convert to custom exception
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new CustomException(callResponse.ErrorData.Message);
            }
        }

        void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            // convert to unknown exception
            if (callResponse.IsFailure)
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }

        string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            var nativeString = (string)genericValue.Value;
            return nativeString;
        }

        ArbitrationResult SpecializeTemAPTModeSwitcherSkyServiceArbitrationResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "TemAPTModeSwitcher.SkyService.ArbitrationResult");

            var matter = (GenericStructureMatter)genericStructure.Matter;
            var specializedStructure = new ArbitrationResult();
            specializedStructure.Arbitration = SpecializeTemAPTModeSwitcherSkyServiceResult(StructureMemberAccessor.GetRequiredMemberValue("TemAPTModeSwitcher.SkyService.ArbitrationResult", matter, 1));
            specializedStructure.Reason = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("TemAPTModeSwitcher.SkyService.ArbitrationResult", matter, 2));
            return specializedStructure;
        }

        /// <summary>
        /// Unboxes the Int32 payload directly to the enum without a range check. Both the call
        /// result and the event payloads use this converter.
        /// </summary>
        FlightPathPosition SpecializeTemAPTModeSwitcherSkyServiceFlightPathPosition(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.FlightPathPosition", TypeKind.Int32);
            var specializedEnum = (FlightPathPosition)genericValue.Value;
            return specializedEnum;
        }

        Result SpecializeTemAPTModeSwitcherSkyServiceResult(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.Result", TypeKind.Int32);
            var specializedEnum = (Result)genericValue.Value;
            return specializedEnum;
        }

        /// <summary>
        /// Text converter registered for FlightPathPosition in the constructor.
        /// </summary>
        string TemAPTModeSwitcherSkyServiceFlightPathPositionToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.FlightPathPosition", TypeKind.Int32);
            var specializedEnum = (FlightPathPosition)genericValue.Value;
            return specializedEnum.ToString();
        }

        string TemAPTModeSwitcherSkyServiceResultToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.Result", TypeKind.Int32);
            var specializedEnum = (Result)genericValue.Value;
            return specializedEnum.ToString();
        }
    }

    public class ClientFlightPathControlFactory
    {
        public static IFlightPathControl CreateFlightPathControl(IChannel channel)
        {
            return CreateFlightPathControl(channel, ScopeFactory.DefaultScope);
        }

        /// <summary>
        /// Same registration-then-create sequence as the APT factory, under the IFlightPathControl
        /// type name.
        /// </summary>
        public static IFlightPathControl CreateFlightPathControl(IChannel channel, IScope scope)
        {
            // The lambda runs inside the scope when it needs a proxy for that name.
            scope.TryAddObjectFactoryMethod("TemAPTModeSwitcher.SkyService.IFlightPathControl", (globalReference_, channel_, scope_) => new ClientFlightPathControl(globalReference_, channel_, scope_));

            var objectReference = scope.CreatePrimaryObject("TemAPTModeSwitcher.SkyService.IFlightPathControl", channel);

            var client = (IFlightPathControl)objectReference.ObjectAccessor;

            return client;
        }
    }

    /// <summary>
    /// Proxy for ILoadableItemExchangeControl. It is the only proxy here whose calls take
    /// arguments, and it exposes six events.
    /// </summary>
    internal class ClientLoadableItemExchangeControl : IClientObject, ILoadableItemExchangeControl
    {
        readonly ObjectReference localReference;

        readonly IClient genericClient;

        /// <summary>
        /// Progress payloads are plain strings.
        /// </summary>
        readonly SubscriberEvent<string> prepareExchangeProgressEvent;

        readonly SubscriberEvent<PrepareForExchangeResult> prepareExchangeFinishedEvent;

        readonly SubscriberEvent<LoadableItemData> sampleLoadedEvent;

        readonly SubscriberEvent<LoadableItemData> localElectrodeLoadedEvent;

        /// <summary>
        /// The non-generic SubscriberEvent is for events without a payload, matching a plain
        /// EventHandler.
        /// </summary>
        readonly SubscriberEvent sampleUnloadedEvent;

        readonly SubscriberEvent localElectrodeUnloadedEvent;

        internal ClientLoadableItemExchangeControl(ObjectReference globalReference, IChannel channel, IScope scope)
        {
            localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
            genericClient = ClientFactory.CreateClient(channel, scope);

            // Each event-name string must match the service's event name. The converter passed
            // with it decodes that event's payload.
            prepareExchangeProgressEvent = new SubscriberEvent<string>(scope, genericClient, localReference, "PrepareExchangeProgress", SpecializeString);
            prepareExchangeFinishedEvent = new SubscriberEvent<PrepareForExchangeResult>(scope, genericClient, localReference, "PrepareExchangeFinished", SpecializeTemAPTModeSwitcherSkyServicePrepareForExchangeResult);
            sampleLoadedEvent = new SubscriberEvent<LoadableItemData>(scope, genericClient, localReference, "SampleLoaded", SpecializeTemAPTModeSwitcherSkyServiceLoadableItemData);
            localElectrodeLoadedEvent = new SubscriberEvent<LoadableItemData>(scope, genericClient, localReference, "LocalElectrodeLoaded", SpecializeTemAPTModeSwitcherSkyServiceLoadableItemData);
            // No converter is passed here, because these events carry no data.
            sampleUnloadedEvent = new SubscriberEvent(scope, genericClient, localReference, "SampleUnloaded");
            localElectrodeUnloadedEvent = new SubscriberEvent(scope, genericClient, localReference, "LocalElectrodeUnloaded");

            // Text converters cover all four enumerations this proxy handles: ExchangeType and
            // LoadableItemType go out as arguments, while the other two come back as results.
            genericClient.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.ExchangeType", TemAPTModeSwitcherSkyServiceExchangeTypeToString);
            genericClient.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.LoadableItemType", TemAPTModeSwitcherSkyServiceLoadableItemTypeToString);
            genericClient.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.LoadableItemExchangeState", TemAPTModeSwitcherSkyServiceLoadableItemExchangeStateToString);
            genericClient.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.TAMSResult", TemAPTModeSwitcherSkyServiceTAMSResultToString);
        }

        ~ClientLoadableItemExchangeControl()
        {
            ((IClientObject)this).Destroy();
        }

        public ObjectReference LocalReference
        {
            get
            {
                return localReference;
            }
        }

        void IClientObject.Destroy()
        {
            genericClient.DestroyObject(localReference);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sends two named enum arguments and returns the TAMSResult.
        /// </summary>
        public TAMSResult PrepareForExchange(LoadableItemType loadableItem, ExchangeType exchange)
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "PrepareForExchange";
            // Arguments are matched by the names "loadableItem" and "exchange". Each enum is first
            // turned into a generic Int32-based enumeration value.
            var parameter_0 = new CallParameter("loadableItem", GeneralizeTemAPTModeSwitcherSkyServiceLoadableItemType(loadableItem));
            callRequest.AddParameter(parameter_0);
            var parameter_1 = new CallParameter("exchange", GeneralizeTemAPTModeSwitcherSkyServiceExchangeType(exchange));
            callRequest.AddParameter(parameter_1);

            // call the service implementation
            var callResponse = genericClient.PerformCall(callRequest);

            // perform exception handling
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // specialize and return the result
            var specificReturnValue = SpecializeTemAPTModeSwitcherSkyServiceTAMSResult(callResponse.ReturnValue);
            return specificReturnValue;
        }

        /// <summary>
        /// Same single-argument pattern as AbortExchange, differing only in the method name string.
        /// </summary>
        public TAMSResult EndExchange(ExchangeType exchange)
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "EndExchange";
            var parameter_0 = new CallParameter("exchange", GeneralizeTemAPTModeSwitcherSkyServiceExchangeType(exchange));
            callRequest.AddParameter(parameter_0);

            // call the service implementation
            var callResponse = genericClient.PerformCall(callRequest);

            // perform exception handling
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // specialize and return the result
            var specificReturnValue = SpecializeTemAPTModeSwitcherSkyServiceTAMSResult(callResponse.ReturnValue);
            return specificReturnValue;
        }

        /// <summary>
        /// Sends only the exchange type, not the loadable item.
        /// </summary>
        public TAMSResult AbortExchange(ExchangeType exchange)
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "AbortExchange";
            var parameter_0 = new CallParameter("exchange", GeneralizeTemAPTModeSwitcherSkyServiceExchangeType(exchange));
            callRequest.AddParameter(parameter_0);

            // call the service implementation
            var callResponse = genericClient.PerformCall(callRequest);

            // perform exception handling
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // specialize and return the result
            var specificReturnValue = SpecializeTemAPTModeSwitcherSkyServiceTAMSResult(callResponse.ReturnValue);
            return specificReturnValue;
        }

        /// <summary>
        /// Parameterless query whose return value must be the LoadableItemExchangeState
        /// enumeration.
        /// </summary>
        public LoadableItemExchangeState GetLoadableItemExchangeState()
        {
            var callRequest = new CallRequest();
            callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
            callRequest.MethodName = "GetLoadableItemExchangeState";

            // call the service implementation
            var callResponse = genericClient.PerformCall(callRequest);

            // perform exception handling
            SpecializeAndThrowSkyExceptionsCustomException(callResponse);
            SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);

            // specialize and return the result
            var specificReturnValue = SpecializeTemAPTModeSwitcherSkyServiceLoadableItemExchangeState(callResponse.ReturnValue);
            return specificReturnValue;
        }

        public event EventHandler<string> PrepareExchangeProgress
        {
            add
            {
                prepareExchangeProgressEvent.Add(value);
            }

            remove
            {
                prepareExchangeProgressEvent.Remove(value);
            }
        }

        /// <summary>
        /// The payload is a PrepareForExchangeResult structure decoded from members 1 and 2.
        /// </summary>
        public event EventHandler<PrepareForExchangeResult> PrepareExchangeFinished
        {
            add
            {
                prepareExchangeFinishedEvent.Add(value);
            }

            remove
            {
                prepareExchangeFinishedEvent.Remove(value);
            }
        }

        /// <summary>
        /// SampleLoaded and LocalElectrodeLoaded share one decoder for LoadableItemData.
        /// </summary>
        public event EventHandler<LoadableItemData> SampleLoaded
        {
            add
            {
                sampleLoadedEvent.Add(value);
            }

            remove
            {
                sampleLoadedEvent.Remove(value);
            }
        }

        public event EventHandler<LoadableItemData> LocalElectrodeLoaded
        {
            add
            {
                localElectrodeLoadedEvent.Add(value);
            }

            remove
            {
                localElectrodeLoadedEvent.Remove(value);
            }
        }

        /// <summary>
        /// Backed by a payload-less SubscriberEvent.
        /// </summary>
        public event EventHandler SampleUnloaded
        {
            add
            {
                sampleUnloadedEvent.Add(value);
            }

            remove
            {
                sampleUnloadedEvent.Remove(value);
            }
        }

        public event EventHandler LocalElectrodeUnloaded
        {
            add
            {
                localElectrodeUnloadedEvent.Add(value);
            }

            remove
            {
                localElectrodeUnloadedEvent.Remove(value);
            }
        }

        /// <summary>
        /// Inverse of the enum specializers: it tags the integer value with the enumeration's type
        /// name and an Int32 underlying kind. For example, a member whose value is 1 is sent as 1,
        /// tagged with "TemAPTModeSwitcher.SkyService.ExchangeType".
        /// </summary>
        GenericValue GeneralizeTemAPTModeSwitcherSkyServiceExchangeType(ExchangeType specificValue)
        {
            var genericValue = new GenericValue(new Type(TypeKind.Enumeration) {Name = "TemAPTModeSwitcher.SkyService.ExchangeType", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int)specificValue);
            return genericValue;
        }

        /// <summary>
        /// Same tagging for LoadableItemType. The cast to int assumes the enum's values fit in
        /// Int32.
        /// </summary>
        GenericValue GeneralizeTemAPTModeSwitcherSkyServiceLoadableItemType(LoadableItemType specificValue)
        {
            var genericValue = new GenericValue(new Type(TypeKind.Enumeration) {Name = "TemAPTModeSwitcher.SkyService.LoadableItemType", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int)specificValue);
            return genericValue;
        }

        /// <summary>
        /// Only an exact type-name match becomes a CustomException.
        /// </summary>
        void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
        {
            // convert to custom exception
            if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == "Sky.Exceptions.CustomException")
            {
                throw new CustomException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Any other failure becomes an UnknownException.
        /// </summary>
        void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
        {
            // convert to unknown exception
            if (callResponse.IsFailure)
            {
                throw new UnknownException(callResponse.ErrorData.Message);
            }
        }

        /// <summary>
        /// Used only for member 1 of PrepareForExchangeResult.
        /// </summary>
        bool SpecializeBool(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Bool);
            var nativeBool = (bool)genericValue.Value;
            return nativeBool;
        }

        string SpecializeString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.String);
            var nativeString = (string)genericValue.Value;
            return nativeString;
        }

        /// <summary>
        /// DateTime arrives as a string member and is kept as a string, with no date parsing.
        /// Members 1, 2 and 3 map to DateTime, Name and Comment.
        /// </summary>
        LoadableItemData SpecializeTemAPTModeSwitcherSkyServiceLoadableItemData(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "TemAPTModeSwitcher.SkyService.LoadableItemData");

            var matter = (GenericStructureMatter)genericStructure.Matter;
            var specializedStructure = new LoadableItemData();
            specializedStructure.DateTime = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("TemAPTModeSwitcher.SkyService.LoadableItemData", matter, 1));
            specializedStructure.Name = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("TemAPTModeSwitcher.SkyService.LoadableItemData", matter, 2));
            specializedStructure.Comment = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("TemAPTModeSwitcher.SkyService.LoadableItemData", matter, 3));
            return specializedStructure;
        }

        LoadableItemExchangeState SpecializeTemAPTModeSwitcherSkyServiceLoadableItemExchangeState(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.LoadableItemExchangeState", TypeKind.Int32);
            var specializedEnum = (LoadableItemExchangeState)genericValue.Value;
            return specializedEnum;
        }

        /// <summary>
        /// Member 1 is a bool stored in Result, and member 2 is the Message string.
        /// </summary>
        PrepareForExchangeResult SpecializeTemAPTModeSwitcherSkyServicePrepareForExchangeResult(GenericValue genericStructure)
        {
            TypeChecker.Check(genericStructure, TypeKind.Structure, "TemAPTModeSwitcher.SkyService.PrepareForExchangeResult");

            var matter = (GenericStructureMatter)genericStructure.Matter;
            var specializedStructure = new PrepareForExchangeResult();
            specializedStructure.Result = SpecializeBool(StructureMemberAccessor.GetRequiredMemberValue("TemAPTModeSwitcher.SkyService.PrepareForExchangeResult", matter, 1));
            specializedStructure.Message = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue("TemAPTModeSwitcher.SkyService.PrepareForExchangeResult", matter, 2));
            return specializedStructure;
        }

        /// <summary>
        /// Decodes the return value of PrepareForExchange, EndExchange and AbortExchange.
        /// </summary>
        TAMSResult SpecializeTemAPTModeSwitcherSkyServiceTAMSResult(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.TAMSResult", TypeKind.Int32);
            var specializedEnum = (TAMSResult)genericValue.Value;
            return specializedEnum;
        }

        /// <summary>
        /// Text converters registered in the constructor. An undefined value prints as its number.
        /// </summary>
        string TemAPTModeSwitcherSkyServiceExchangeTypeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.ExchangeType", TypeKind.Int32);
            var specializedEnum = (ExchangeType)genericValue.Value;
            return specializedEnum.ToString();
        }

        string TemAPTModeSwitcherSkyServiceLoadableItemTypeToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.LoadableItemType", TypeKind.Int32);
            var specializedEnum = (LoadableItemType)genericValue.Value;
            return specializedEnum.ToString();
        }

        string TemAPTModeSwitcherSkyServiceLoadableItemExchangeStateToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.LoadableItemExchangeState", TypeKind.Int32);
            var specializedEnum = (LoadableItemExchangeState)genericValue.Value;
            return specializedEnum.ToString();
        }

        string TemAPTModeSwitcherSkyServiceTAMSResultToString(GenericValue genericValue)
        {
            TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.TAMSResult", TypeKind.Int32);
            var specializedEnum = (TAMSResult)genericValue.Value;
            return specializedEnum.ToString();
        }
    }

    /// <summary>
    /// Entry point for obtaining an ILoadableItemExchangeControl over a channel.
    /// </summary>
    public class ClientLoadableItemExchangeControlFactory
    {
        public static ILoadableItemExchangeControl CreateLoadableItemExchangeControl(IChannel channel)
        {
            // Falls back to the shared default scope.
            return CreateLoadableItemExchangeControl(channel, ScopeFactory.DefaultScope);
        }

        public static ILoadableItemExchangeControl CreateLoadableItemExchangeControl(IChannel channel, IScope scope)
        {
            // The interface name must match the one used by CreatePrimaryObject below.
            scope.TryAddObjectFactoryMethod("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", (globalReference_, channel_, scope_) => new ClientLoadableItemExchangeControl(globalReference_, channel_, scope_));

            var objectReference = scope.CreatePrimaryObject("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", channel);

            // The cast relies on the registration above having produced a
            // ClientLoadableItemExchangeControl.
            var client = (ILoadableItemExchangeControl)objectReference.ObjectAccessor;

            return client;
        }
    }
}
