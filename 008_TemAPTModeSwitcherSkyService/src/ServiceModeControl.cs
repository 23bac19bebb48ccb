/*
 * Exposes an IModeControl object to Sky.Rpc callers by translating between generic RPC values and
 * the object's typed calls and events. Bind must run first. It registers two call handlers, two
 * event registrars and two enum-to-string converters under the interface and enum names, and each
 * method is keyed by name plus parameter count. Each call handler casts the request's executing
 * object to IModeControl, converts its parameters from GenericValue, invokes the typed method and
 * wraps the result, or turns a CustomException into ErrorData. Each event registrar subscribes a
 * forwarding handler to the typed event and returns a delegate that removes that same handler.
 */
using System;
using Sky.Rpc;
using Sky.Exceptions;
using TemAPTModeSwitcher.SkyService;

namespace TemAPTModeSwitcher.SkyService
{
  internal class ServiceModeControl : ISpecificService
  {
    /// <summary>
    /// The count in each MethodSignature matches how many Parameters entries the handler reads.
    /// SwitchMode reads index 0 and so is registered with 1; GetActiveMode reads none and is
    /// registered with 0.
    /// </summary>
    public void Bind(IService genericService)
    {
      genericService.TryAddSpecificMethod(@"TemAPTModeSwitcher.SkyService.IModeControl", new MethodSignature("SwitchMode", 1), new CallHandler(SwitchMode));
      genericService.TryAddSpecificMethod(@"TemAPTModeSwitcher.SkyService.IModeControl", new MethodSignature("GetActiveMode", 0), new CallHandler(GetActiveMode));
      genericService.TryAddSpecificEvent(@"TemAPTModeSwitcher.SkyService.IModeControl", "ActiveModeChanged", EventMode.EventBroadcastReceiver, RegisterActiveModeChangedEvent);
      genericService.TryAddSpecificEvent(@"TemAPTModeSwitcher.SkyService.IModeControl", "SwitchModeProgress", EventMode.EventBroadcastReceiver, RegisterSwitchModeProgressEvent);
      // These type name strings are the same ones the Generalize helpers write into
      // Sky.Rpc.Type.Name and that TypeChecker.Check is given below.
      genericService.TryAddEnumerationToStringMethod(@"TemAPTModeSwitcher.SkyService.TAMSMode", TemAPTModeSwitcherSkyServiceTAMSModeToString);
      genericService.TryAddEnumerationToStringMethod(@"TemAPTModeSwitcher.SkyService.TAMSResult", TemAPTModeSwitcherSkyServiceTAMSResultToString);
    }

    /// <summary>
    /// The single parameter is type-checked as an Int32-backed TAMSMode enumeration and cast before
    /// it reaches the live object, and the TAMSResult goes back as a generic enumeration. Only
    /// Sky.Exceptions.CustomException becomes ErrorData; any other exception, such as an
    /// InvalidCastException from the object cast, leaves this method.
    /// </summary>
    public CallResponse SwitchMode(CallRequest callRequest)
    {
      try
      {
        var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIModeControl(callRequest.ExecutingObject);
        TAMSMode requestedTamsMode = SpecializeTemAPTModeSwitcherSkyServiceTAMSMode(callRequest.Parameters[0].Value);
        TAMSResult returnValue = specificObject.SwitchMode(requestedTamsMode);
        GenericValue genericReturnValue = GeneralizeTemAPTModeSwitcherSkyServiceTAMSResult(returnValue);
        var callResponse = new CallResponse()
        {
          ReturnValue = genericReturnValue  
        };

        return callResponse;
      }
      catch (Sky.Exceptions.CustomException exception)
      {
          // ReturnValue stays unset here, so the caller gets only the exception's type name and
          // message.
          var callResponse = new CallResponse()
          {
            ErrorData = GeneralizeSkyExceptionsCustomException(exception)
          };
          
          return callResponse;
      }
    }

