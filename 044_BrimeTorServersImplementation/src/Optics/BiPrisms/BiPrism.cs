/*
 * Wraps one device-layer biprism under a name. It reports and changes its on/off state, recovers
 * it, and exposes its voltage and, when the hardware has a motor, its rotation. Each
 * state-changing call hands AwaitEvent an action, subscribe and unsubscribe lambdas for the
 * matching state-changed event, a predicate for the expected final state, the configured
 * BiPrismTimeout, and a message describing the wait. BiPrismRotation sets the angle only from the
 * Idle state, and it maps the device's ArgumentException texts onto range, no-op or general
 * failures.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.TemCommon.Tools;

namespace BrimeTor.Servers.Implementation.Optics.BiPrisms
{
    public class BiPrism
    {
        private readonly IBiprism biPrism;
        private readonly IConfigurationService configurationService;
        /// <summary>
        /// Null when the device reports no motorized rotation at construction time. The Rotation
        /// getter then throws, so callers should check IsMotorizedRotationAvailable first.
        /// </summary>
        private BiPrismRotation rotation;

        public string Name { get; }
        public BiPrismVoltage Voltage { get; }

        public BiPrismRotation Rotation
        {
            get
            {
                if (rotation == null)
                {
                    throw new InvalidOperationException("BiPrism rotation is not available.");
                }

                return rotation;
            }
        }

        public bool IsMotorizedRotationAvailable => rotation != null;

        public BiPrism(string name, IBiprism biPrism, IConfigurationService configurationService)
        {
            Name = name;
            this.biPrism = biPrism;
            this.configurationService = configurationService;
            Voltage = new BiPrismVoltage(biPrism, configurationService);
            rotation = biPrism.IsMotorizedRotationAvailable ? new BiPrismRotation(biPrism, configurationService) : null;
        }

        /// <summary>
        /// Only Off and Active are valid answers. Any other state, for example Error, throws
        /// InvalidOperationException with the readable name from GetStateString, and this also
        /// makes Enable and Disable throw.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                switch (biPrism.State)
                {
                    case Rendario.Applications.Common.Omp.Interface.Types.BiprismState.Off:
                        return false;

                    case Rendario.Applications.Common.Omp.Interface.Types.BiprismState.Active:
                        return true;

                    default:
                        throw new InvalidOperationException($"BiPrism is in invalid state: {GetStateString(biPrism.State)}.");
                }
            }
        }

        /// <summary>
        /// The completion predicate accepts either Active or Off, so recovery counts as finished
        /// whether the device comes back enabled or disabled.
        /// </summary>
        public void Recover()
        {
            AwaitEvent.RunAndWaitForEvent<Rendario.Applications.Common.Omp.Interface.Types.BiprismState>(() =>
            {
                biPrism.Recover();
            }, handler => biPrism.BiprismStateChanged += handler,
                handler => biPrism.BiprismStateChanged -= handler,
                state => state == Rendario.Applications.Common.Omp.Interface.Types.BiprismState.Active || state == Rendario.Applications.Common.Omp.Interface.Types.BiprismState.Off,
                configurationService.BiPrismTimeout,
                "BiPrism did not recover in time.");
        }

        /// <summary>
        /// Returns early when the device is already in the requested state, so no wait is started
        /// for a request that changes nothing. The predicate then waits for Active when enabling or
        /// Off when disabling.
        /// </summary>
        private void Enable(bool enable)
        {
            if (IsEnabled == enable)
            {
                return;
            }

            AwaitEvent.RunAndWaitForEvent(() =>
                {
                    biPrism.Enable(enable);
                },
                handler => biPrism.BiprismStateChanged += handler,
                handler => biPrism.BiprismStateChanged -= handler,
                enable
                    ? state => state == Rendario.Applications.Common.Omp.Interface.Types.BiprismState.Active
                    : new Func<Rendario.Applications.Common.Omp.Interface.Types.BiprismState, bool>(state => state == Rendario.Applications.Common.Omp.Interface.Types.BiprismState.Off),
                configurationService.BiPrismTimeout,
                $"BiPrism did not {(enable ? "enable" : "disable")} in time.");
        }

        public void Enable()
        {
            Enable(true);
        }

        public void Disable()
        {
            Enable(false);
        }

        /// <summary>
        /// Builds readable names for the IsEnabled error message. Off and Active fall to Unknown
        /// here, but IsEnabled never passes them.
        /// </summary>
        private static string GetStateString(Rendario.Applications.Common.Omp.Interface.Types.BiprismState state)
        {
            switch (state)
            {
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismState.Error: return "Error";
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismState.OfflineAndConnecting: return "Offline and Connecting";
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismState.OfflineAndNotConnected: return "Offline and Not Connected";
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismState.OfflineAndSynchronizing: return "Offline and Synchronizing";
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismState.ShuttingDown: return "Shutting Down";
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismState.TadService: return "TAD Service";
                default: return "Unknown";
            }
        }
    }

    /// <summary>
    /// Controls the motorized angle of one biprism. The timeout is copied from configuration at
    /// construction, so later configuration changes do not affect an existing instance.
    /// </summary>
    public class BiPrismRotation
    {
        private readonly IBiprism biPrism;
        private readonly TimeSpan actionTimeout;

        public BiPrismRotation(IBiprism biPrism, IConfigurationService configurationService)
        {
            this.biPrism = biPrism;
            actionTimeout = configurationService.BiPrismTimeout;
        }

        public Limits RotationLimits => PhysicalConverter.ToLimits(biPrism.AngleRange);

        public double Value
        {
            get => biPrism.Angle;
            // Setting is allowed only from Idle, and the setter waits for the rotation state to
            // return to Idle. Device ArgumentExceptions are told apart by message text: "not in
            // the range" becomes ArgumentOutOfRangeException, a request for the current angle is
            // treated as success with no exception, and anything else becomes
            // InvalidOperationException. A change in the device's wording would change which
            // branch is taken.
            set
            {
                ValidateState();

                try
                {
                    AwaitEvent.RunAndWaitForEvent<Rendario.Applications.Common.Omp.Interface.Types.BiprismRotationState>(() =>
                        {
                            biPrism.Angle = value;
                        },
                        handler => biPrism.BiprismRotationStateChanged += handler,
                        handler => biPrism.BiprismRotationStateChanged -= handler,
                        state => state == Rendario.Applications.Common.Omp.Interface.Types.BiprismRotationState.Idle,
                        actionTimeout,
                        "BiPrism did not set angle in time.");
                }
                catch (ArgumentException ae)
                {
                    if (ae.Message.Contains("not in the range"))
                    {
                        throw new ArgumentOutOfRangeException($"BiPrism rotation angle is out of range: {value}.", ae);
                    }

                    if (ae.Message.Contains("Absolute Angle requested is same as current Angle"))
                    {
                        // The expectation is that we don't throw an exception in this case.
                        return;
                    }

                    throw new InvalidOperationException(ae.Message, ae);
                }
            }
        }

        /// <summary>
        /// Idle is the only state that lets a new angle through; Disabled, Rotating,
        /// CancellingRotation and any unknown state throw InvalidOperationException.
        /// </summary>
        private void ValidateState()
        {
            switch (biPrism.RotationState)
            {
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismRotationState.Disabled:
                    throw new InvalidOperationException("BiPrism rotation is disabled.");
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismRotationState.Idle:
                    return;
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismRotationState.Rotating:
                    throw new InvalidOperationException("BiPrism is rotating.");
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismRotationState.CancellingRotation:
                    throw new InvalidOperationException("BiPrism is cancelling rotation.");
                default:
                    throw new InvalidOperationException("BiPrism rotation is in unknown state.");
            }
        }
    }
}
