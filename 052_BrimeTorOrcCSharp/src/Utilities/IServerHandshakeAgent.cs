/*
 * Server-side handshake entry point, given a join agent and a server environment.
 */
namespace BrimeTor.Orc.CSharp.Utilities
{
    internal interface IServerHandshakeAgent
    {
        void PerformHandshake(ISessionJoinAgent sessionJoinAgent, ServerHandshakeEnvironment handshakeEnvironment);
    }
}
