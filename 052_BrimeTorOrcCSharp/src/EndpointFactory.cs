using System;
using BrimeTor.Common.CSharp;
using BrimeTor.FramedTransport.CSharp;
using System.Net.Sockets;

using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class is responsible for instantiating BrimeTor ORC API endpoint implementations.
    /// </summary>
    public class EndpointFactory
    {
        /// <summary>
        /// Creates a new ServerEndpoint instance.
        /// </summary>
        /// <param name="applicationAdapter">An object implementing IApplicationServerAdapter interface 
        /// performing a sort of hook-up between ORC server interface and an application to work with it.</param>
        /// <param name="transportEndpoint">A definition of transport endpoint indicating network interface and port
        /// for the server to bind to.</param>
        /// <param name="configuration">Optional server configuration or NULL if the value is to remain unspecified.</param>
        /// <returns>An object implementing IServerEndpoint interface.</returns>
        public static IServerEndpoint CreateServerEndpoint(IApplicationServerAdapter applicationAdapter, 
            TransportEndpointDefinition transportEndpoint, 
            ServerConfiguration configuration=null)
        {
            // The factory only forwards the arguments. A null configuration is passed through to
            // the endpoint unchanged.
            IServerEndpoint endpoint = new ServerEndpoint(applicationAdapter, transportEndpoint, configuration);
            return endpoint;
        }

        /// <summary>
        /// Creates a new ClientEndpoint instance without an application client adapter.
        /// </summary>
        /// <param name="configuration">Optional client configuration or NULL if the value is to remain unspecified.</param>
        /// <returns>An object implementing IClientEndpoint interface.</returns>
        [Obsolete("Please use overload accepting an application client adapter.")]
        public static IClientEndpoint CreateClientEndpoint(ClientConfiguration configuration = null)
        {
            // This form builds a client endpoint with no application adapter and is marked
            // Obsolete. The compiler warns callers to use the adapter overload.
            IClientEndpoint endpoint = new ClientEndpoint(configuration);
            return endpoint;
        }

        /// <summary>
        /// Creates a new ClientEndpoint instance.
        /// </summary>
        /// <param name="applicationAdapter">An object implementing IApplicationClientAdapter interface 
        /// performing a sort of hook-up between ORC client interface and an application to work with it.</param>
        /// <param name="configuration">Optional client configuration or NULL if the value is to remain unspecified.</param>
        /// <returns>An object implementing IClientEndpoint interface.</returns>
        public static IClientEndpoint CreateClientEndpoint(IApplicationClientAdapter applicationAdapter, ClientConfiguration configuration = null)
        {
            // This forwards the adapter and configuration to ClientEndpoint without checking
            // either.
            IClientEndpoint endpoint = new ClientEndpoint(applicationAdapter, configuration);
            return endpoint;
        }
    }
}
