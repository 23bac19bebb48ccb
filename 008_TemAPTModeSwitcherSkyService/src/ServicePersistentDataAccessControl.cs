/*
 * Exposes an IPersistentDataAccessControl object over Sky.Rpc. The calls save sample and
 * local-electrode records, set or read the stage and flight-path content, and read the two IDs,
 * and change events are provided for both contents. Bind registers every handler under the
 * interface name with its parameter count, plus converters for the FlightPathContent and
 * StageContent enums. Each handler casts the request's executing object, specializes its one
 * parameter if it has one, calls the typed method and generalizes the result, while a
 * CustomException becomes ErrorData. Incoming LoadableItemData structures are rebuilt member by
 * member, and enums travel as their Int32 values.
 */
using System;
using Sky.Rpc;
using Sky.Exceptions;
using TemAPTModeSwitcher.SkyService;

namespace TemAPTModeSwitcher.SkyService
{
  internal class ServicePersistentDataAccessControl : ISpecificService
  {
    /// <summary>
    /// Each signature's count equals how many Parameters entries the handler reads. The four Save
    /// and Set calls read Parameters[0] and use 1, and the four getters read nothing and use 0.
    /// Only the two content enums get to-string converters; LoadableItemData is handled only
    /// inbound.
    /// </summary>
    public void Bind(IService genericService)
    {
      genericService.TryAddSpecificMethod(@"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", new MethodSignature("SaveSampleData", 1), new CallHandler(SaveSampleData));
      genericService.TryAddSpecificMethod(@"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", new MethodSignature("SaveLocalElectrodeData", 1), new CallHandler(SaveLocalElectrodeData));
      genericService.TryAddSpecificMethod(@"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", new MethodSignature("SetStageContent", 1), new CallHandler(SetStageContent));
      genericService.TryAddSpecificMethod(@"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", new MethodSignature("SetFlightPathContent", 1), new CallHandler(SetFlightPathContent));
      genericService.TryAddSpecificMethod(@"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", new MethodSignature("GetSampleID", 0), new CallHandler(GetSampleID));
      genericService.TryAddSpecificMethod(@"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", new MethodSignature("GetLocalElectrodeID", 0), new CallHandler(GetLocalElectrodeID));
      genericService.TryAddSpecificMethod(@"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", new MethodSignature("GetStageContent", 0), new CallHandler(GetStageContent));
      genericService.TryAddSpecificMethod(@"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", new MethodSignature("GetFlightPathContent", 0), new CallHandler(GetFlightPathContent));
      genericService.TryAddSpecificEvent(@"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", "StageContentChanged", EventMode.EventBroadcastReceiver, RegisterStageContentChangedEvent);
      genericService.TryAddSpecificEvent(@"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", "FlightPathContentChanged", EventMode.EventBroadcastReceiver, RegisterFlightPathContentChangedEvent);
      genericService.TryAddEnumerationToStringMethod(@"TemAPTModeSwitcher.SkyService.FlightPathContent", TemAPTModeSwitcherSkyServiceFlightPathContentToString);
      genericService.TryAddEnumerationToStringMethod(@"TemAPTModeSwitcher.SkyService.StageContent", TemAPTModeSwitcherSkyServiceStageContentToString);
    }

    /// <summary>
    /// The LoadableItemData is fully rebuilt from the generic structure before SaveSampleData is
    /// called. The bool result is wrapped by GeneralizeBool, which needs no null check because a
    /// bool cannot be null.
    /// </summary>
    public CallResponse SaveSampleData(CallRequest callRequest)
    {
      try
      {
        var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(callRequest.ExecutingObject);
        LoadableItemData sampleData = SpecializeTemAPTModeSwitcherSkyServiceLoadableItemData(callRequest.Parameters[0].Value);
        bool returnValue = specificObject.SaveSampleData(sampleData);
        GenericValue genericReturnValue = GeneralizeBool(returnValue);
        var callResponse = new CallResponse()
        {
          ReturnValue = genericReturnValue  
        };

        return callResponse;
      }
      catch (Sky.Exceptions.CustomException exception)
      {
          var callResponse = new CallResponse()
          {
            ErrorData = GeneralizeSkyExceptionsCustomException(exception)
          };
          
          return callResponse;
      }
    }

