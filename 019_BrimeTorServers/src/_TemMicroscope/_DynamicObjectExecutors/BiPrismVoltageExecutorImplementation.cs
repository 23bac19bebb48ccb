/*
 * Gets and sets a bi-prism's voltage, and reads its limits, through the Voltage object of the
 * bi-prism that shares the handle's Id.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers.Implementation.Optics.BiPrisms;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal class BiPrismVoltageExecutorImplementation : ImplementationBase, IBiPrismVoltageExecutor
    {
        public double Value_GET(BiPrismVoltageHandle handle)
        {
            var biPrismVoltage = GetBiPrismVoltage(handle);
            return biPrismVoltage.Value;
        }

        /// <summary>
        /// The value is written without being checked against Limits_GET in this executor.
        /// </summary>
        public void Value_SET(BiPrismVoltageHandle handle, double value)
        {
            var biPrismVoltage = GetBiPrismVoltage(handle);
            biPrismVoltage.Value = value;
        }

        public Libraries.TemMicroscope.Structures.Limits Limits_GET(BiPrismVoltageHandle handle)
        {
            var biPrismVoltage = GetBiPrismVoltage(handle);
            return biPrismVoltage.VoltageLimits;
        }

        /// <summary>
        /// Resolves the bi-prism through IBiPrismsController on every call and returns its Voltage
        /// member.
        /// </summary>
        private BiPrismVoltage GetBiPrismVoltage(BiPrismVoltageHandle handle)
        {
            var biPrismsController = ServerContext.GetDependency<IBiPrismsController>();

            return biPrismsController.GetBiPrism(handle.Id, ServerContext.ConfigurationService).Voltage;
        }
    }
}
