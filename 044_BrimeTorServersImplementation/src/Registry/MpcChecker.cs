/*
 * Reports whether a fixed registry key exists under the local machine hive, reading the registry
 * once and caching the answer for later calls.
 */
using Microsoft.Win32;

namespace BrimeTor.Servers.Implementation.Registry
{
    public static class MpcChecker
    {
        private static bool? _mpcCache;

        private const string BrickBoxRegistryKey = @"SOFTWARE\Wow6432Node\Rendario\BrickBox";


        public static bool IsOnMpc()
        {
            return _mpcCache ?? (_mpcCache = CheckRegistryForMpcConfiguration()).Value;
        }
        

        private static bool CheckRegistryForMpcConfiguration()
        {
            var hkcu = Microsoft.Win32.Registry.LocalMachine;
            // A missing key opens as null, which alone makes the result false.
            RegistryKey brickBoxRegistryKey = hkcu.OpenSubKey(BrickBoxRegistryKey);
            return brickBoxRegistryKey != null;
        }
    }
}
