/*
 * Holds one object per type for the whole process, reached through the static Current instance
 * because the constructor is private. Lookups use the exact generic type argument, so an instance
 * registered under a concrete type is not found when asked for by an interface. Registering a type
 * again replaces the earlier instance.
 */
using System;
using System.Collections.Generic;

namespace BrimeTor.TestsRunnerUI.Services
{
    public class ServiceLocator : IServiceLocator
    {
        readonly Dictionary<Type, object> services;

        private ServiceLocator()
        {
            services = new Dictionary<Type, object>();
        }

        public static IServiceLocator Current = new ServiceLocator();

        public TService GetInstance<TService>()
        {
            if (services.ContainsKey(typeof(TService)))
            {
                return (TService)services[typeof(TService)];
            }

            // When nothing is registered for the type, the result is default: null for reference
            // types and zero values for value types.
            return default(TService);
        }

        public void RegisterInstance<TService>(TService instance)
        {
            var key = typeof(TService);
            if (services.ContainsKey(key)) { services.Remove(key); }

            services.Add(key, instance);
        }
    }
}
