/*
 * Typed, read-only view of the server's settings, offered as a service-graph service: license-type
 * switches, operation timeouts, diagnostic-data options, offline and performance flags, a sync
 * period and two directory paths. Every member is a getter only, so consumers cannot change
 * settings through this interface.
 */
namespace BrimeTor.Servers.Implementation.Services
{
    public interface IConfigurationService : BrimeTor.Common.CSharp.ServiceGraph.IService
    {
        bool AllowInternalLicenseTypeN { get; }

        bool AllowInternalLicenseTypeD { get; }

        System.TimeSpan AcceleratorTimeout { get; }

        System.TimeSpan AccelerationVoltageTimeout { get; }

        System.TimeSpan ApertureMechanismStateTimeout { get; }

        System.TimeSpan FegStartTimeout { get; }

        System.TimeSpan FegPowerUpTimeout { get; }

        System.TimeSpan FegOperateTimeout { get; }

        System.TimeSpan CFegStabilizationSleepTime { get; }

        System.TimeSpan SelectHolderTimeout { get; }

        System.TimeSpan CmosProtectorStateTimeout { get; }

        System.TimeSpan EnableStageTimeout { get; }

        System.TimeSpan BiPrismTimeout { get; }

        /// <summary>
        /// Read as a folder count; the interface sets no range on it.
        /// </summary>
        int DiagnosticDataMaxFolders { get; }

        string DiagnosticDataImageFormat { get; }

        bool DiagnosticDataOnlyOnFailure { get; }

        /// <summary>
        /// A location to read or write diagnostic data, not a setting value itself.
        /// </summary>
        string DiagnosticDataDirectoryPath { get; }

        bool ForceOfflineMode { get; }

        System.TimeSpan TemServerStateSyncPeriod { get; }

        bool EnablePerformanceMeasurements { get; }

        string EmdFilesDirectoryPath { get; }
    }
}
