/*
 * Provides two named log channels, Developer1 and Developer2, that write through
 * System.Diagnostics.Trace, so output reaches the configured trace listeners. Each message is
 * prefixed with the channel name and, when one is given, an origin.
 */
using System.Diagnostics;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Developer log channels of the offline instrument, written to the trace listeners.
    /// </summary>
    internal static class Log
    {
        public static readonly LogChannel Developer1 = new LogChannel("Developer1");

        public static readonly LogChannel Developer2 = new LogChannel("Developer2");

        internal class LogChannel
        {
            private readonly string _name;

            public LogChannel(string name)
            {
                _name = name;
            }

            public void Information(string message)
            {
                // Example: Developer1.Information("ready") traces "Developer1: ready".
                Trace.TraceInformation("{0}: {1}", _name, message);
            }

            public void Information(string origin, string message)
            {
                // Example: Developer2.Information("Load", "done") traces "Developer2: Load: done".
                Trace.TraceInformation("{0}: {1}: {2}", _name, origin, message);
            }

            public void Error(string origin, string message)
            {
                Trace.TraceError("{0}: {1}: {2}", _name, origin, message);
            }
        }
    }
}
