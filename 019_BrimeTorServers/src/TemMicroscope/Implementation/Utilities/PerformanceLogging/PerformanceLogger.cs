/*
 * Writes timing messages as Information events in the Timing category of the TEMIC log, but only
 * while the configuration enables performance measurements.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Servers.TemMicroscope.Engines.Configuration;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.PerformanceLogging
{
// suppression: Configuration service is used to retrieve configuration value.
#pragma warning disable CsObjectNeverUsedForAnything
    internal class PerformanceLogger : IPerformanceLogger
    {
        private readonly IConfigurationService configurationService;

        public PerformanceLogger(IConfigurationService configurationService)
        {
            this.configurationService = configurationService;
        }

        public void LogTime(string message)
        {
            // The flag is read on every call, so messages given while it is off are dropped, not
            // kept for later.
            if (configurationService.EnablePerformanceMeasurements)
            {
                Logging.Loggers[LogDomain.TEMIC].LogEvent(
                    message,
                    LogEntrySeverity.Information,
                    LogEntryCategory.Timing);
            }
        }
    }
#pragma warning restore CsObjectNeverUsedForAnything
}
