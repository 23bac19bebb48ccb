/*
 * Single entry point for performing a call: a request goes in and a response comes back.
 */
namespace BrimeTor.Orc.Interfaces.CSharp
{
    public interface ICallEngine
    {
        CallResponse PerformCall(CallRequest callRequest);
    }
}
