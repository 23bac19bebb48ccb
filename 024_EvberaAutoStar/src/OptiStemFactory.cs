/*
 * Builds the IOptiStem client and its channel lazily, on the first GetOptiStem call. A channel
 * passed to the constructor is used as given. Otherwise the endpoint is read through file-based
 * service discovery, falling back to a fixed default, and a new channel is connected to it.
 */
using System;
using Sky.Rpc;
using Evbera.ServiceDiscovery;

namespace Evbera.AutoStar
{
    public sealed class OptiStemFactory : IOptiStemFactory, IDisposable
    {
        private const string DefaultEndPoint = "localhost:53157";
        private const string RendarioAutoStarDirectory = "C:\\Program Files\\Rendario\\AutoStar";

        private readonly Lazy<Evbera.ServiceDiscovery.FileBasedServiceDiscovery> _serviceDiscovery;
        private readonly Lazy<IChannel> _rpcChannel;
        private readonly Lazy<IOptiStem> _optiStem;

        public OptiStemFactory(IChannel channel = null)
        {
            _serviceDiscovery = new Lazy<Evbera.ServiceDiscovery.FileBasedServiceDiscovery>(() =>
            {
                return new Evbera.ServiceDiscovery.FileBasedServiceDiscovery(RendarioAutoStarDirectory);
            });

            _rpcChannel = new Lazy<IChannel>(() =>
            {
                return channel ?? ChannelFactory.CreateAndConnectChannel(GetEndPoint());
            });

            // Reading _rpcChannel here means the first GetOptiStem call also creates the channel;
            // later calls return the same client.
            _optiStem = new Lazy<IOptiStem>(() =>
            {
                return ClientOptiStemFactory.CreateOptiStem(_rpcChannel.Value);
            });
        }

        private string GetEndPoint()
        {
            try
            {
                var result = _serviceDiscovery.Value.GetServiceEndpoint("OpticsAutomationService.config.yml");
                return $"{result.Address}:{result.Port}";
            }
            catch (System.Exception)
            {
                return DefaultEndPoint;
            }
        }

        public IOptiStem GetOptiStem()
        {
            return _optiStem.Value;
        }

        public void Dispose()
        {
            try
            {
                // If the channel was never created, reading Value creates and connects it here;
                // errors from that or from Disconnect are swallowed.
                _rpcChannel.Value.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
    }
}
