/*
 * Reads and switches the atom probe tomography mode through a remote mode-switching service. All
 * instances share one static channel to a host address read once from configuration. Each state
 * read or write first checks service discovery, then builds a new mode-control client over that
 * channel and calls it. A failure to connect is logged with the host name and rethrown as a
 * general exception.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Upc.Configuration;
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces.Enumerations;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;
using System;
using TAMS = TemAPTModeSwitcher.SkyService;

namespace BrimeTor.Upc
{
    public class AptExperimentState : Interfaces.IAptExperimentState
    {
        /// <summary>
        /// A static readonly initializer runs once per process, so the address is fixed for the
        /// lifetime of the type.
        /// </summary>
        private static readonly string Host = AptConfigModel.GetServiceAddress();

        private readonly ILogger logger;

        private readonly Sky.IServiceDiscovery serviceDiscovery;

        public bool Available => serviceDiscovery.IsServiceAvailable(serviceName: "TemAPTModeSwitcherServiceConsole");

        public AptExperimentState(Sky.IServiceDiscovery serviceDiscovery, ILogger logger)
        {
            this.serviceDiscovery = serviceDiscovery ?? throw new ArgumentNullException(nameof(serviceDiscovery));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// All instances share this lock and the channel. The lock makes the check-and-reconnect in
        /// Channel atomic, so concurrent callers do not each open a channel.
        /// </summary>
        private static readonly object channelLock = new object();

        private static IChannel channel;

        /// <summary>
        /// The first access opens and connects a channel, which later accesses reuse while it stays
        /// connected.
        /// </summary>
        private static IChannel Channel
        {
            get
            {
                lock (channelLock)
                {
                    return channel != null && channel.IsConnected ? channel : (channel = ChannelFactory.CreateAndConnectChannel(Host));
                }
            }
        }

        private TAMS.IModeControl StateControl
        {
            get
            {
                // Availability is checked on every access, so each Value read or write also makes
                // a discovery query.
                if (!Available)
                {
                    throw new ApplicationServerException("Atom probe tomography service is not available.");
                }

                try
                {
                    // A new mode-switcher client is created on every access, and only the channel
                    // beneath it is reused.
                    return TAMS.ClientTemAPTModeSwitcherFactory.CreateTemAPTModeSwitcher(Channel).GetModeControl();
                }
                catch (InfrastructureException ex)
                {
                    logger.LogError("Can't connect to atom probe tomography service. The host name is: " + Host, ex);
                    // The log entry carries the host and the inner exception. The exception thrown
                    // here carries neither.
                    throw new System.Exception("Can't connect to atom probe tomography service.");
                }
            }
        }

        public UpcAptExperimentState Value
        {
            get { return StateControl.GetActiveMode().ToUpcAptExperimentState(); }
            // Success returns normally and ActionFailed means the switch was attempted and failed.
            // Any other result is reported as a disallowed transition, and building that message
            // reads Value, which makes one more call to the service.
            set
            {
                var result = StateControl.SwitchMode(value.ToTamsMode());
                switch (result)
                {
                    case TAMS.TAMSResult.Ok:
                        break;
                    case TAMS.TAMSResult.Fail:
                        throw new System.Exception($"Failed to switch Atom Probe Tomography state to '{value}'.");
                    default:
                        throw new System.InvalidOperationException($"Switching Atom Probe Tomography state from '{Value}' to '{value}' is not allowed. {result}");
                }
            }
        }
    }
}
