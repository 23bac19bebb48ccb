/*
 * Client-side proxy for a remote persistent-data object. The save methods send a LoadableItemData
 * structure and get back a bool, the setters and getters move StageContent and FlightPathContent
 * enums, and two ID getters return strings. Every method follows the same path: build a
 * CallRequest naming the remote method, add the generalized parameters, perform the call through
 * the one IClient, throw on failure, then specialize the reply. Two remote change events reach
 * local handlers through SubscriberEvent objects, which decode payloads with the same Specialize
 * methods. The remote object is released by Destroy or, if that was never called, by the
 * finalizer.
 */
using Sky.Exceptions.Infrastructure;
using System;
using Sky.Exceptions;
using Sky.Rpc;

namespace TemAPTModeSwitcher.SkyService
{
   internal class ClientPersistentDataAccessControl : IClientObject, IPersistentDataAccessControl
   {
      private readonly ObjectReference localReference;
      private readonly IClient genericClient;
      /// <summary>
      /// These hold the subscriptions to the remote StageContentChanged and
      /// FlightPathContentChanged events; the public events below only forward add and remove to
      /// them.
      /// </summary>
      private readonly SubscriberEvent<StageContent> stageContentChangedEvent;
      private readonly SubscriberEvent<FlightPathContent> flightPathContentChangedEvent;

      internal ClientPersistentDataAccessControl(ObjectReference globalReference, IChannel channel, IScope scope)
      {
         // Copies the object type and lifetime from the global reference, with a new object() as
         // identity; every call and subscription in this class addresses the remote object through
         // this reference.
         localReference = ObjectReferenceFactory.CreateLocalReference(globalReference.ObjectType, new object(), null, globalReference.ObjectLifetime);
         genericClient = ClientFactory.CreateClient(channel, scope);
         // Each payload goes through the matching Specialize method, so it is type-checked as the
         // expected enumeration before handlers receive it.
         stageContentChangedEvent = new SubscriberEvent<StageContent>(scope, genericClient, localReference, @"StageContentChanged", SpecializeTemAPTModeSwitcherSkyServiceStageContent);
         flightPathContentChangedEvent = new SubscriberEvent<FlightPathContent>(scope, genericClient, localReference, @"FlightPathContentChanged", SpecializeTemAPTModeSwitcherSkyServiceFlightPathContent);
         // Registers name converters so the client can render FlightPathContent and StageContent
         // values with their enum ToString.
         genericClient.TryAddEnumerationToStringMethod(@"TemAPTModeSwitcher.SkyService.FlightPathContent", TemAPTModeSwitcherSkyServiceFlightPathContentToString);
         genericClient.TryAddEnumerationToStringMethod(@"TemAPTModeSwitcher.SkyService.StageContent", TemAPTModeSwitcherSkyServiceStageContentToString);
      }

      /// <summary>
      /// Runs only if Destroy was not called first, since Destroy suppresses finalization.
      /// </summary>
      ~ClientPersistentDataAccessControl()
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
         // After an explicit Destroy, this stops the finalizer from calling DestroyObject a second
         // time.
         GC.SuppressFinalize(this);
      }

      public bool SaveSampleData(LoadableItemData data)
      {
         CallRequest callRequest = new CallRequest();
         // Each call gets a fresh local reference built from LocalReference.
         callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
         callRequest.MethodName = @"SaveSampleData";
         // The structure is converted before the request is sent, so a null data argument or a
         // null string member goes through the not-null checks first.
         CallParameter callParameter0 = new CallParameter(@"data", GeneralizeTemAPTModeSwitcherSkyServiceLoadableItemData(data));
         callRequest.AddParameter(callParameter0);
         CallResponse callResponse = genericClient.PerformCall(callRequest);
         // The custom-exception check must come first, because the next check throws
         // UnknownException on any failure and would otherwise hide the CustomException.
         SpecializeAndThrowSkyExceptionsCustomException(callResponse);
         SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
         // Only reached on success, and the reply must carry the Boolean type kind.
         bool result = SpecializeBool(callResponse.ReturnValue);
         return result;
      }

