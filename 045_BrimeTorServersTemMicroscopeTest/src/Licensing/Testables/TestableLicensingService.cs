using BrimeTor.Servers.TemMicroscope.Engines.Licensing;

namespace BrimeTor.Servers.TemMicroscope.Tests.Licensing.Testables
{
    /// <summary>
    /// 'LicensingService' class with empty (and thus test-friendly) implementation
    /// of all services' protected, see 'LicensingService' for more detail
    /// </summary>
    internal class TestableLicensingService : LicensingService
    {
        /// <summary>
        /// Left empty so constructing the service resolves nothing before the fakes are configured.
        /// </summary>
        protected override void PerformInitialLicenseResolution()
        {
        }

        /// <summary>
        /// Left empty so no timer re-resolves licenses while a test runs.
        /// </summary>
        protected override void LaunchLicenseRevisionTimers()
        {
        }
    }
}
