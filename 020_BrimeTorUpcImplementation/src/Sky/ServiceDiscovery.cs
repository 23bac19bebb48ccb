/*
 * Answers whether a process with a given name is running and caches the first answer for each
 * name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BrimeTor.Upc.Sky;

namespace BrimeTor.Upc.Implementation.Sky
{
    public class ServiceDiscovery : IServiceDiscovery
    {
        private readonly Dictionary<string, bool> discoveryCache = new Dictionary<string, bool>();

        public bool IsServiceAvailable(string serviceProcessName)
        {
            if (string.IsNullOrWhiteSpace(serviceProcessName)) throw new ArgumentException(
                "Value cannot be null or whitespace.", nameof(serviceProcessName));

            // Cached answers are never refreshed. A service started or stopped after the first
            // check is still reported as it was at that check.
            if (discoveryCache.TryGetValue(serviceProcessName, out var cachedResult)) return cachedResult;

            var result = Process.GetProcessesByName(serviceProcessName).Any();
            discoveryCache.Add(serviceProcessName, result);

            return result;
        }
    }
}