      public bool SaveLocalElectrodeData(LoadableItemData data)
      {
         CallRequest callRequest = new CallRequest();
         callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
         // Takes the same wire path as SaveSampleData; only the remote method name differs.
         callRequest.MethodName = @"SaveLocalElectrodeData";
         CallParameter callParameter0 = new CallParameter(@"data", GeneralizeTemAPTModeSwitcherSkyServiceLoadableItemData(data));
         callRequest.AddParameter(callParameter0);
         CallResponse callResponse = genericClient.PerformCall(callRequest);
         SpecializeAndThrowSkyExceptionsCustomException(callResponse);
         SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
         bool result = SpecializeBool(callResponse.ReturnValue);
         return result;
      }

      public void SetStageContent(StageContent content)
      {
         CallRequest callRequest = new CallRequest();
         callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
         callRequest.MethodName = @"SetStageContent";
         // The enum is sent as its int value; nothing is returned, but a remote failure still
         // surfaces as an exception from the two checks below.
         CallParameter callParameter0 = new CallParameter(@"content", GeneralizeTemAPTModeSwitcherSkyServiceStageContent(content));
         callRequest.AddParameter(callParameter0);
         CallResponse callResponse = genericClient.PerformCall(callRequest);
         SpecializeAndThrowSkyExceptionsCustomException(callResponse);
         SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      }

      public void SetFlightPathContent(FlightPathContent content)
      {
         CallRequest callRequest = new CallRequest();
         callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
         callRequest.MethodName = @"SetFlightPathContent";
         CallParameter callParameter0 = new CallParameter(@"content", GeneralizeTemAPTModeSwitcherSkyServiceFlightPathContent(content));
         callRequest.AddParameter(callParameter0);
         CallResponse callResponse = genericClient.PerformCall(callRequest);
         SpecializeAndThrowSkyExceptionsCustomException(callResponse);
         SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
      }

      public string GetSampleID()
      {
         CallRequest callRequest = new CallRequest();
         callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
         callRequest.MethodName = @"GetSampleID";
         CallResponse callResponse = genericClient.PerformCall(callRequest);
         SpecializeAndThrowSkyExceptionsCustomException(callResponse);
         SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
         // The reply must carry the String type kind before it is cast.
         string result = SpecializeString(callResponse.ReturnValue);
         return result;
      }

      public string GetLocalElectrodeID()
      {
         CallRequest callRequest = new CallRequest();
         callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
         callRequest.MethodName = @"GetLocalElectrodeID";
         CallResponse callResponse = genericClient.PerformCall(callRequest);
         SpecializeAndThrowSkyExceptionsCustomException(callResponse);
         SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
         string result = SpecializeString(callResponse.ReturnValue);
         return result;
      }

      public StageContent GetStageContent()
      {
         CallRequest callRequest = new CallRequest();
         callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
         callRequest.MethodName = @"GetStageContent";
         CallResponse callResponse = genericClient.PerformCall(callRequest);
         SpecializeAndThrowSkyExceptionsCustomException(callResponse);
         SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
         // The reply must be the StageContent enumeration with a signed-integer underlying type,
         // matching how SetStageContent sends it.
         StageContent result = SpecializeTemAPTModeSwitcherSkyServiceStageContent(callResponse.ReturnValue);
         return result;
      }

