/*
 * Reads and drives the motorized rotation of the bi-prism that shares the handle's Id, fetching
 * the bi-prism and its Rotation object afresh on each call.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers.Implementation.Optics.BiPrisms;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal class BiPrismRotationExecutorImplementation : ImplementationBase, IBiPrismRotationExecutor
    {
        /// <summary>
        /// Reads availability from the bi-prism itself, so it does not go through
        /// GetBiPrismRotation.
        /// </summary>
        public bool IsAvailable_GET(BiPrismRotationHandle handle)
        {
            var biPrism = GetBiPrism(handle, ServerContext.ConfigurationService);
            return biPrism.IsMotorizedRotationAvailable;
        }

        public double Value_GET(BiPrismRotationHandle handle)
        {
            var biPrismRotation = GetBiPrismRotation(handle);
            return biPrismRotation.Value;
        }

        public Libraries.TemMicroscope.Structures.Limits Limits_GET(BiPrismRotationHandle handle)
        {
            var biPrismRotation = GetBiPrismRotation(handle);
            return biPrismRotation.RotationLimits;
        }

        /// <summary>
        /// Assigns the angle straight to Rotation.Value. This executor checks neither availability
        /// nor limits, so callers can read IsAvailable_GET and Limits_GET first.
        /// </summary>
        public void Rotate(BiPrismRotationHandle handle, double angle)
        {
            var biPrismRotation = GetBiPrismRotation(handle);
            biPrismRotation.Value = angle;
        }

        private BiPrismRotation GetBiPrismRotation(BiPrismRotationHandle handle)
        {
            var biPrism = GetBiPrism(handle, ServerContext.ConfigurationService);
            return biPrism.Rotation;
        }

        /// <summary>
        /// Takes the configuration service as a parameter, although both callers pass
        /// ServerContext.ConfigurationService.
        /// </summary>
        private BiPrism GetBiPrism(BiPrismRotationHandle handle, IConfigurationService configurationService)
        {
            var biPrismsController = ServerContext.GetDependency<IBiPrismsController>();

            return biPrismsController.GetBiPrism(handle.Id, configurationService);
        }
    }
}
