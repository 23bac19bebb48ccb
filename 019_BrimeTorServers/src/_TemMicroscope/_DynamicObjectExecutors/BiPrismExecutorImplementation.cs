/*
 * Exposes a bi-prism's name, enabled state, and recover, enable and disable commands. The bi-prism
 * is resolved on every call through IBiPrismsController, using the handle's Id and the
 * configuration service.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers.Implementation.Optics.BiPrisms;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal class BiPrismExecutorImplementation : ImplementationBase, IBiPrismExecutor
    {
        public string Name_GET(BiPrismHandle handle)
        {
            var biPrism = GetBiPrism(handle);
            return biPrism.Name;
        }

        /// <summary>
        /// Voltage and rotation handles reuse the bi-prism Id without looking the bi-prism up. An
        /// unknown Id only surfaces when those handles are used by their own executors.
        /// </summary>
        public BiPrismVoltageHandle Voltage_GET(BiPrismHandle handle)
        {
            return new BiPrismVoltageHandle(handle.Id);
        }

        public BiPrismRotationHandle Rotation_GET(BiPrismHandle handle)
        {
            return new BiPrismRotationHandle(handle.Id);
        }

        public bool IsEnabled_GET(BiPrismHandle handle)
        {
            var biPrism = GetBiPrism(handle);
            return biPrism.IsEnabled;
        }

        public void Recover(BiPrismHandle handle)
        {
            var biPrism = GetBiPrism(handle);
            biPrism.Recover();
        }

        public void Enable(BiPrismHandle handle)
        {
            var biPrism = GetBiPrism(handle);
            biPrism.Enable();
        }

        public void Disable(BiPrismHandle handle)
        {
            var biPrism = GetBiPrism(handle);
            biPrism.Disable();
        }

        /// <summary>
        /// The controller is fetched from ServerContext on each call; this executor caches nothing.
        /// </summary>
        private BiPrism GetBiPrism(BiPrismHandle handle)
        {
            var biPrismsController = ServerContext.GetDependency<IBiPrismsController>();

            return biPrismsController.GetBiPrism(handle.Id, ServerContext.ConfigurationService);
        }
    }
}
