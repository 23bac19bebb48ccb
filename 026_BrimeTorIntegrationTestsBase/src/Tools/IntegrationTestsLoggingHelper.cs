using System;
using BrimeTor.Common.CSharp;

namespace BrimeTor.IntegrationTests.Base.Tools
{
    /// <summary>
    /// Writes the integration-test log through the Common logger. Each test, group and auxiliary
    /// section is framed by marker lines "@&gt;&gt;00012:TST:Name@" and "@&lt;&lt;00012:TST:Name@:Status"
    /// (TST, GRP or AUX; read by the TestsRunnerUI) and by the lines "Starting Test 'Name'" and
    /// "Test 'Name' Finished: Status" (read by the TestsReporter).
    /// </summary>
    public static class IntegrationTestsLoggingHelper
    {
        /// <summary>
        /// With tags off only the marker lines are left out.
        /// </summary>
        public static bool TagsEnabled { get; set; } = true;

        public static void LogNotification(string message)
        {
            Logging.Loggers[LogDomain.Common].LogNotification(message);
        }

        public static void LogError(string message, Exception ex = null)
        {
            Logging.Loggers[LogDomain.Common].LogError(message, ex);
        }

        public static void WriteTestStart(string className, string name, int index)
        {
            WriteTag("@>>", "TST", className, index, string.Empty);
            LogNotification($"Starting Test '{name}'");
        }

        public static void WriteTestEnd(string className, string name, int index, string status)
        {
            LogNotification($"Test '{name}' Finished: {status}");
            WriteTag("@<<", "TST", className, index, ":" + status);
        }

        public static void WriteGroupStart(string className, string name, int index)
        {
            WriteTag("@>>", "GRP", className, index, string.Empty);
            LogNotification($"Starting Group '{name}'");
        }

        public static void WriteGroupEnd(string className, string name, int index, string status)
        {
            LogNotification($"Group '{name}' Finished: {status}");
            WriteTag("@<<", "GRP", className, index, ":" + status);
        }

        public static void WriteStartTag(string name, int index)
        {
            WriteTag("@>>", "AUX", name, index, string.Empty);
        }

        public static void WriteEndTag(string name, int index)
        {
            WriteTag("@<<", "AUX", name, index, string.Empty);
        }

        public static void WriteSectionMessage(string message)
        {
            LogNotification(message);
        }

        public static void WriteSeparatorLine()
        {
            LogNotification(new string('=', 80));
        }

        private static void WriteTag(string marker, string type, string name, int index, string suffix)
        {
            if (TagsEnabled)
            {
                LogNotification($"{marker}{index:D5}:{type}:{name}@{suffix}");
            }
        }
    }
}
