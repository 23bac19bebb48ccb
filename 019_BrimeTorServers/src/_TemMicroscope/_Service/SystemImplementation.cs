/*
 * Reports the instrument's name, serial number and server version from the microscope
 * configuration. The name becomes "Offline" when the offline provider reports offline mode.
 */
using System;
using BrimeTor.Servers.Implementation.Offline;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._Service
{
    internal class SystemImplementation : ImplementationBase, ISystemImplementation
    {
        public string Name
        {
            get
            {
                // Only Name checks offline mode; SerialNumber and Version read the configuration
                // either way.
                var isOfflineMode = ServerContext.GetDependency<IOfflineProvider>().InOfflineMode;
                if (isOfflineMode) {
                    return "Offline";
                }
                return ServerContext.MicroscopeOmp.Configuration.ProductFamily.ToString();
            }
        }
        public string SerialNumber
        {
            get
            {
                return ServerContext.MicroscopeOmp.Configuration.InstrumentSerial;
            }
        }
        public string Version
        {
            get
            {
                return VersionToFullString(ServerContext.MicroscopeOmp.Configuration.TemServerVersion);
            }
        }

        private string VersionToFullString(Version version)
        {
            int Truncate(int versionComponent)
            {
                if (versionComponent <= 0)
                {
                    return 0;
                }
                return versionComponent;
            }

            return $"{Truncate(version.Major)}.{Truncate(version.Minor)}." + $"{Truncate(version.Build)}.{Truncate(version.Revision)}";
        }
    }
}