    /// <summary>
    /// Same flow as SaveSampleData, using the same LoadableItemData specializer for the
    /// local-electrode record.
    /// </summary>
    public CallResponse SaveLocalElectrodeData(CallRequest callRequest)
    {
      try
      {
        var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(callRequest.ExecutingObject);
        LoadableItemData localElectrodeData = SpecializeTemAPTModeSwitcherSkyServiceLoadableItemData(callRequest.Parameters[0].Value);
        bool returnValue = specificObject.SaveLocalElectrodeData(localElectrodeData);
        GenericValue genericReturnValue = GeneralizeBool(returnValue);
        var callResponse = new CallResponse()
        {
          ReturnValue = genericReturnValue  
        };

        return callResponse;
      }
      catch (Sky.Exceptions.CustomException exception)
      {
          var callResponse = new CallResponse()
          {
            ErrorData = GeneralizeSkyExceptionsCustomException(exception)
          };
          
          return callResponse;
      }
    }

    /// <summary>
    /// The typed method returns nothing, so GenericValue.Void fills ReturnValue. A successful
    /// response therefore always has ReturnValue set, while an error response has only ErrorData.
    /// </summary>
    public CallResponse SetStageContent(CallRequest callRequest)
    {
      try
      {
        var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(callRequest.ExecutingObject);
        StageContent stageContent = SpecializeTemAPTModeSwitcherSkyServiceStageContent(callRequest.Parameters[0].Value);
        specificObject.SetStageContent(stageContent);
        GenericValue genericReturnValue = GenericValue.Void;
        var callResponse = new CallResponse()
        {
          ReturnValue = genericReturnValue  
        };

        return callResponse;
      }
      catch (Sky.Exceptions.CustomException exception)
      {
          var callResponse = new CallResponse()
          {
            ErrorData = GeneralizeSkyExceptionsCustomException(exception)
          };
          
          return callResponse;
      }
    }

    /// <summary>
    /// Same flow as SetStageContent. For example, a generic Int32 1 arrives as
    /// FlightPathContent.LocalElectrode and 0 as Empty.
    /// </summary>
    public CallResponse SetFlightPathContent(CallRequest callRequest)
    {
      try
      {
        var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(callRequest.ExecutingObject);
        FlightPathContent flightPathContent = SpecializeTemAPTModeSwitcherSkyServiceFlightPathContent(callRequest.Parameters[0].Value);
        specificObject.SetFlightPathContent(flightPathContent);
        GenericValue genericReturnValue = GenericValue.Void;
        var callResponse = new CallResponse()
        {
          ReturnValue = genericReturnValue  
        };

        return callResponse;
      }
      catch (Sky.Exceptions.CustomException exception)
      {
          var callResponse = new CallResponse()
          {
            ErrorData = GeneralizeSkyExceptionsCustomException(exception)
          };
          
          return callResponse;
      }
    }

    /// <summary>
    /// GeneralizeString runs TypeChecker.CheckValueIsNotNull on the returned ID. An exception
    /// raised there is caught here only if it is a CustomException.
    /// </summary>
    public CallResponse GetSampleID(CallRequest callRequest)
    {
      try
      {
        var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(callRequest.ExecutingObject);
        string returnValue = specificObject.GetSampleID();
        GenericValue genericReturnValue = GeneralizeString(returnValue);
        var callResponse = new CallResponse()
        {
          ReturnValue = genericReturnValue  
        };

        return callResponse;
      }
      catch (Sky.Exceptions.CustomException exception)
      {
          var callResponse = new CallResponse()
          {
            ErrorData = GeneralizeSkyExceptionsCustomException(exception)
          };
          
          return callResponse;
      }
    }

    public CallResponse GetLocalElectrodeID(CallRequest callRequest)
    {
      try
      {
        var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(callRequest.ExecutingObject);
        string returnValue = specificObject.GetLocalElectrodeID();
        GenericValue genericReturnValue = GeneralizeString(returnValue);
        var callResponse = new CallResponse()
        {
          ReturnValue = genericReturnValue  
        };

        return callResponse;
      }
      catch (Sky.Exceptions.CustomException exception)
      {
          var callResponse = new CallResponse()
          {
            ErrorData = GeneralizeSkyExceptionsCustomException(exception)
          };
          
          return callResponse;
      }
    }

    /// <summary>
    /// The stage content goes back as its Int32 value tagged with the StageContent type name.
    /// </summary>
    public CallResponse GetStageContent(CallRequest callRequest)
    {
      try
      {
        var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(callRequest.ExecutingObject);
        StageContent returnValue = specificObject.GetStageContent();
        GenericValue genericReturnValue = GeneralizeTemAPTModeSwitcherSkyServiceStageContent(returnValue);
        var callResponse = new CallResponse()
        {
          ReturnValue = genericReturnValue  
        };

        return callResponse;
      }
      catch (Sky.Exceptions.CustomException exception)
      {
          var callResponse = new CallResponse()
          {
            ErrorData = GeneralizeSkyExceptionsCustomException(exception)
          };
          
          return callResponse;
      }
    }