    /// <summary>
    /// Same shape as SwitchMode with no parameters; the active mode is returned as its Int32 value
    /// tagged with the enum's full name.
    /// </summary>
    public CallResponse GetActiveMode(CallRequest callRequest)
    {
      try
      {
        var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIModeControl(callRequest.ExecutingObject);
        TAMSMode activeTamsMode = specificObject.GetActiveMode();
        GenericValue genericReturnValue = GeneralizeTemAPTModeSwitcherSkyServiceTAMSMode(activeTamsMode);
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
    /// Each registration creates its own lambda that captures genericEventInvocationHandler and
    /// ignores the sender, so two registrations forward every ActiveModeChanged twice. The
    /// unregistration closure removes that exact delegate instance; a newly built lambda would not
    /// match and would leave the handler attached.
    /// </summary>
    public SpecificEventUnregistrationMethod RegisterActiveModeChangedEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
    {
      var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIModeControl(eventRegistrationRequest.ExecutingObject);
      EventHandler<TAMSMode> eventHandler = (sender, args) => InvokeActiveModeChangedEvent(args, genericEventInvocationHandler);
      specificObject.ActiveModeChanged += eventHandler;
      var eventUnregistrationMethod = new SpecificEventUnregistrationMethod(() => specificObject.ActiveModeChanged -= eventHandler);
      return eventUnregistrationMethod;
    }
    
    public SpecificEventUnregistrationMethod RegisterSwitchModeProgressEvent(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler genericEventInvocationHandler)
    {
      var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceIModeControl(eventRegistrationRequest.ExecutingObject);
      EventHandler<string> eventHandler = (sender, args) => InvokeSwitchModeProgressEvent(args, genericEventInvocationHandler);
      specificObject.SwitchModeProgress += eventHandler;
      var eventUnregistrationMethod = new SpecificEventUnregistrationMethod(() => specificObject.SwitchModeProgress -= eventHandler);
      return eventUnregistrationMethod;
    }



    /// <summary>
    /// Runs synchronously inside the typed object's ActiveModeChanged raise and packs the new mode
    /// as the single event argument.
    /// </summary>
    private void InvokeActiveModeChangedEvent(TAMSMode specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
    {
      var eventInvocationRequest = new EventInvocationRequest();
      var generalizedTamsMode = new EventArgument(GeneralizeTemAPTModeSwitcherSkyServiceTAMSMode(specificEventArgument));
      eventInvocationRequest.AddArgument(generalizedTamsMode);
      genericEventInvocationHandler.Invoke(eventInvocationRequest);
    }

    /// <summary>
    /// GeneralizeString runs TypeChecker.CheckValueIsNotNull on the progress text before wrapping
    /// it.
    /// </summary>
    private void InvokeSwitchModeProgressEvent(string specificEventArgument, EventInvocationHandler genericEventInvocationHandler)
    {
      var eventInvocationRequest = new EventInvocationRequest();
      var generalizedStringValue = new EventArgument(GeneralizeString(specificEventArgument));
      eventInvocationRequest.AddArgument(generalizedStringValue);
      genericEventInvocationHandler.Invoke(eventInvocationRequest);
    }


/// <summary>
/// Only the message and a fixed type name are copied; no other exception details go into ErrorData.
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
/// The (int) cast keeps the member's declared value, and the Name and Int32 underlying kind match
/// what SpecializeTemAPTModeSwitcherSkyServiceTAMSMode checks.
/// </summary>
private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceTAMSMode(TemAPTModeSwitcher.SkyService.TAMSMode specificValue)
{
  var genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration){ Name = @"TemAPTModeSwitcher.SkyService.TAMSMode", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int) specificValue);
  return genericValue;
}

private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceTAMSResult(TemAPTModeSwitcher.SkyService.TAMSResult specificValue)
{
  var genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration){ Name = @"TemAPTModeSwitcher.SkyService.TAMSResult", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int) specificValue);
  return genericValue;
}

/// <summary>
/// A direct cast: if ObjectAccessor is not an IModeControl this throws InvalidCastException, which
/// the handlers' CustomException catch does not cover.
/// </summary>
private IModeControl SpecializeExecutingTemAPTModeSwitcherSkyServiceIModeControl(ObjectReference genericReference)
{
  var specificObject = (IModeControl) genericReference.ObjectAccessor;
  return specificObject;
}


private TemAPTModeSwitcher.SkyService.TAMSMode SpecializeTemAPTModeSwitcherSkyServiceTAMSMode(GenericValue genericValue)
{
  TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.TAMSMode", TypeKind.Int32);
  var specificValue = (TemAPTModeSwitcher.SkyService.TAMSMode) genericValue.Value;
  return specificValue;
}



/// <summary>
/// Enum ToString gives the member name, or the number as text when the Int32 matches no declared
/// member.
/// </summary>
private string TemAPTModeSwitcherSkyServiceTAMSModeToString(GenericValue genericValue)
{
  TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.TAMSMode", TypeKind.Int32);
  var enumerationName = ((TemAPTModeSwitcher.SkyService.TAMSMode) genericValue.Value).ToString();
  return enumerationName;
}

private string TemAPTModeSwitcherSkyServiceTAMSResultToString(GenericValue genericValue)
{
  TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.TAMSResult", TypeKind.Int32);
  var enumerationName = ((TemAPTModeSwitcher.SkyService.TAMSResult) genericValue.Value).ToString();
  return enumerationName;
}
  }
}
