/*
 * Writes a message as an informational System event to the Performance log domain, but only while
 * the configuration service reports EnablePerformanceMeasurements. That flag is checked on every
 * call, and nothing is logged when it is off.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Servers.Implementation.Services;

namespace BrimeTor.Servers.Implementation.Logging
{
    public class PerformanceLogger : IPerformanceLogger
    {
        private readonly IConfigurationService configurationService;

        public PerformanceLogger(IConfigurationService configurationService)
        {
            this.configurationService = configurationService;
        }

        public void LogTime(string message)
        {
            if (!configurationService.EnablePerformanceMeasurements) return;

            BrimeTor.Common.CSharp.Logging.Loggers[LogDomain.Performance].LogEvent(message,
                LogEntrySeverity.Information, LogEntryCategory.System);
        }
    }
}
