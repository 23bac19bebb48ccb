/*
 * Exposes an ILoadableItemExchangeControl implementation through the Sky.Rpc generic service by
 * turning generic calls and values into typed calls and back. Bind hands the generic service four
 * call handlers, six multicast event registrars and four enumeration-to-string converters, each
 * keyed by the interface or type name string. A call handler takes the target object from the
 * request, converts each GenericValue parameter with a Specialize helper, calls the typed method
 * and wraps the result with a Generalize helper into a CallResponse. An event registrar subscribes
 * a lambda that repackages each raised event as an EventInvocationRequest for the generic handler,
 * and returns a delegate that removes that same lambda. The class keeps no fields; everything a
 * call or subscription needs comes from its request or is captured in its closures.
 */
using System;
using Sky.Rpc;
using Sky.Exceptions;
using Type = Sky.Rpc.Type;

namespace TemAPTModeSwitcher.SkyService
{
	/// <summary>
	/// Stateless adapter: one instance can serve any number of target objects, because each handler
	/// reads its target from the request it is given.
	/// </summary>
	internal class ServiceLoadableItemExchangeControl : ISpecificService
	{
		public void Bind(IService genericService)
		{
			// The count in each MethodSignature equals the number of Parameters entries its
			// handler reads: two here, one for EndExchange and AbortExchange, none for
			// GetLoadableItemExchangeState.
			genericService.TryAddSpecificMethod("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", new MethodSignature("PrepareForExchange", 2), PrepareForExchange);
			genericService.TryAddSpecificMethod("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", new MethodSignature("EndExchange", 1), EndExchange);
			genericService.TryAddSpecificMethod("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", new MethodSignature("AbortExchange", 1), AbortExchange);
			genericService.TryAddSpecificMethod("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", new MethodSignature("GetLoadableItemExchangeState", 0), GetLoadableItemExchangeState);
			// For each subscription the registrar is given the request and a generic handler, and
			// it returns the delegate that ends that subscription.
			genericService.TryAddSpecificEvent("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", "PrepareExchangeProgress", EventMode.MultiCast, RegisterPrepareExchangeProgressEvent);
			genericService.TryAddSpecificEvent("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", "PrepareExchangeFinished", EventMode.MultiCast, RegisterPrepareExchangeFinishedEvent);
			genericService.TryAddSpecificEvent("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", "SampleLoaded", EventMode.MultiCast, RegisterSampleLoadedEvent);
			genericService.TryAddSpecificEvent("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", "LocalElectrodeLoaded", EventMode.MultiCast, RegisterLocalElectrodeLoadedEvent);
			genericService.TryAddSpecificEvent("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", "SampleUnloaded", EventMode.MultiCast, RegisterSampleUnloadedEvent);
			genericService.TryAddSpecificEvent("TemAPTModeSwitcher.SkyService.ILoadableItemExchangeControl", "LocalElectrodeUnloaded", EventMode.MultiCast, RegisterLocalElectrodeUnloadedEvent);
			// The converters cover the enum types this class sends or receives: LoadableItemType
			// and ExchangeType as parameters, LoadableItemExchangeState and TAMSResult as return
			// values.
			genericService.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.LoadableItemExchangeState", TemAPTModeSwitcherSkyServiceLoadableItemExchangeStateToString);
			genericService.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.TAMSResult", TemAPTModeSwitcherSkyServiceTAMSResultToString);
			genericService.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.ExchangeType", TemAPTModeSwitcherSkyServiceExchangeTypeToString);
			genericService.TryAddEnumerationToStringMethod("TemAPTModeSwitcher.SkyService.LoadableItemType", TemAPTModeSwitcherSkyServiceLoadableItemTypeToString);
		}

		/// <summary>
		/// Parameter order is fixed: index 0 must be a LoadableItemType and index 1 an
		/// ExchangeType, and each conversion checks the enum name, so swapped arguments do not pass
		/// as the wrong type.
		/// </summary>
		public CallResponse PrepareForExchange(CallRequest callRequest)
		{
			// Only CustomException is turned into error data; exceptions of any other type leave
			// this handler and reach whatever invoked it.
			try
			{
				ILoadableItemExchangeControl specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(callRequest.ExecutingObject);
				LoadableItemType type = SpecializeTemAPTModeSwitcherSkyServiceLoadableItemType(callRequest.Parameters[0].Value);
				ExchangeType exchangeType = SpecializeTemAPTModeSwitcherSkyServiceExchangeType(callRequest.Parameters[1].Value);
				TAMSResult genericReturnValue = specificObject.PrepareForExchange(type, exchangeType);
				GenericValue returnValue = GeneralizeTemAPTModeSwitcherSkyServiceTAMSResult(genericReturnValue);

				CallResponse callResponse = new CallResponse() { ReturnValue = returnValue };
				return callResponse;
			}
			catch (CustomException exception)
			{
				// The response then has ErrorData set and no ReturnValue, which is how the caller
				// tells a failure from a TAMSResult.
				CallResponse callResponse = new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
				return callResponse;
			}
		}

