/*
 * Lifecycle states of a messenger, from idle through running to stopped.
 */
namespace BrimeTor.Orc.CSharp
{
    internal enum MessengerState
    {
        Idle,
        Running,
        Interrupted,
        Stopped
    }
}
