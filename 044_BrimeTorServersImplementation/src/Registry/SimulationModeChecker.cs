/*
 * Reports whether the TEM configuration in the local machine registry marks simulation mode. The
 * result is cached after the first call for the rest of the process.
 */
using Microsoft.Win32;

namespace BrimeTor.Servers.Implementation.Registry
{
    public static class SimulationModeChecker
    {
        private static bool? _simulationCache = null;
        private const string TemMicroscopeConfigurationRegistryKey = @"SOFTWARE\Wow6432Node\Rendario\BrickBox\configurations\TEM";
        private const string SimulationModeValueName = "SimulationMode";
        private const string SimulationModeValue = "2";

        public static bool IsInSimulationMode()
        {
            // The registry is read only while the cache is empty. Later calls return the stored
            // value even if the registry changes.
            bool isInSimulation = _simulationCache ?? CheckRegistryForSimulation();
            _simulationCache = isInSimulation;
            return _simulationCache.Value;
        }

        private static bool CheckRegistryForSimulation()
        {
            using (var process = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default).OpenSubKey(TemMicroscopeConfigurationRegistryKey))
            {
                // A missing configuration key counts as not simulating.
                if (process == null) return false;

                var simulationValue = process.GetValue(SimulationModeValueName);
                // The stored value is compared as a string, so any value whose text form equals
                // the constant counts as simulation mode.
                return simulationValue != null && simulationValue.ToString() == SimulationModeValue;
            }
        }
    }
}
