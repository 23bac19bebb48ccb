/*
 * Turns a ServiceBindingType into a WCF binding and an endpoint address for the Data Services
 * contract. BindingHelperFactory picks the helper for NamedPipe, Tcp or Http. Each helper's
 * CreateBinding sets message-size quotas from the shared constants with security mode None, then
 * calls SetDefaultTimeouts, which reads the send and connection timeouts from
 * DSSettingsConfigSection. GetServiceAddress maps a server name to a fixed service path for its
 * transport, so a caller pairs a binding with the address from the same helper.
 */
using System;
using Rendario.DataServices.Types;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Rendario.DataServices
{
    internal static class BindingHelperFactory
    {
        /// <summary>
        /// Only the three concrete transports have a helper; any other value, such as Automatic or
        /// Unknown, throws DSArgumentException, so a caller must resolve Automatic to a concrete
        /// type first.
        /// </summary>
        internal static BindingHelper CreateBindingHelper(ServiceBindingType bindingType)
        {
            switch (bindingType)
            {
                case ServiceBindingType.NamedPipe:
                    return new NamedPipeBindingHelper();
                case ServiceBindingType.Tcp:
                    return new TcpBindingHelper();
                case ServiceBindingType.Http:
                    return new HttpBindingHelper();
                default:
                    throw new DSArgumentException(string.Format("Binding type {0} is not supported.", bindingType));
            }
        }
        internal static void SetDefaultTimeouts(Binding binding)
        {
            int timeoutInt = 25;
            // SendTimeout is read as whole minutes, so "5" gives 5 minutes; a setting that does
            // not parse, or is zero or negative, leaves the binding's own SendTimeout in place.
            if (int.TryParse(DSSettingsConfigSection.Instance.SendTimeout, out timeoutInt) && timeoutInt > 0)
            {
                binding.SendTimeout = new TimeSpan(0, timeoutInt, 0);
            }

            binding.ReceiveTimeout = new TimeSpan(24, 0, 0);
            // OpenTimeout is in seconds because the four-argument TimeSpan takes days, hours,
            // minutes and seconds, so "30" gives 30 seconds.
            binding.OpenTimeout = new TimeSpan(0, 0, 0, getConnectionTimeoutSeconds());
        }

        private static int getConnectionTimeoutSeconds()
        {
            int seconds;

            // The fallback of 1500 seconds (25 minutes) applies both when the setting does not
            // parse and when reading the config section throws.
            try
            {
                if (!int.TryParse(DSSettingsConfigSection.Instance.ConnectionTimeout, out seconds))
                {
                    seconds = 1500;
                }
            }
            catch
            {
                seconds = 1500;
            }
            return seconds;
        }
    }
    internal abstract class BindingHelper
    {
        /// <summary>
        /// The message-size and string/array limits are Int32.MaxValue, which lifts those quotas;
        /// only the buffer pool size has a smaller cap.
        /// </summary>
        protected const int MaxMessageSize = Int32.MaxValue;
        protected const int MaxPoolSize = 5242880;
        protected const int MaxContentLength = Int32.MaxValue;
        protected const int MaxConnections = 100;

        internal abstract string GetServiceAddress(string serverAddress);
        internal abstract Binding CreateBinding();
    }
    internal class NamedPipeBindingHelper : BindingHelper
    {
        internal override string GetServiceAddress(string serverAddress)
        {
            serverAddress = serverAddress == "localhost" ? "local" : serverAddress;
            return string.Format("net.pipe://{0}/DataServices/Service/v1", serverAddress);
        }

        internal override Binding CreateBinding()
        {
            var binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None)
            {
                MaxBufferPoolSize = MaxPoolSize,
                MaxBufferSize = MaxMessageSize,
                MaxConnections = MaxConnections,
                MaxReceivedMessageSize = MaxMessageSize,
                ReaderQuotas = { MaxStringContentLength = MaxContentLength, MaxArrayLength = MaxContentLength }
            };
            BindingHelperFactory.SetDefaultTimeouts(binding);
            return binding;
        }
    }
    internal class TcpBindingHelper : BindingHelper
    {
        internal override string GetServiceAddress(string serverAddress)
        {
            serverAddress = serverAddress == "local" ? "localhost" : serverAddress;
            // Here the mapping runs the other way, from "local" to "localhost", and the port is
            // always 59659.
            return string.Format("net.tcp://{0}:59659/DataServices/Service/v1", serverAddress);
        }

        internal override Binding CreateBinding()
        {
            var binding = new NetTcpBinding(SecurityMode.None)
            {
                MaxBufferPoolSize = MaxPoolSize,
                MaxBufferSize = MaxMessageSize,
                MaxConnections = MaxConnections,
                MaxReceivedMessageSize = MaxMessageSize,
                ReaderQuotas = { MaxStringContentLength = MaxContentLength, MaxArrayLength = MaxContentLength }
            };
            BindingHelperFactory.SetDefaultTimeouts(binding);
            return binding;
        }
    }
    internal class HttpBindingHelper : BindingHelper
    {
        internal override string GetServiceAddress(string serverAddress)
        {
            serverAddress = serverAddress == "local" ? "localhost" : serverAddress;
            // No port is given, so the http scheme's default port 80 is used.
            return string.Format("http://{0}/DataServices/Service/v1/Service.svc", serverAddress);
        }

        internal override Binding CreateBinding()
        {
            // WSHttpBinding has no MaxBufferSize or MaxConnections, so only the pool,
            // received-message and reader quotas are set; BypassProxyOnLocal skips any proxy for
            // local addresses.
            var binding = new WSHttpBinding(SecurityMode.None)
            {
                MaxBufferPoolSize = MaxPoolSize,
                MaxReceivedMessageSize = MaxMessageSize,
                ReaderQuotas = { MaxStringContentLength = MaxContentLength, MaxArrayLength = MaxContentLength },
                BypassProxyOnLocal = true
            };
            BindingHelperFactory.SetDefaultTimeouts(binding);
            return binding;
        }
    }
}
