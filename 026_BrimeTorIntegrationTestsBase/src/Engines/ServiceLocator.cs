/*
 * Keeps one object per service type in a dictionary reachable through the static Current instance.
 * RegisterInstance replaces any earlier entry for the same type, and GetInstance returns default,
 * which is null for reference types, when nothing was registered.
 */
using System;
using System.Collections.Generic;

namespace BrimeTor.IntegrationTests.Base.Engines
{
    public class ServiceLocator : IServiceLocator
    {
        private readonly Dictionary<Type, object> services;

        private ServiceLocator()
        {
            this.services = new Dictionary<Type, object>();
        }

        public static IServiceLocator Current = new ServiceLocator();

        public TService GetInstance<TService>()
        {
            if (this.services.ContainsKey(typeof(TService)))
            {
                return (TService)this.services[typeof(TService)];
            }
            else
            {
                return default(TService);
            }
        }

        /// <summary>
        /// The key is the type argument, not the runtime type: an object registered as a base type
        /// must be requested as that base type.
        /// </summary>
        public void RegisterInstance<TService>(TService instance)
        {
            Type serviceType = typeof(TService);

            if (this.services.ContainsKey(serviceType))
            {
                this.services.Remove(serviceType);
            }
            this.services.Add(serviceType, instance);
        }
    }
}
