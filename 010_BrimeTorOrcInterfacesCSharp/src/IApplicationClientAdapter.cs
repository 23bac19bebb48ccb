/*
 * Client-side application contract: a call engine that can abort pending calls, connects with
 * defaults, a host, a host and port, or a full endpoint definition, and disconnects.
 */
using BrimeTor.Common.CSharp;

namespace BrimeTor.Orc.Interfaces.CSharp
{
    public interface IApplicationClientAdapter: ICallEngine, IAbortableCallEngine
	{
        string ApplicationName { get; }
        void   Connect();
        void   Connect(string host);
        void   Connect(string host, int port);
        void   Connect(TransportEndpointDefinition serverTransportEndpoint);
        void   Disconnect();
    }
}
