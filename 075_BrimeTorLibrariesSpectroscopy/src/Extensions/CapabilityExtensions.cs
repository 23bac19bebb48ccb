using System;

namespace BrimeTor.Libraries.Spectroscopy.Extensions
{
    /// <summary>
    /// CapabilityExtensions.
    /// </summary>
    public static class CapabilityExtensions
    {
        /// <summary>
        /// GetCapability.
        /// </summary>
        /// <typeparam name="T">Type.</typeparam>
        /// <param name="capabilityObject">Capability object.</param>
        /// <returns>Object of type T if object extension is supported.</returns>
        /// <exception cref="NotSupportedException">Exception thrown if requested module is not supported.</exception>
        public static T GetCapability<T>(this object capabilityObject)
            where T : class
        {
            // A null object fails the type test and also throws NotSupportedException.
            if (!(capabilityObject is T capability))
            {
                throw new NotSupportedException($"Capability {typeof(T).Name} is not supported.");
            }

            return capability;
        }
    }
}
