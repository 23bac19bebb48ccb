/*
 * Client-side handshake entry point, given a join agent and a client environment.
 */
namespace BrimeTor.Orc.CSharp.Utilities
{
    internal interface IClientHandshakeAgent
    {
        void PerformHandshake(ISessionJoinAgent sessionJoinAgent, ClientHandshakeEnvironment handshakeEnvironment);
    }
}
