/*
 * Answers whether a process with the given name is running. It checks once per name and caches the
 * answer in this instance for all later calls. A service started or stopped after the first check
 * is therefore not seen by the same instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace BrimeTor.Upc.Sky
{
    public class ServiceDiscovery : IServiceDiscovery
    {
        private readonly Dictionary<string, bool> discoveryCache = new Dictionary<string, bool>();

        public bool IsServiceAvailable(string serviceProcessName)
        {
            if (String.IsNullOrWhiteSpace(serviceProcessName))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(serviceProcessName));
            }

            if (discoveryCache.TryGetValue(serviceProcessName, out bool isAvailable))
            {
                return isAvailable;
            }

            var processList = Process.GetProcessesByName(serviceProcessName);

            bool available = processList.Any();
            discoveryCache.Add(serviceProcessName, available);

            return available;
        }
    }
}
