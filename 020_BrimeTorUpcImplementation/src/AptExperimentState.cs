using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Upc.Configuration;
using BrimeTor.Upc.Implementation.Extensions;
using BrimeTor.Upc.Sky;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;
using TemAPTModeSwitcher.SkyService;

namespace BrimeTor.Upc.Implementation
{
    /// <summary>
    /// Represents APT experiment state switcher.
    /// </summary>
    public class AptExperimentState : IAptExperimentState
    {
        /// <summary>
        /// Read once per process when the type is first used; later configuration changes are not
        /// picked up.
        /// </summary>
        private static readonly string Host = AptConfigModel.GetServiceAddress();

        private readonly ILogger logger;
        private readonly IServiceDiscovery serviceDiscovery;

        /// <summary>
        /// Gets a value indicating whether the object is available.
        /// </summary>
        public bool Available => serviceDiscovery.IsServiceAvailable("TemAPTModeSwitcherServiceConsole");

        /// <summary>
        /// Gets the current atom probe tomography state.
        /// Returns <see cref="UpcAptExperimentState.Undefined"/> if no state is active.
        /// </summary>
        /// <returns>The current atom probe tomography state</returns>
        public UpcAptExperimentState Value
        {
            // Every read goes through StateControl, which checks service availability.
            get => StateControl.GetActiveMode().ToUpcAptExperimentState();
            set
            {
                // The setter maps every result except success to an exception.
                TAMSResult result = StateControl.SwitchMode(value.ToTamsMode());
                switch (result)
                {
                    case TAMSResult.Ok:
                        break;
                    case TAMSResult.Fail:
                        throw new Exception($"Failed to switch Atom Probe Tomography state to '{value}'.");
                    case TAMSResult.RD_TRANSITION_NOT_ALLOWED:
                    // Unknown results are reported the same way as not allowed, with the raw
                    // result appended to the message.
                    default:
                        // Reading Value here makes a second remote call to report the current
                        // state, and that call can itself throw.
                        throw new InvalidOperationException(
                            $"Switching Atom Probe Tomography state from '{Value}' to '{value}' is not allowed. {result}");
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AptExperimentState"/> class.
        /// </summary>
        /// <param name="serviceDiscovery">The service discovery instance.</param>
        /// <param name="logger">The logger object.</param>
        public AptExperimentState(IServiceDiscovery serviceDiscovery, ILogger logger)
        {
            this.serviceDiscovery = serviceDiscovery ?? throw new ArgumentNullException(nameof(serviceDiscovery));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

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

        private IModeControl StateControl
        {
            get
            {
                // Availability is checked through service discovery before connecting, so a
                // missing service gives ApplicationServerException rather than a connection error.
                if (!Available)
                {
                    throw new ApplicationServerException("Atom probe tomography service is not available.");
                }

                try
                {
                    return ClientTemAPTModeSwitcherFactory
                        .CreateTemAPTModeSwitcher(Channel)
                        .GetModeControl();
                }
                catch (InfrastructureException ex)
                {
                    // The host is logged but left out of the thrown message, and the original
                    // exception is not attached to it.
                    logger.LogError($"Can't connect to atom probe tomography service. The host name is: {Host}", ex);
                    throw new Exception("Can't connect to atom probe tomography service.");
                }
            }
        }
    }
}
