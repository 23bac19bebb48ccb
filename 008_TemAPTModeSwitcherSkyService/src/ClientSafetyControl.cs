/*
 * Client-side proxy for a remote safety object with one operation, SwitchOffLaser. The call sends
 * an argument-free request through the IClient, throws on a failed response and otherwise decodes
 * a TAMSResult reply. It subscribes to no events. The remote object is released by Destroy or, if
 * Destroy was never called, by the finalizer.
 */
using Sky.Exceptions.Infrastructure;
using Sky.Exceptions;
using Sky.Rpc;

namespace TemAPTModeSwitcher.SkyService
{
   internal class ClientSafetyControl : IClientObject, ISafetyControl
   {
      private readonly ObjectReference localReference;
      private readonly IClient genericClient;

      internal ClientSafetyControl(ObjectReference globalReference, IChannel channel, IScope scope)
      {
         // Copies the type and lifetime of the global reference, with a new object() as identity;
         // SwitchOffLaser addresses the remote object through this reference.
         localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
         genericClient = ClientFactory.CreateClient(channel, scope);
         // Registers a converter so the client can render TAMSResult values by name.
         genericClient.TryAddEnumerationToStringMethod(@"TemAPTModeSwitcher.SkyService.TAMSResult", TemAPTModeSwitcherSkyServiceTAMSResultToString);
      }

      ~ClientSafetyControl()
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
         // After an explicit Destroy, this keeps the finalizer from releasing the remote object a
         // second time.
         System.GC.SuppressFinalize(this);
      }

      public TAMSResult SwitchOffLaser()
      {
         CallRequest callRequest = new CallRequest();
         callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
         callRequest.MethodName = @"SwitchOffLaser";
         CallResponse callResponse = genericClient.PerformCall(callRequest);
         // Must come before the next check, which throws UnknownException on any failure and would
         // otherwise mask a CustomException.
         SpecializeAndThrowSkyExceptionsCustomException(callResponse);
         SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
         // Only reached on success, and the reply must be a TAMSResult enumeration with a
         // signed-integer underlying type.
         TAMSResult result = SpecializeTemAPTModeSwitcherSkyServiceTAMSResult(callResponse.ReturnValue);
         return result;
      }

      private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
      {
         if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == @"Sky.Exceptions.CustomException")
            throw new CustomException(callResponse.ErrorData.Message);
      }

      private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
      {
         if (callResponse.IsFailure)
            throw new UnknownException(callResponse.ErrorData.Message);
      }

      private TAMSResult SpecializeTemAPTModeSwitcherSkyServiceTAMSResult(GenericValue genericValue)
      {
         TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.TAMSResult", TypeKind.SignedInteger);
         TAMSResult value = (TAMSResult) genericValue.Value;
         return value;
      }

      /// <summary>
      /// Reached through the registration in the constructor.
      /// </summary>
      private string TemAPTModeSwitcherSkyServiceTAMSResultToString(GenericValue genericValue)
      {
         TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.TAMSResult", TypeKind.SignedInteger);
         string result = ((TAMSResult) genericValue.Value).ToString();
         return result;
      }
   }
}