    /// <summary>
    /// Example: if the object reports LocalElectrode, the response holds Int32 1 under the name
    /// TemAPTModeSwitcher.SkyService.FlightPathContent.
    /// </summary>
    public CallResponse GetFlightPathContent(CallRequest callRequest)
    {
      try
      {
        var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(callRequest.ExecutingObject);
        FlightPathContent returnValue = specificObject.GetFlightPathContent();
        GenericValue genericReturnValue = GeneralizeTemAPTModeSwitcherSkyServiceFlightPathContent(returnValue);
        var callResponse = new CallResponse()
        {
          ReturnValue = genericReturnValue  
        };

        return callResponse;
      }
      catch (Sky.Exceptions.CustomException exception)
      {
          var callResponse = new CallResponse()
          {
            ErrorData = GeneralizeSkyExceptionsCustomException(exception)
          };
          
          return callResponse;
      }
    }

    /// <summary>
    /// Subscribes a per-registration lambda that forwards only the event argument and ignores the
    /// sender. The returned delegate removes that same instance, because -= with a newly built
    /// lambda would not find it. Registering twice gives two independent forwards per raise.
    /// </summary>
    public SpecificEventUnregistrationMethod RegisterStageContentChangedEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
    {
      var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(eventRegistrationRequest.ExecutingObject);
      EventHandler<StageContent> eventHandler = (sender, args) => InvokeStageContentChangedEvent(args, genericEventInvocationHandler);
      specificObject.StageContentChanged += eventHandler;
      var eventUnregistrationMethod = new SpecificEventUnregistrationMethod(() => specificObject.StageContentChanged -= eventHandler);
      return eventUnregistrationMethod;
    }

    /// <summary>
    /// Mirrors the stage registrar for FlightPathContentChanged, with the same per-registration
    /// delegate and matching removal.
    /// </summary>
    public SpecificEventUnregistrationMethod RegisterFlightPathContentChangedEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
    {
      var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(eventRegistrationRequest.ExecutingObject);
      EventHandler<FlightPathContent> eventHandler = (sender, args) => InvokeFlightPathContentChangedEvent(args, genericEventInvocationHandler);
      specificObject.FlightPathContentChanged += eventHandler;
      var eventUnregistrationMethod = new SpecificEventUnregistrationMethod(() => specificObject.FlightPathContentChanged -= eventHandler);
      return eventUnregistrationMethod;
    }



    /// <summary>
    /// Runs synchronously inside the typed object's StageContentChanged raise; the new content
    /// becomes the single event argument.
    /// </summary>
    private void InvokeStageContentChangedEvent(StageContent specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
    {
      var eventInvocationRequest = new EventInvocationRequest();
      var generalizedStageContent = new EventArgument(GeneralizeTemAPTModeSwitcherSkyServiceStageContent(specificEventArgument));
      eventInvocationRequest.AddArgument(generalizedStageContent);
      genericEventInvocationHandler.Invoke(eventInvocationRequest);
    }

    /// <summary>
    /// Example: a raise with LocalElectrode sends one argument holding Int32 1.
    /// </summary>
    private void InvokeFlightPathContentChangedEvent(FlightPathContent specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
    {
      var eventInvocationRequest = new EventInvocationRequest();
      var generalizedFlightPathContent = new EventArgument(GeneralizeTemAPTModeSwitcherSkyServiceFlightPathContent(specificEventArgument));
      eventInvocationRequest.AddArgument(generalizedFlightPathContent);
      genericEventInvocationHandler.Invoke(eventInvocationRequest);
    }


private GenericValue GeneralizeBool(bool specificValue)
{
  var genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.Bool), specificValue);
  return genericValue;
}

/// <summary>
/// Only the message and the fixed type name are copied; other exception details are dropped.
/// </summary>
private ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
{
  var generalizedException = new ErrorData();
  generalizedException.ExceptionType = @"Sky.Exceptions.CustomException";
  generalizedException.Message = specificException.Message;
  return generalizedException;
}

private GenericValue GeneralizeString(string specificValue)
{
  TypeChecker.CheckValueIsNotNull(specificValue, TypeKind.String);
  var genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.String), specificValue);
  return genericValue;

}