		/// <summary>
		/// Same sequence as PrepareForExchange, with a single ExchangeType argument at index 0.
		/// </summary>
		public CallResponse EndExchange(CallRequest callRequest)
		{
			try
			{
				ILoadableItemExchangeControl specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(callRequest.ExecutingObject);
				ExchangeType type = SpecializeTemAPTModeSwitcherSkyServiceExchangeType(callRequest.Parameters[0].Value);
				TAMSResult genericReturnValue = specificObject.EndExchange(type);
				GenericValue returnValue = GeneralizeTemAPTModeSwitcherSkyServiceTAMSResult(genericReturnValue);

				CallResponse callResponse = new CallResponse() { ReturnValue = returnValue };
				return callResponse;
			}
			catch (CustomException exception)
			{
				CallResponse callResponse = new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
				return callResponse;
			}
		}

		/// <summary>
		/// Same sequence as EndExchange; it differs only in the method it calls on the target.
		/// </summary>
		public CallResponse AbortExchange(CallRequest callRequest)
		{
			try
			{
				ILoadableItemExchangeControl specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(callRequest.ExecutingObject);
				ExchangeType type = SpecializeTemAPTModeSwitcherSkyServiceExchangeType(callRequest.Parameters[0].Value);
				TAMSResult genericReturnValue = specificObject.AbortExchange(type);
				GenericValue returnValue = GeneralizeTemAPTModeSwitcherSkyServiceTAMSResult(genericReturnValue);

				CallResponse callResponse = new CallResponse() { ReturnValue = returnValue };
				return callResponse;
			}
			catch (CustomException exception)
			{
				CallResponse callResponse = new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
				return callResponse;
			}
		}

		/// <summary>
		/// Takes no parameters, so the Parameters list of the request is never read.
		/// </summary>
		public CallResponse GetLoadableItemExchangeState(CallRequest callRequest)
		{
			try
			{
				ILoadableItemExchangeControl specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(callRequest.ExecutingObject);
				// The returned state is sent as its Int32 value inside an enumeration GenericValue
				// tagged with the state type name.
				LoadableItemExchangeState genericReturnValue = specificObject.GetLoadableItemExchangeState();
				GenericValue returnValue = GeneralizeTemAPTModeSwitcherSkyServiceLoadableItemExchangeState(genericReturnValue);

				CallResponse callResponse = new CallResponse() { ReturnValue = returnValue };
				return callResponse;
			}
			catch (CustomException exception)
			{
				CallResponse callResponse = new CallResponse() { ErrorData = GeneralizeSkyExceptionsCustomException(exception) };
				return callResponse;
			}
		}

		/// <summary>
		/// The subscription is made on the target object of this registration request, so each
		/// subscription is tied to the object it was made for.
		/// </summary>
		public SpecificEventUnregistrationMethod RegisterPrepareExchangeProgressEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
		{
			ILoadableItemExchangeControl specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(eventRegistrationRequest.ExecutingObject);
			// The lambda drops the sender and forwards only the progress string, together with the
			// generic handler captured for this subscription.
			EventHandler<string> eventHandler = (s, a) => InvokePrepareExchangeProgressEvent(a, genericEventInvocationHandler);
			specificObject.PrepareExchangeProgress += eventHandler;

			// Removal uses the same delegate instance that was added, so ending one subscription
			// leaves other subscribers to the same multicast event attached.
			SpecificEventUnregistrationMethod unregistrationMethod = () => specificObject.PrepareExchangeProgress -= eventHandler;
			return unregistrationMethod;
		}

