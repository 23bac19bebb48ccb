/*
 * States that a session manager reports through State and StateChanged.
 */
namespace BrimeTor.Orc.CSharp
{
    internal enum SessionManagerState
    {
        Idle,
        Operative,
        Recovering,
        Stopped
    }
}