/// <summary>
/// The (int) cast keeps the declared value, so Empty is sent as 0 and LocalElectrode as 1.
/// </summary>
private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceFlightPathContent(TemAPTModeSwitcher.SkyService.FlightPathContent specificValue)
{
  var genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration){ Name = @"TemAPTModeSwitcher.SkyService.FlightPathContent", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int) specificValue);
  return genericValue;
}

private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceStageContent(TemAPTModeSwitcher.SkyService.StageContent specificValue)
{
  var genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration){ Name = @"TemAPTModeSwitcher.SkyService.StageContent", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int) specificValue);
  return genericValue;
}

/// <summary>
/// A direct cast of the accessor: an object that does not implement the interface throws
/// InvalidCastException, which the handlers' CustomException catch does not cover.
/// </summary>
private IPersistentDataAccessControl SpecializeExecutingTemAPTModeSwitcherSkyServiceIPersistentDataAccessControl(Sky.Rpc.ObjectReference genericReference)
{
  var specificObject = (IPersistentDataAccessControl) genericReference.ObjectAccessor;
  return specificObject;
}




/// <summary>
/// Used for the LoadableItemData members; the String kind check comes before the cast from Value.
/// </summary>
private string SpecializeString(GenericValue genericValue)
{
  TypeChecker.Check(genericValue, TypeKind.String);
  var specificValue = (string) genericValue.Value;
  return specificValue;
}

private TemAPTModeSwitcher.SkyService.FlightPathContent SpecializeTemAPTModeSwitcherSkyServiceFlightPathContent(GenericValue genericValue)
{
  TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.FlightPathContent", TypeKind.Int32);
  var specificValue = (TemAPTModeSwitcher.SkyService.FlightPathContent) genericValue.Value;
  return specificValue;
}

/// <summary>
/// The structure name is checked first. Members 1, 2 and 3 are then read through
/// GetRequiredMemberValue and SpecializeString into DateTime, Name and Comment, so DateTime stays
/// as text and is never parsed. The indexes tie each field to a member position, so reordering them
/// would swap field contents.
/// </summary>
private LoadableItemData SpecializeTemAPTModeSwitcherSkyServiceLoadableItemData(GenericValue genericStructure)
 {
   TypeChecker.Check(genericStructure, TypeKind.Structure, @"TemAPTModeSwitcher.SkyService.LoadableItemData");
   var structure = (GenericStructureMatter) genericStructure.Matter;
   TemAPTModeSwitcher.SkyService.LoadableItemData specificStructure = new TemAPTModeSwitcher.SkyService.LoadableItemData();
   specificStructure.DateTime = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue(@"TemAPTModeSwitcher.SkyService.LoadableItemData", structure, 1));
   specificStructure.Name = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue(@"TemAPTModeSwitcher.SkyService.LoadableItemData", structure, 2));
   specificStructure.Comment = SpecializeString(StructureMemberAccessor.GetRequiredMemberValue(@"TemAPTModeSwitcher.SkyService.LoadableItemData", structure, 3));
   return specificStructure;
 }

 /// <summary>
 /// The value is checked as an Int32-backed enumeration named StageContent before the cast from
 /// Value.
 /// </summary>
 private TemAPTModeSwitcher.SkyService.StageContent SpecializeTemAPTModeSwitcherSkyServiceStageContent(GenericValue genericValue)
{
  TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.StageContent", TypeKind.Int32);
  var specificValue = (TemAPTModeSwitcher.SkyService.StageContent) genericValue.Value;
  return specificValue;
}



/// <summary>
/// Example: Int32 1 yields "LocalElectrode", and a value with no declared member, such as 7, yields
/// "7".
/// </summary>
private string TemAPTModeSwitcherSkyServiceFlightPathContentToString(GenericValue genericValue)
{
  TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.FlightPathContent", TypeKind.Int32);
  var enumerationName = ((TemAPTModeSwitcher.SkyService.FlightPathContent) genericValue.Value).ToString();
  return enumerationName;
}

/// <summary>
/// Same conversion as the flight-path converter, applied to StageContent.
/// </summary>
private string TemAPTModeSwitcherSkyServiceStageContentToString(GenericValue genericValue)
{
  TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.StageContent", TypeKind.Int32);
  var enumerationName = ((TemAPTModeSwitcher.SkyService.StageContent) genericValue.Value).ToString();
  return enumerationName;
}
  }
}
