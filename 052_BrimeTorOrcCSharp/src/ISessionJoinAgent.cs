/*
 * Two-step session join; the server handshake prepares, sends its join response, then finishes.
 */
namespace BrimeTor.Orc.CSharp
{
    internal interface ISessionJoinAgent
    {
        void PrepareForSessionJoin(HandshakeEnvironment handshakeEnvironment);
        void FinishSessionJoin(HandshakeEnvironment handshakeEnvironment);
    }
}
