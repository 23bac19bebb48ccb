/*
 * Hands out one lazily created corrector-tuning proxy over an RPC channel. The channel is either
 * the one passed in or one opened on first use against an endpoint read through file-based service
 * discovery, with a fixed local fallback. The proxy is built on that channel, and Dispose
 * disconnects it.
 */
using System;
using Evbera.ServiceDiscovery;
using Sky.Rpc;

namespace Evbera.AutoStar
{
    public sealed class CorrectorFactory : ICorrectorFactory, IDisposable
    {
        private const string DefaultEndPoint = "localhost:53158";
        private const string RendarioAutoStarDirectory = @"C:\Program Files\Rendario\AutoStar";
        /// <summary>
        /// The three Lazy fields chain: the tuning proxy reads the channel, and the channel reads
        /// discovery, so nothing connects until GetCorrectorTuning is first called.
        /// </summary>
        private readonly Lazy<IChannel> m_rpcChannel;
        private readonly Lazy<ICorrectorTuning> m_correctorTuning;
        private readonly Lazy<FileBasedServiceDiscovery> m_serviceDiscovery;

        public CorrectorFactory(IChannel channel = null)
        {
            m_serviceDiscovery = new Lazy<FileBasedServiceDiscovery>(
                () => new FileBasedServiceDiscovery(RendarioAutoStarDirectory));

            m_rpcChannel = new Lazy<IChannel>(
                () => channel ?? ChannelFactory.CreateAndConnectChannel(GetEndPoint()));

            m_correctorTuning = new Lazy<ICorrectorTuning>(
                () => ClientCorrectorTuningFactory.CreateCorrectorTuning(m_rpcChannel.Value));
        }

        public ICorrectorTuning GetCorrectorTuning()
        {
            return m_correctorTuning.Value;
        }

        public void Dispose()
        {
            try
            {
                // The whole body sits inside the try, so any exception here, including one from
                // creating the channel, is swallowed and Dispose does not throw.
                m_rpcChannel.Value.Disconnect();
            }
            catch (Exception)
            {
                // Ignore.
            }
        }

        /// <summary>
        /// Any exception from discovery yields DefaultEndPoint. A found Address "svc" with Port
        /// 9000 gives "svc:9000".
        /// </summary>
        private string GetEndPoint()
        {
            try
            {
                var serviceEndpoint =
                    m_serviceDiscovery.Value.GetServiceEndpoint("CorrectorService.config.yml");
                return $"{serviceEndpoint.Address}:{serviceEndpoint.Port}";
            }
            catch (Exception)
            {
                return DefaultEndPoint;
            }
        }
    }
}
