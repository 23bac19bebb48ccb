using System.Linq;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing
{
    using System;
    using BrimeTor.TemCommon.Extensions;
    using BrimeTor.Servers.TemMicroscope.Engines.Licensing;

    /// <summary>
    /// Implementation of a license checker for BrimeTor TEM Server.
    /// </summary>
    public class LicenseChecker : ILicenseChecker
    {
        private const string InvalidInternalLicenseMessage = "This functionality is not available.";
        private readonly ILicensingService licensingService;

        /// <summary>
        /// Re-evaluated on every access, so a licence list change in the service shows up on the
        /// next check without caching.
        /// </summary>
        private bool AnyValidInternalLicense => licensingService.Licenses.Any(l => l.Type.IsInternalLicense() && l.IsValid);

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseChecker"/> type.
        /// </summary>
        /// <param name="licensingService">Licensing service for checking for licenses.</param>
        public LicenseChecker(ILicensingService licensingService)
        {
            this.licensingService = licensingService;
        }

        /// <summary>
        /// See <see cref="ILicenseChecker.ThrowIfNotValidInternalLicense"/>.
        /// </summary>
        /// <exception cref="NotSupportedException">Thrown when the internal license is not available.</exception>
        public void ThrowIfNotValidInternalLicense()
        {
            if (!AnyValidInternalLicense)
            {
                throw new NotSupportedException(InvalidInternalLicenseMessage);
            }
        }

        /// <summary>
        /// See <see cref="ILicenseChecker.ThrowIfNotValidLicense"/>.
        /// </summary>
        /// <exception cref="NotSupportedException">Thrown when the needed license is not available.</exception>
        public void ThrowIfNotValidLicense(LicenseType licenseType)
        {
            var requestedLicenseTypeIsValid = licensingService.Licenses.Any(l => l.Type == licenseType && l.IsValid);
            // Any valid internal licence also unlocks every other licence type, so the specific
            // type only matters when no internal licence is valid.
            if (!requestedLicenseTypeIsValid && !AnyValidInternalLicense)
            {
                // A missing internal licence gets the generic message rather than naming the
                // licence type.
                if (licenseType.IsInternalLicense())
                {
                    throw new NotSupportedException(InvalidInternalLicenseMessage);
                }

                throw new NotSupportedException($"Valid {licenseType.GetDescription()} license is needed for this functionality.");
            }
        }
    }
}
