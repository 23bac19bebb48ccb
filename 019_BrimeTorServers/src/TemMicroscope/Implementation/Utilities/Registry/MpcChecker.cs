/*
 * Reports whether a particular registry key exists under HKLM, caching the answer in a static
 * field.
 */
using Microsoft.Win32;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Registry
{
    public static class MpcChecker
    {
        private static bool? mpcCache;
        private const string BrickBoxRegistryKey = "SOFTWARE\\Wow6432Node\\Rendario\\BrickBox";

        public static bool IsOnMpc()
        {
            // The first call reads the registry; later calls return the stored value, so a key
            // added or removed afterwards is not seen.
            if (!mpcCache.HasValue)
            {
                mpcCache = CheckRegistryForMpcConfiguration();
            }
            return mpcCache.Value;      
        }

        private static bool CheckRegistryForMpcConfiguration()
        {
            RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(BrickBoxRegistryKey);

            // Only the key's presence matters; none of its values are read.
            return registryKey != null;
        }
    }
}