      public FlightPathContent GetFlightPathContent()
      {
         CallRequest callRequest = new CallRequest();
         callRequest.ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference);
         callRequest.MethodName = @"GetFlightPathContent";
         CallResponse callResponse = genericClient.PerformCall(callRequest);
         SpecializeAndThrowSkyExceptionsCustomException(callResponse);
         SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(callResponse);
         FlightPathContent result = SpecializeTemAPTModeSwitcherSkyServiceFlightPathContent(callResponse.ReturnValue);
         return result;
      }

      public event EventHandler<StageContent> StageContentChanged
      {
         // Forwards handler add and remove to the SubscriberEvent that holds the remote
         // subscription.
         add { stageContentChangedEvent.Add(value); }
         remove { stageContentChangedEvent.Remove(value); }
      }

      public event EventHandler<FlightPathContent> FlightPathContentChanged
      {
         add { flightPathContentChangedEvent.Add(value); }
         remove { flightPathContentChangedEvent.Remove(value); }
      }

      private GenericValue GeneralizeString(string specificValue)
      {
         // Each string is checked for null under the String kind before it is wrapped.
         TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String, null);
         GenericValue genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.String), specificValue);
         return genericValue;
      }

      private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceFlightPathContent(FlightPathContent specificValue)
      {
         // For example, a FlightPathContent with value 1 is sent as the int 1, tagged with the
         // full enum name and the signed-integer underlying kind.
         GenericValue genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = @"TemAPTModeSwitcher.SkyService.FlightPathContent", EnumerationUnderlyingTypeKind = TypeKind.SignedInteger }, (int) specificValue);
         return genericValue;
      }

      private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceLoadableItemData(LoadableItemData specificStructure)
      {
         // Members are added with numbers 1, 2 and 3 and names DateTime, Name and Comment, under
         // the structure type name LoadableItemData. DateTime is sent as a string because the
         // property goes through GeneralizeString.
         TypeChecker.CheckValueIsNotNull(specificStructure, TypeKind.Structure, null);
         GenericStructureMatter genericStructureValue = new GenericStructureMatter();
         GenericStructureMember genericStructureMember0 = new GenericStructureMember(1, @"DateTime", GeneralizeString(specificStructure.DateTime));
         genericStructureValue.AddMember(genericStructureMember0);
         GenericStructureMember genericStructureMember1 = new GenericStructureMember(2, @"Name", GeneralizeString(specificStructure.Name));
         genericStructureValue.AddMember(genericStructureMember1);
         GenericStructureMember genericStructureMember2 = new GenericStructureMember(3, @"Comment", GeneralizeString(specificStructure.Comment));
         genericStructureValue.AddMember(genericStructureMember2);
         GenericValue genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.Structure, @"TemAPTModeSwitcher.SkyService.LoadableItemData"), genericStructureValue);
         return genericValue;
      }

      private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceStageContent(StageContent specificValue)
      {
         GenericValue genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration) { Name = @"TemAPTModeSwitcher.SkyService.StageContent", EnumerationUnderlyingTypeKind = TypeKind.SignedInteger }, (int) specificValue);
         return genericValue;
      }

      private void SpecializeAndThrowSkyExceptionsCustomException(CallResponse callResponse)
      {
         // Only a failure whose remote exception type is exactly Sky.Exceptions.CustomException
         // becomes a local CustomException carrying the remote message.
         if (callResponse.IsFailure && callResponse.ErrorData.ExceptionType == @"Sky.Exceptions.CustomException")
            throw new CustomException(callResponse.ErrorData.Message);
      }

      private void SpecializeAndThrowSkyExceptionsInfrastructureUnknownException(CallResponse callResponse)
      {
         // Runs after the custom check, so any other failed response becomes an UnknownException
         // with the remote message.
         if (callResponse.IsFailure)
            throw new UnknownException(callResponse.ErrorData.Message);
      }

      private bool SpecializeBool(GenericValue genericValue)
      {
         // Checks the Boolean kind before unboxing, so a reply of another kind is not cast
         // blindly.
         TypeChecker.Check(genericValue, TypeKind.Boolean);
         bool value = (bool) genericValue.Value;
         return value;
      }

      private string SpecializeString(GenericValue genericValue)
      {
         TypeChecker.Check(genericValue, TypeKind.String);
         string value = (string) genericValue.Value;
         return value;
      }

      private FlightPathContent SpecializeTemAPTModeSwitcherSkyServiceFlightPathContent(GenericValue genericValue)
      {
         // Uses the same type name and underlying kind as
         // GeneralizeTemAPTModeSwitcherSkyServiceFlightPathContent, so the enum has one wire
         // description in both directions.
         TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.FlightPathContent", TypeKind.SignedInteger);
         FlightPathContent value = (FlightPathContent) genericValue.Value;
         return value;
      }

      private StageContent SpecializeTemAPTModeSwitcherSkyServiceStageContent(GenericValue genericValue)
      {
         TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.StageContent", TypeKind.SignedInteger);
         StageContent value = (StageContent) genericValue.Value;
         return value;
      }

      /// <summary>
      /// Reached through the converter registration in the constructor.
      /// </summary>
      private string TemAPTModeSwitcherSkyServiceFlightPathContentToString(GenericValue genericValue)
      {
         TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.FlightPathContent", TypeKind.SignedInteger);
         string result = ((FlightPathContent) genericValue.Value).ToString();
         return result;
      }

      private string TemAPTModeSwitcherSkyServiceStageContentToString(GenericValue genericValue)
      {
         TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.StageContent", TypeKind.SignedInteger);
         string result = ((StageContent) genericValue.Value).ToString();
         return result;
      }
   }
}
