/*
 * Client-side proxy for a remote mode-control object over Sky RPC. Each interface method builds a
 * CallRequest named after the remote method and sends it through a single IClient. A failed
 * response is turned into an exception, and a successful one has its GenericValue converted back
 * to a local enum. Two remote events reach local handlers through SubscriberEvent objects, which
 * decode payloads with the same Specialize methods. The remote object is released by Destroy or,
 * if Destroy was never called, by the finalizer.
 */
using Sky.Exceptions.Infrastructure;
using System;
using Sky.Exceptions;
using Sky.Rpc;

namespace TemAPTModeSwitcher.SkyService
{
   internal class ClientModeControl : IClientObject, IModeControl
   {
      private readonly ObjectReference localReference;
      private readonly IClient genericClient;
      private readonly SubscriberEvent<TAMSMode> activeModeChangedEvent;
      private readonly SubscriberEvent<string> switchModeProgressEvent;

      internal ClientModeControl(ObjectReference globalReference, IChannel channel, IScope scope)
      {
         // The local reference copies the object type and lifetime of the global reference the
         // scope passes in, with a new object() as its identity, and every call and event
         // subscription addresses the remote object through it.
         localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
         genericClient = ClientFactory.CreateClient(channel, scope);
         // Each incoming event payload goes through the matching Specialize method, and so through
         // its TypeChecker check, before handlers receive it.
         activeModeChangedEvent = new SubscriberEvent<TAMSMode>(scope, genericClient, localReference, @"ActiveModeChanged", SpecializeTemAPTModeSwitcherSkyServiceTAMSMode);
         switchModeProgressEvent = new SubscriberEvent<string>(scope, genericClient, localReference, @"SwitchModeProgress", SpecializeString);
         // Registers converters that let the client render TAMSMode and TAMSResult values by their
         // enum names.
         genericClient.TryAddEnumerationToStringMethod(@"TemAPTModeSwitcher.SkyService.TAMSMode", TemAPTModeSwitcherSkyServiceTAMSModeToString);
         genericClient.TryAddEnumerationToStringMethod(@"TemAPTModeSwitcher.SkyService.TAMSResult", TemAPTModeSwitcherSkyServiceTAMSResultToString);
      }

      /// <summary>
      /// Runs only if Destroy was not called first, because Destroy suppresses finalization.
      /// </summary>
      ~ClientModeControl()
      {
         IClientObject iClientObject = this;
         iClientObject.Destroy();
      }

      public ObjectReference LocalReference
      {
         get { return localReference; }
      }

      void IClientObject.Destroy()
      {
         genericClient.DestroyObject(localReference);
         // After an explicit Destroy, this keeps the finalizer from calling DestroyObject a second
         // time.
         GC.SuppressFinalize(this);
      }

      public TAMSResult SwitchMode(TAMSMode mode)
      {
         CallRequest callRequest = new CallRequest();
         // Each call gets a fresh local reference built from LocalReference rather than the field
         // itself.
         callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
         callRequest.MethodName = @"SwitchMode";
         CallParameter callParameter0 = new CallParameter(@"mode", GeneralizeTemAPTModeSwitcherSkyServiceTAMSMode(mode));
         callRequest.AddParameter(callParameter0);
         CallResponse callResponse = genericClient.PerformCall(callRequest);
         // The order matters: the next check throws UnknownException on any failure, so running it
         // first would turn every remote CustomException into UnknownException.
         SpecializeAndThrowSkyExceptionsCustomException(callResponse);
         SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
         // Only reached on success, and the reply must be a TAMSResult enumeration with a
         // signed-integer underlying type.
         TAMSResult result = SpecializeTemAPTModeSwitcherSkyServiceTAMSResult(callResponse.ReturnValue);
         return result;
      }

      public TAMSMode GetActiveMode()
      {
         CallRequest callRequest = new CallRequest();
         callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
         callRequest.MethodName = @"GetActiveMode";
         CallResponse callResponse = genericClient.PerformCall(callRequest);
         SpecializeAndThrowSkyExceptionsCustomException(callResponse);
         SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
         TAMSMode result = SpecializeTemAPTModeSwitcherSkyServiceTAMSMode(callResponse.ReturnValue);
         return result;
      }

      /// <summary>
      /// Adding or removing a handler is forwarded to the SubscriberEvent, which holds the
      /// subscription to the remote ActiveModeChanged event.
      /// </summary>
      public event EventHandler<TAMSMode> ActiveModeChanged
      {
         add { activeModeChangedEvent.Add(value); }
         remove { activeModeChangedEvent.Remove(value); }
      }

      public event EventHandler<string> SwitchModeProgress
      {
         add { switchModeProgressEvent.Add(value); }
         remove { switchModeProgressEvent.Remove(value); }
      }

      private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceTAMSMode(TAMSMode specificValue)
      {
         // The enum travels as its int value tagged with the full type name; for example, a mode
         // with value 2 is sent as enumeration TemAPTModeSwitcher.SkyService.TAMSMode holding 2.
         GenericValue genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = @"TemAPTModeSwitcher.SkyService.TAMSMode", EnumerationUnderlyingTypeKind = TypeKind.SignedInteger }, (int) specificValue);
         return genericValue;
      }

      private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
      {
         if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == @"Sky.Exceptions.CustomException")
            throw new CustomException(callResponse.ErrorData.Message);
      }

      private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
      {
         // Because it runs after the custom check, it catches every remaining failure, whatever
         // the remote exception type.
         if (callResponse.IsFailure)
            throw new UnknownException(callResponse.ErrorData.Message);
      }

      private string SpecializeString(GenericValue genericValue)
      {
         TypeChecker.Check(genericValue, TypeKind.String);
         string value = (string) genericValue.Value;
         return value;
      }

      private TAMSMode SpecializeTemAPTModeSwitcherSkyServiceTAMSMode(GenericValue genericValue)
      {
         // Uses the same type name and underlying kind as the Generalize method, so TAMSMode has
         // one wire description in both directions.
         TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.TAMSMode", TypeKind.SignedInteger);
         TAMSMode value = (TAMSMode) genericValue.Value;
         return value;
      }

      private TAMSResult SpecializeTemAPTModeSwitcherSkyServiceTAMSResult(GenericValue genericValue)
      {
         TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.TAMSResult", TypeKind.SignedInteger);
         TAMSResult value = (TAMSResult) genericValue.Value;
         return value;
      }

      private string TemAPTModeSwitcherSkyServiceTAMSModeToString(GenericValue genericValue)
      {
         TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.TAMSMode", TypeKind.SignedInteger);
         string result = ((TAMSMode) genericValue.Value).ToString();
         return result;
      }

      private string TemAPTModeSwitcherSkyServiceTAMSResultToString(GenericValue genericValue)
      {
         TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.TAMSResult", TypeKind.SignedInteger);
         string result = ((TAMSResult) genericValue.Value).ToString();
         return result;
      }
   }
}
