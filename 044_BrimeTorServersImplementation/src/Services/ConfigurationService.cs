/*
 * Exposes application settings as typed properties, reading the appSettings entry and parsing it
 * anew on each property access, so values are never cached and a bad or missing entry fails only
 * when its property is read. The lifecycle methods do nothing, so the service needs no start or
 * stop ordering. The two directory paths are not configurable and are built from the application
 * data directory.
 */
using System;
using System.Configuration;
using System.IO;
using BrimeTor.Common.CSharp.ServiceGraph;
using BrimeTor.TemCommon.Tools;

namespace BrimeTor.Servers.Implementation.Services
{
    public class ConfigurationService : IConfigurationService, IService
    {
        public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
        {
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        /// <summary>
        /// bool.Parse accepts "true" or "false" in any letter case and throws if the key is missing
        /// or holds anything else.
        /// </summary>
        public bool AllowInternalLicenseTypeN => bool.Parse(ConfigurationManager.AppSettings["AllowInternalLicenseTypeN"]);

        public bool AllowInternalLicenseTypeD => bool.Parse(ConfigurationManager.AppSettings["AllowInternalLicenseTypeD"]);

        /// <summary>
        /// TimeSpan.Parse reads forms such as "00:01:30" as 90 seconds; a bare integer such as "5"
        /// is read as days, not seconds.
        /// </summary>
        public TimeSpan AcceleratorTimeout => TimeSpan.Parse(ConfigurationManager.AppSettings["AcceleratorTimeout"]);

        public TimeSpan AccelerationVoltageTimeout => TimeSpan.Parse(ConfigurationManager.AppSettings["AccelerationVoltageTimeout"]);

        public TimeSpan ApertureMechanismStateTimeout => TimeSpan.Parse(ConfigurationManager.AppSettings["ApertureMechanismStateTimeout"]);

        public TimeSpan FegStartTimeout => TimeSpan.Parse(ConfigurationManager.AppSettings["FegStartTimeout"]);

        public TimeSpan FegPowerUpTimeout => TimeSpan.Parse(ConfigurationManager.AppSettings["FegPowerUpTimeout"]);

        public TimeSpan FegOperateTimeout => TimeSpan.Parse(ConfigurationManager.AppSettings["FegOperateTimeout"]);

        public TimeSpan CFegStabilizationSleepTime => TimeSpan.Parse(ConfigurationManager.AppSettings["CFegStabilizationSleepTime"]);

        public TimeSpan SelectHolderTimeout => TimeSpan.Parse(ConfigurationManager.AppSettings["SelectHolderTimeout"]);

        public TimeSpan CmosProtectorStateTimeout => TimeSpan.Parse(ConfigurationManager.AppSettings["CmosProtectorStateTimeout"]);

        public TimeSpan EnableStageTimeout => TimeSpan.Parse(ConfigurationManager.AppSettings["EnableStageTimeout"]);

        public TimeSpan BiPrismTimeout => TimeSpan.Parse(ConfigurationManager.AppSettings["BiPrismTimeout"]);

        /// <summary>
        /// int.Parse throws on a missing entry, on non-integer text or on a value beyond the Int32
        /// range.
        /// </summary>
        public int DiagnosticDataMaxFolders => int.Parse(ConfigurationManager.AppSettings["DiagnosticDataMaxFolders"]);

        /// <summary>
        /// Returned unparsed, so a missing key gives null rather than an exception.
        /// </summary>
        public string DiagnosticDataImageFormat => ConfigurationManager.AppSettings["DiagnosticDataImageFormat"];

        public bool DiagnosticDataOnlyOnFailure => bool.Parse(ConfigurationManager.AppSettings["DiagnosticDataOnlyOnFailure"]);

        public string DiagnosticDataDirectoryPath => Path.Combine(EnvironmentHelper.ApplicationDataDirectory, "DiagnosticData");

        public bool ForceOfflineMode => bool.Parse(ConfigurationManager.AppSettings["ForceOfflineMode"]);

        public TimeSpan TemServerStateSyncPeriod => TimeSpan.Parse(ConfigurationManager.AppSettings["TemServerStateSyncPeriod"]);

        public bool EnablePerformanceMeasurements => bool.Parse(ConfigurationManager.AppSettings["EnablePerformanceMeasurements"]);

        public string EmdFilesDirectoryPath => Path.Combine(EnvironmentHelper.ApplicationDataDirectory, "EmdFiles");
    }
}