		public SpecificEventUnregistrationMethod RegisterPrepareExchangeFinishedEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
		{
			ILoadableItemExchangeControl specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(eventRegistrationRequest.ExecutingObject);
			// The PrepareForExchangeResult argument is converted to a two-member generic structure
			// when the event is raised, not when it is subscribed.
			EventHandler<PrepareForExchangeResult> eventHandler = (s, a) => InvokePrepareExchangeFinishedEvent(a, genericEventInvocationHandler);
			specificObject.PrepareExchangeFinished += eventHandler;

			SpecificEventUnregistrationMethod unregistrationMethod = () => specificObject.PrepareExchangeFinished -= eventHandler;
			return unregistrationMethod;
		}

		public SpecificEventUnregistrationMethod RegisterSampleLoadedEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
		{
			ILoadableItemExchangeControl specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(eventRegistrationRequest.ExecutingObject);
			// Sample and local electrode load events both carry LoadableItemData and use the same
			// structure conversion.
			EventHandler<LoadableItemData> eventHandler = (s, a) => InvokeSampleLoadedEvent(a, genericEventInvocationHandler);
			specificObject.SampleLoaded += eventHandler;

			SpecificEventUnregistrationMethod unregistrationMethod = () => specificObject.SampleLoaded -= eventHandler;
			return unregistrationMethod;
		}

		public SpecificEventUnregistrationMethod RegisterLocalElectrodeLoadedEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
		{
			ILoadableItemExchangeControl specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(eventRegistrationRequest.ExecutingObject);
			EventHandler<LoadableItemData> eventHandler = (s, a) => InvokeLocalElectrodeLoadedEvent(a, genericEventInvocationHandler);
			specificObject.LocalElectrodeLoaded += eventHandler;

			SpecificEventUnregistrationMethod unregistrationMethod = () => specificObject.LocalElectrodeLoaded -= eventHandler;
			return unregistrationMethod;
		}

		public SpecificEventUnregistrationMethod RegisterSampleUnloadedEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
		{
			ILoadableItemExchangeControl specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(eventRegistrationRequest.ExecutingObject);
			// The plain EventHandler carries no data, so the EventArgs are dropped and the generic
			// event is raised with no arguments.
			EventHandler eventHandler = (s, a) => InvokeSampleUnloadedEvent(genericEventInvocationHandler);
			specificObject.SampleUnloaded += eventHandler;

			SpecificEventUnregistrationMethod unregistrationMethod = () => specificObject.SampleUnloaded -= eventHandler;
			return unregistrationMethod;
		}

		public SpecificEventUnregistrationMethod RegisterLocalElectrodeUnloadedEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
		{
			ILoadableItemExchangeControl specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(eventRegistrationRequest.ExecutingObject);
			// Same pattern as the sample-unloaded event, but attached to LocalElectrodeUnloaded.
			EventHandler eventHandler = (s, a) => InvokeLocalElectrodeUnloadedEvent(genericEventInvocationHandler);
			specificObject.LocalElectrodeUnloaded += eventHandler;

			SpecificEventUnregistrationMethod unregistrationMethod = () => specificObject.LocalElectrodeUnloaded -= eventHandler;
			return unregistrationMethod;
		}

