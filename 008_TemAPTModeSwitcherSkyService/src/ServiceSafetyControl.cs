/*
 * Exposes an ISafetyControl object over Sky.Rpc with one parameterless call, SwitchOffLaser, plus
 * a TAMSResult to-string converter. Bind registers both. The handler casts the executing object,
 * calls SwitchOffLaser and returns its TAMSResult as an Int32 enumeration, or turns a
 * CustomException into ErrorData.
 */
using System;
using Sky.Rpc;
using Sky.Exceptions;
using TemAPTModeSwitcher.SkyService;

namespace TemAPTModeSwitcher.SkyService
{
  internal class ServiceSafetyControl : ISpecificService
  {
    public void Bind(IService genericService)
    {
      genericService.TryAddSpecificMethod(@"TemAPTModeSwitcher.SkyService.ISafetyControl", new MethodSignature("SwitchOffLaser", 0), new CallHandler(SwitchOffLaser));
      genericService.TryAddEnumerationToStringMethod(@"TemAPTModeSwitcher.SkyService.TAMSResult", TemAPTModeSwitcherSkyServiceTAMSResultToString);
    }

    /// <summary>
    /// Any exception other than CustomException leaves this handler without a response. That
    /// includes an InvalidCastException when the executing object is not an ISafetyControl.
    /// </summary>
    public CallResponse SwitchOffLaser(CallRequest callRequest)
    {
      try
      {
        var specificObject = SpecializeExecutingTemAPTModeSwitcherSkyServiceISafetyControl(callRequest.ExecutingObject);
        TAMSResult returnValue = specificObject.SwitchOffLaser();
        GenericValue genericReturnValue = GeneralizeTemAPTModeSwitcherSkyServiceTAMSResult(returnValue);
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
/// Copies only the message and a fixed type name.
/// </summary>
private ErrorData GeneralizeSkyExceptionsCustomException(Sky.Exceptions.CustomException specificException)
{
  var generalizedException = new ErrorData();
  generalizedException.ExceptionType = @"Sky.Exceptions.CustomException";
  generalizedException.Message = specificException.Message;
  return generalizedException;
}

/// <summary>
/// Sends the declared Int32 value under the TAMSResult enumeration name.
/// </summary>
private GenericValue GeneralizeTemAPTModeSwitcherSkyServiceTAMSResult(TemAPTModeSwitcher.SkyService.TAMSResult specificValue)
{
  var genericValue = new GenericValue(new Sky.Rpc.Type(TypeKind.Enumeration){ Name = @"TemAPTModeSwitcher.SkyService.TAMSResult", EnumerationUnderlyingTypeKind = TypeKind.Int32}, (int) specificValue);
  return genericValue;
}

private ISafetyControl SpecializeExecutingTemAPTModeSwitcherSkyServiceISafetyControl(ObjectReference genericReference)
{
  var specificObject = (ISafetyControl) genericReference.ObjectAccessor;
  return specificObject;
}



/// <summary>
/// Returns the member name, or the number as text for an undeclared value.
/// </summary>
private string TemAPTModeSwitcherSkyServiceTAMSResultToString(GenericValue genericValue)
{
  TypeChecker.Check(genericValue, TypeKind.Enumeration, @"TemAPTModeSwitcher.SkyService.TAMSResult", TypeKind.Int32);
  var enumerationName = ((TemAPTModeSwitcher.SkyService.TAMSResult) genericValue.Value).ToString();
  return enumerationName;
}
  }
}
