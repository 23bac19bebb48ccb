/*
 * Adds to a call engine one operation, returning a bool, for abandoning a pending call.
 */
namespace BrimeTor.Orc.Interfaces.CSharp
{
    public interface IAbortableCallEngine
    {
        bool TryAbortPendingCall();
    }
}
