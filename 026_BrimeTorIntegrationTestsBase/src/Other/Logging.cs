/*
 * Static shortcut that passes a message unchanged to
 * IntegrationTestsLoggingHelper.LogNotification.
 */
using BrimeTor.IntegrationTests.Base.Tools;

namespace BrimeTor.IntegrationTests.Base.Other
{
    public static class Logging
    {
        public static void LogMessage(string message)
        {
            IntegrationTestsLoggingHelper.LogNotification(message);
        }
    }
}
