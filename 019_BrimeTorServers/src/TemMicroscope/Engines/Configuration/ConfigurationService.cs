/*
 * Exposes the server's settings as typed, read-only properties, reading each value from the
 * appSettings section through ConfigurationManager every time a property is read; this class
 * caches nothing. Boolean, integer and TimeSpan values go through the framework Parse methods, so
 * a missing key or malformed text throws at the caller's read, not at startup. The two directory
 * paths are not configurable and are always built under the application data directory.
 * ConnectServices, Start and Stop are empty, so properties can be read without connecting or
 * starting the service first.
 */
using System.Configuration;

namespace BrimeTor.Servers.TemMicroscope.Engines.Configuration
{
    public class ConfigurationService : IConfigurationService
    {
        /// <summary>
        /// bool.Parse accepts "True" or "False" in any letter case with surrounding whitespace; any
        /// other text throws FormatException, and a missing key passes null, which throws
        /// ArgumentNullException.
        /// </summary>
        public bool AllowInternalLicenseTypeN
        {
            get { return bool.Parse(ConfigurationManager.AppSettings["AllowInternalLicenseTypeN"]); }
        }

        public bool AllowInternalLicenseTypeD
        {
            get { return bool.Parse(ConfigurationManager.AppSettings["AllowInternalLicenseTypeD"]); }
        }

        /// <summary>
        /// TimeSpan.Parse expects the invariant [d.]hh:mm[:ss[.fffffff]] form, so "00:02:30" gives
        /// two and a half minutes, while a bare "30" is read as 30 days, not seconds.
        /// </summary>
        public System.TimeSpan AcceleratorTimeout
        {
            get { return System.TimeSpan.Parse(ConfigurationManager.AppSettings["AcceleratorTimeout"]); }
        }

        public System.TimeSpan AccelerationVoltageTimeout
        {
            get { return System.TimeSpan.Parse(ConfigurationManager.AppSettings["AccelerationVoltageTimeout"]); }
        }

        public System.TimeSpan ApertureMechanismStateTimeout
        {
            get { return System.TimeSpan.Parse(ConfigurationManager.AppSettings["ApertureMechanismStateTimeout"]); }
        }

        public System.TimeSpan FegStartTimeout
        {
            get { return System.TimeSpan.Parse(ConfigurationManager.AppSettings["FegStartTimeout"]); }
        }

        public System.TimeSpan FegPowerUpTimeout
        {
            get { return System.TimeSpan.Parse(ConfigurationManager.AppSettings["FegPowerUpTimeout"]); }
        }

        public System.TimeSpan FegOperateTimeout
        {
            get { return System.TimeSpan.Parse(ConfigurationManager.AppSettings["FegOperateTimeout"]); }
        }

        public System.TimeSpan CFegStabilizationSleepTime
        {
            get { return System.TimeSpan.Parse(ConfigurationManager.AppSettings["CFegStabilizationSleepTime"]); }
        }

        public System.TimeSpan SelectHolderTimeout
        {
            get { return System.TimeSpan.Parse(ConfigurationManager.AppSettings["SelectHolderTimeout"]); }
        }

        public System.TimeSpan CmosProtectorStateTimeout
        {
            get { return System.TimeSpan.Parse(ConfigurationManager.AppSettings["CmosProtectorStateTimeout"]); }
        }

        public System.TimeSpan EnableStageTimeout
        {
            get { return System.TimeSpan.Parse(ConfigurationManager.AppSettings["EnableStageTimeout"]); }
        }

        /// <summary>
        /// int.Parse throws on missing, non-numeric or out-of-range text; no bound is checked here,
        /// so zero or a negative count passes through.
        /// </summary>
        public int DiagnosticDataMaxFolders
        {
            get { return int.Parse(ConfigurationManager.AppSettings["DiagnosticDataMaxFolders"]); }
        }

        public string DiagnosticDataImageFormat
        {
            // Returned unparsed, so a missing key gives null instead of an exception, unlike the
            // other settings.
            get { return ConfigurationManager.AppSettings["DiagnosticDataImageFormat"]; }
        }

        public bool DiagnosticDataOnlyOnFailure
        {
            get { return bool.Parse(ConfigurationManager.AppSettings["DiagnosticDataOnlyOnFailure"]); }
        }

        public string DiagnosticDataDirectoryPath
        {
            // Not read from appSettings: always the DiagnosticData subfolder of the application
            // data directory, and the folder is not created here.
            get { return System.IO.Path.Combine(BrimeTor.TemCommon.Tools.EnvironmentHelper.ApplicationDataDirectory, "DiagnosticData"); }
        }

        public bool ForceOfflineMode
        {
            get { return bool.Parse(ConfigurationManager.AppSettings["ForceOfflineMode"]); }
        }

        public System.TimeSpan TemServerStateSyncPeriod
        {
            get { return System.TimeSpan.Parse(ConfigurationManager.AppSettings["TemServerStateSyncPeriod"]); }
        }

        public bool EnablePerformanceMeasurements
        {
            get { return bool.Parse(ConfigurationManager.AppSettings["EnablePerformanceMeasurements"]); }
        }

        public string EmdFilesDirectoryPath
        {
            // Also fixed in code: the EmdFiles subfolder of the same application data directory.
            get { return System.IO.Path.Combine(TemCommon.Tools.EnvironmentHelper.ApplicationDataDirectory, "EmdFiles"); }
        }

        /// <summary>
        /// Empty: the service connects to no other services, and Start and Stop have nothing to set
        /// up or release.
        /// </summary>
        public void ConnectServices(BrimeTor.Common.CSharp.ServiceGraph.IServiceGraphConnector serviceGraphConnector)
        {
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
