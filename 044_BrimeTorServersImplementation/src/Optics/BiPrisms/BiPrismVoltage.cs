/*
 * Wraps the voltage of one biprism device. It reads the voltage and its limits, and sets a new
 * value by waiting until the device reports On again or the configured timeout, copied at
 * construction, elapses. Setting is allowed only while VoltageState is On; Off, SettingVoltage and
 * any other state are rejected before the device is touched.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.TemCommon.Tools;

namespace BrimeTor.Servers.Implementation.Optics.BiPrisms
{
    public class BiPrismVoltage
    {
        private readonly IBiprism ompBiPrism;
        private readonly TimeSpan actionTimeout;

        public BiPrismVoltage(IBiprism ompBiPrism, IConfigurationService configurationService)
        {
            this.ompBiPrism = ompBiPrism;
            actionTimeout = configurationService.BiPrismTimeout;
        }

        public Limits VoltageLimits => PhysicalConverter.ToLimits(ompBiPrism.VoltageRange);

        public double Value
        {
            get => ompBiPrism.Voltage;
            // Unlike rotation, there is no same-value case here. A device ArgumentException
            // containing "not in range" becomes ArgumentOutOfRangeException, and every other
            // ArgumentException becomes InvalidOperationException.
            set
            {
                ValidateState();

                try
                {
                    AwaitEvent.RunAndWaitForEvent<Rendario.Applications.Common.Omp.Interface.Types.BiprismVoltageState>(() =>
                        {
                            ompBiPrism.Voltage = value;
                        },
                        handler => ompBiPrism.BiprismVoltageStateChanged += handler,
                        handler => ompBiPrism.BiprismVoltageStateChanged -= handler,
                        state => state == Rendario.Applications.Common.Omp.Interface.Types.BiprismVoltageState.On,
                        actionTimeout,
                        "BiPrism did not set voltage in time.");
                }
                catch (ArgumentException ae)
                {
                    if (ae.Message.Contains("not in range"))
                    {
                        throw new ArgumentOutOfRangeException($"BiPrism voltage is out of range: {value}.", ae);
                    }

                    throw new InvalidOperationException(ae.Message, ae);
                }
            }
        }

        private void ValidateState()
        {
            switch (ompBiPrism.VoltageState)
            {
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismVoltageState.Off:
                    throw new InvalidOperationException("BiPrism voltage is disabled.");
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismVoltageState.On:
                    return;
                case Rendario.Applications.Common.Omp.Interface.Types.BiprismVoltageState.SettingVoltage:
                    throw new InvalidOperationException("BiPrism is setting voltage.");
                default:
                    throw new InvalidOperationException("BiPrism voltage is in unknown state.");
            }
        }
    }
}
