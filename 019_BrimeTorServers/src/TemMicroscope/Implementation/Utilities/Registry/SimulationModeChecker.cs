/*
 * Reports whether a configuration registry key under HKLM holds a SimulationMode value equal to a
 * fixed string, caching the result in a static field after the first check.
 */
using Microsoft.Win32;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Registry
{
    public static class SimulationModeChecker
    {
        private static bool? simulationCache;
        private const string TemMicroscopeConfigurationRegistryKey = "SOFTWARE\\Wow6432Node\\Rendario\\BrickBox\\configurations\\TEM";
        private const string SimulationModeValueName = "SimulationMode";
        private const string SimulationModeValue = "2";

        public static bool IsInSimulationMode()
        {
            // Later calls reuse the stored answer, so registry changes after the first call are
            // not seen.
            if (!simulationCache.HasValue)
            {
                simulationCache = CheckRegistryForSimulation();
            }
            return simulationCache.Value;
        }

        private static bool CheckRegistryForSimulation()
        {
            using (RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(TemMicroscopeConfigurationRegistryKey))
            {
                // A missing key and a missing value both count as not simulating.
                if (registryKey != null)
                {
                    object simulationModeValue = registryKey.GetValue(SimulationModeValueName);
                    if (simulationModeValue != null)
                    {
                        // The value is compared as text, so a stored number and a string with the
                        // same digits both match.
                        return simulationModeValue.ToString() == SimulationModeValue;
                    }
                }
            }
            return false;
        }
    }
}
