using System.Linq;

namespace BrimeTor.Servers.TemMicroscope.Engines.Utilities
{
    using System.ServiceProcess;

    /// <summary>
    /// Helper methods for windows services.
    /// </summary>
    public static class WindowsServiceTools
    {
        /// <summary>
        /// Determine if service is present and running
        /// </summary>
        /// <param name="serviceName">Service name</param>
        /// <returns>True if service is running, false otherwise.</returns>
        public static bool IsServiceRunning(string serviceName)
        {
            // Takes a fresh snapshot of all services on each call; a service that exists but is
            // stopped or starting also yields false.
            ServiceController[] serviceControllers;
            try
            {
                serviceControllers = ServiceController.GetServices();
            }
            catch (System.NotImplementedException)
            {
                // A platform without a Windows service manager (Mono) has no services at all.
                return false;
            }

            return serviceControllers.Any(s => s.ServiceName == serviceName && s.Status == ServiceControllerStatus.Running);
        }
    }
}