		/// <summary>
		/// Runs on the thread that raises the typed event. The string goes through the null check
		/// in GeneralizeString before the generic handler is called, so a null progress text must
		/// not be raised.
		/// </summary>
		private void InvokePrepareExchangeProgressEvent(string specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
		{
			// A new request is built for every raise, so arguments from one event never carry over
			// into the next.
			EventInvocationRequest eventInvocationRequest = new EventInvocationRequest();
			EventArgument genericEventArgument = new EventArgument(GeneralizeString(specificEventArgument));
			eventInvocationRequest.AddArgument(genericEventArgument);

			genericEventInvocationHandler(eventInvocationRequest);
		}

		/// <summary>
		/// The request has exactly one argument, the structure built by the
		/// PrepareForExchangeResult conversion.
		/// </summary>
		private void InvokePrepareExchangeFinishedEvent(PrepareForExchangeResult specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
		{
			EventInvocationRequest eventInvocationRequest = new EventInvocationRequest();
			EventArgument genericEventArgument = new EventArgument(GeneralizeTemAPTModeSwitcherSkyServicePrepareForExchangeResult(specificEventArgument));
			eventInvocationRequest.AddArgument(genericEventArgument);

			genericEventInvocationHandler(eventInvocationRequest);
		}

		/// <summary>
		/// All three string members of the LoadableItemData are null-checked during conversion,
		/// before the handler runs.
		/// </summary>
		private void InvokeSampleLoadedEvent(LoadableItemData specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
		{
			EventInvocationRequest eventInvocationRequest = new EventInvocationRequest();
			EventArgument genericEventArgument = new EventArgument(GeneralizeTemAPTModeSwitcherSkyServiceLoadableItemData(specificEventArgument));
			eventInvocationRequest.AddArgument(genericEventArgument);

			genericEventInvocationHandler(eventInvocationRequest);
		}

		private void InvokeLocalElectrodeLoadedEvent(LoadableItemData specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
		{
			EventInvocationRequest eventInvocationRequest = new EventInvocationRequest();
			EventArgument genericEventArgument = new EventArgument(GeneralizeTemAPTModeSwitcherSkyServiceLoadableItemData(specificEventArgument));
			eventInvocationRequest.AddArgument(genericEventArgument);

			genericEventInvocationHandler(eventInvocationRequest);
		}

		/// <summary>
		/// The request stays empty because the unloaded events carry no payload.
		/// </summary>
		private void InvokeSampleUnloadedEvent(EventInvocationHandler genericEventInvocationHandler)
		{
			EventInvocationRequest eventInvocationRequest = new EventInvocationRequest();

			genericEventInvocationHandler(eventInvocationRequest);
		}

		private void InvokeLocalElectrodeUnloadedEvent(EventInvocationHandler genericEventInvocationHandler)
		{
			EventInvocationRequest eventInvocationRequest = new EventInvocationRequest();

			genericEventInvocationHandler(eventInvocationRequest);
		}

		/// <summary>
		/// A bool cannot be null, so unlike the string and structure helpers this one skips the
		/// null check.
		/// </summary>
		private GenericValue GeneralizeBool(bool specificValue)
		{
			GenericValue genericValue = new GenericValue(new Type(TypeKind.Bool), specificValue);
			return genericValue;
		}

		/// <summary>
		/// The type name is a fixed string, so an exception derived from CustomException is still
		/// reported under the base name. Only the message goes with it.
		/// </summary>
		private ErrorData GeneralizeSkyExceptionsCustomException(CustomException specificException)
		{
			ErrorData errorData = new ErrorData() { ExceptionType = "Sky.Exceptions.CustomException", Message = specificException.Message };
			return errorData;
		}

		private GenericValue GeneralizeString(string specificValue)
		{
			// Each string sent through the generic layer must be non-null; this check applies to
			// event arguments and to structure members alike.
			TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
			GenericValue genericValue = new GenericValue(new Type(TypeKind.String), specificValue);
			return genericValue;
		}

		/// <summary>
		/// Maps LoadableItemData to a generic structure whose members are numbered 1 to 3 in the
		/// order DateTime, Name, Comment. DateTime is already a string and is sent as it stands,
		/// without formatting.
		/// </summary>
		private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceLoadableItemData(LoadableItemData specificStructure)
		{
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
			// Members are added in ascending order of their numbers; the numbers and nameof names
			// identify the fields on the receiving side.
			GenericStructureMatter genericStructure = new GenericStructureMatter();

			GenericStructureMember genericDateTimeMemberMatter = new GenericStructureMember(1, nameof(LoadableItemData.DateTime), GeneralizeString(specificStructure.DateTime));
			genericStructure.AddMember(genericDateTimeMemberMatter);

			GenericStructureMember genericNameMemberMatter = new GenericStructureMember(2, nameof(LoadableItemData.Name), GeneralizeString(specificStructure.Name));
			genericStructure.AddMember(genericNameMemberMatter);

			GenericStructureMember genericCommentMemberMatter = new GenericStructureMember(3, nameof(LoadableItemData.Comment), GeneralizeString(specificStructure.Comment));
			genericStructure.AddMember(genericCommentMemberMatter);

			// The structure type name given here must match the name the generic side uses for
			// this structure.
			GenericValue genericValue = new GenericValue(new Type(TypeKind.Structure, "TemAPTModeSwitcher.SkyService.LoadableItemData"), genericStructure);
			return genericValue;
		}

		private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceLoadableItemExchangeState(LoadableItemExchangeState specificValue)
		{
			// The enum is sent as its underlying Int32 with the Int32 kind declared, so the
			// receiving side can cast it back; a member whose underlying value is 2 travels as the
			// number 2.
			GenericValue genericValue = new GenericValue(new Type(TypeKind.Enumeration) { Name = "TemAPTModeSwitcher.SkyService.LoadableItemExchangeState", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int)specificValue);
			return genericValue;
		}

		/// <summary>
		/// Maps PrepareForExchangeResult to two members: Result as a bool at number 1 and Message
		/// as a string at number 2. A null Message fails the string null check.
		/// </summary>
		private GenericValue GeneralizeTemAPTModeSwitcherSkyServicePrepareForExchangeResult(PrepareForExchangeResult specificStructure)
		{
			TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure);
			GenericStructureMatter genericStructure = new GenericStructureMatter();

			GenericStructureMember genericResultMemberMatter = new GenericStructureMember(1, nameof(PrepareForExchangeResult.Result), GeneralizeBool(specificStructure.Result));
			genericStructure.AddMember(genericResultMemberMatter);

			GenericStructureMember genericMessageMemberMatter = new GenericStructureMember(2, nameof(PrepareForExchangeResult.Message), GeneralizeString(specificStructure.Message));
			genericStructure.AddMember(genericMessageMemberMatter);

			GenericValue genericValue = new GenericValue(new Type(TypeKind.Structure, "TemAPTModeSwitcher.SkyService.PrepareForExchangeResult"), genericStructure);
			return genericValue;
		}

		/// <summary>
		/// Encoded like the exchange state: the enum name plus its Int32 value.
		/// </summary>
		private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceTAMSResult(TAMSResult specificValue)
		{
			GenericValue genericValue = new GenericValue(new Type(TypeKind.Enumeration) { Name = "TemAPTModeSwitcher.SkyService.TAMSResult", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int)specificValue);
			return genericValue;
		}

		/// <summary>
		/// An explicit reference cast: it throws InvalidCastException if the accessor holds another
		/// type, and yields null for a null accessor, so the later call or event subscription fails
		/// with NullReferenceException.
		/// </summary>
		private ILoadableItemExchangeControl SpecializeExecutingTemAPTModeSwitcherSkyServiceILoadableItemExchangeControl(ObjectReference genericReference)
		{
			ILoadableItemExchangeControl specificValue = (ILoadableItemExchangeControl)genericReference.ObjectAccessor;
			return specificValue;
		}

		/// <summary>
		/// The check of kind, enum name and Int32 underlying kind runs before the cast, so a value
		/// of another enumeration is caught first. Nothing checks that the number matches a defined
		/// ExchangeType member.
		/// </summary>
		private ExchangeType SpecializeTemAPTModeSwitcherSkyServiceExchangeType(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.ExchangeType", TypeKind.Int32);
			ExchangeType specificValue = (ExchangeType)genericValue.Value;
			return specificValue;
		}

		/// <summary>
		/// Same pattern as the ExchangeType conversion, but checked against the LoadableItemType
		/// name.
		/// </summary>
		private LoadableItemType SpecializeTemAPTModeSwitcherSkyServiceLoadableItemType(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.LoadableItemType", TypeKind.Int32);
			LoadableItemType specificValue = (LoadableItemType)genericValue.Value;
			return specificValue;
		}

		/// <summary>
		/// Enum ToString returns the member name for a defined value and the number as digits for
		/// any other value.
		/// </summary>
		private string TemAPTModeSwitcherSkyServiceLoadableItemExchangeStateToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.LoadableItemExchangeState", TypeKind.Int32);
			string value = ((LoadableItemExchangeState)genericValue.Value).ToString();
			return value;
		}

		/// <summary>
		/// Used by the generic layer to render TAMSResult values returned by the three exchange
		/// calls.
		/// </summary>
		private string TemAPTModeSwitcherSkyServiceTAMSResultToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.TAMSResult", TypeKind.Int32);
			string value = ((TAMSResult)genericValue.Value).ToString();
			return value;
		}

		/// <summary>
		/// Renders ExchangeType arguments; it checks the value with the same type name and kind as
		/// the Specialize helper.
		/// </summary>
		private string TemAPTModeSwitcherSkyServiceExchangeTypeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.ExchangeType", TypeKind.Int32);
			string value = ((ExchangeType)genericValue.Value).ToString();
			return value;
		}

		/// <summary>
		/// Renders LoadableItemType, which this class receives only as the first PrepareForExchange
		/// argument.
		/// </summary>
		private string TemAPTModeSwitcherSkyServiceLoadableItemTypeToString(GenericValue genericValue)
		{
			TypeChecker.Check(genericValue, TypeKind.Enumeration, "TemAPTModeSwitcher.SkyService.LoadableItemType", TypeKind.Int32);
			string value = ((LoadableItemType)genericValue.Value).ToString();
			return value;
		}

	}
}
