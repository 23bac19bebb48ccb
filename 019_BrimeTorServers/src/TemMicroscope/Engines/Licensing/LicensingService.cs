/*
 * Keeps the list of licenses the server runs with. ResolveLicenses asks the B'Protected service
 * for the standard product and each feature product, and checks each answer against offline mode
 * and expiry. It then appends internal licenses, swaps in the new list and picks the primary
 * license. ConnectServices must run before Start, which begins a background first resolution, an
 * hourly full resolution and a per-minute trial check. Register, activate and remove commands call
 * B'Protected and then resolve again. All resolutions are serialized by one lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.ServiceGraph;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.TemCommon.Extensions;

namespace BrimeTor.Servers.TemMicroscope.Engines.Licensing
{
    /// <summary>
    /// Resolves the base and feature licenses through the B'Protected service, adds the internal
    /// licenses when the application is used internally, and applies the offline-mode and expiry
    /// rules to them.
    /// </summary>
    public class LicensingService : ILicensingService
    {
        private const string BaseLicenseProductId = "XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX";

        /// <summary>
        /// Feature types that have a product id; None has none, so the feature commands throw
        /// KeyNotFoundException for it.
        /// </summary>
        private static readonly Dictionary<FeatureLicenseType, string> FeatureLicenseProductIds = new Dictionary<FeatureLicenseType, string>
        {
            { FeatureLicenseType.FreeControl, "<FREE_CONTROL_PRODUCT_ID>" },
            { FeatureLicenseType.Analytical, "<ANALYTICAL_PRODUCT_ID>" },
            { FeatureLicenseType.JointPrototype, "<JOINT_PROTOTYPE_PRODUCT_ID>" },
        };

        private static readonly TimeSpan LicenseRevisionPeriod = TimeSpan.FromHours(1d);
        private static readonly TimeSpan TrialRevisionPeriod = TimeSpan.FromMinutes(1d);

        /// <summary>
        /// Serializes ResolveLicenses across the startup task, both timer threads and command
        /// callers.
        /// </summary>
        private readonly object resolutionLock = new object();

        private IConfigurationService configurationService;
        private IInternalLicensingService internalLicensingService;
        private IBProtectedService bProtectedService;
        private IMicroscopeService microscopeService;

        private Timer licenseRevisionTimer;
        private Timer trialRevisionTimer;

        /// <summary>
        /// Replaced as a whole and never changed in place, so a reader enumerating Licenses sees
        /// either the old list or the new one.
        /// </summary>
        private List<License> licenses = new List<License>();

        private ILogger Logger => Logging.Loggers[LogDomain.Server];

        /// <summary>
        /// False before the first resolution, while PrimaryLicense is null.
        /// </summary>
        public bool IsPrimaryLicenseValid => PrimaryLicense?.IsValid ?? false;

        /// <summary>
        /// The first valid base license, else the first base license; null before any resolution.
        /// </summary>
        public License PrimaryLicense { get; private set; }

        public IEnumerable<License> Licenses => licenses;

        /// <summary>
        /// Base license types have non-negative values, feature license types negative ones.
        /// </summary>
        public IEnumerable<License> BaseLicenses => licenses.Where(l => l.Type >= 0);

        public IEnumerable<License> FeatureLicenses => licenses.Where(l => l.Type < 0);

        public bool IsLicenseResolutionInProgress { get; private set; }

        public bool InitialLicenseResolutionDone { get; private set; }

        public event EventHandler LicensesChanged;

        public event EventHandler IsLicenseResolutionInProgressChanged;

        /// <summary>
        /// See <see cref="IService.ConnectServices"/>.
        /// </summary>
        public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
        {
            configurationService = serviceGraphConnector.Connect<IConfigurationService>();
            internalLicensingService = serviceGraphConnector.Connect<IInternalLicensingService>();
            bProtectedService = serviceGraphConnector.Connect<IBProtectedService>();
            microscopeService = serviceGraphConnector.Connect<IMicroscopeService>();
        }

        public void Start()
        {
            // Start returns before any license is known; InitialLicenseResolutionDone tells when
            // the first resolution has finished.
            PerformInitialLicenseResolution();
            LaunchLicenseRevisionTimers();
        }

        public void Stop()
        {
            // A callback that is already running may still finish after Dispose returns.
            licenseRevisionTimer?.Dispose();
            trialRevisionTimer?.Dispose();
        }

        /// <summary>
        /// Runs the first resolution in the background, so the service graph does not wait for the
        /// licensing framework.
        /// </summary>
        protected virtual void PerformInitialLicenseResolution()
        {
            Task.Run(() => ResolveLicenses());
        }

        protected virtual void LaunchLicenseRevisionTimers()
        {
            // Both timers first fire one period after Start and then every period, on thread-pool
            // threads.
            licenseRevisionTimer = new Timer(_ => ResolveLicenses(), null, LicenseRevisionPeriod, LicenseRevisionPeriod);
            trialRevisionTimer = new Timer(_ => RevisitTrialLicense(), null, TrialRevisionPeriod, TrialRevisionPeriod);
        }

        public void ResolveLicenses()
        {
            lock (resolutionLock)
            {
                // Raised inside the lock, so handlers run on the resolving thread while other
                // resolutions wait.
                SetLicenseResolutionInProgress(true);
                try
                {
                    // Built apart from licenses, so a resolution that throws leaves the current
                    // list and primary license untouched.
                    var resolvedLicenses = new List<License>();
                    foreach (StandardLicenseTypes standardLicenseType in Enum.GetValues(typeof(StandardLicenseTypes)))
                    {
                        // With one standard type this asks for one base license; each product adds
                        // at most one license.
                        AddRetrievedLicense(resolvedLicenses, ProductIdOf(standardLicenseType), false);
                    }

                    foreach (var featureLicenseProductId in FeatureLicenseProductIds.Values)
                    {
                        AddRetrievedLicense(resolvedLicenses, featureLicenseProductId, true);
                    }

                    // Internal licenses come last and do not go through ApplyLicenseRules.
                    AddInternalLicenses(resolvedLicenses);

                    licenses = resolvedLicenses;
                    // Base licenses [invalid A, valid B] make B primary; [invalid A] makes A
                    // primary; no base license leaves null.
                    PrimaryLicense = BaseLicenses.FirstOrDefault(l => l.IsValid) ?? BaseLicenses.FirstOrDefault();
                    // Set only after a resolution completes without an exception escaping.
                    InitialLicenseResolutionDone = true;
                }
                finally
                {
                    SetLicenseResolutionInProgress(false);
                }
            }

            // Raised outside the lock, and only when the resolution did not throw.
            LicensesChanged?.Invoke(this, EventArgs.Empty);
        }

        public void StartTrial()
        {
            // If B'Protected throws, the exception reaches the caller and no resolution follows;
            // the same holds for the commands below.
            bProtectedService.StartTrial();
            ResolveLicenses();
        }

        /// <summary>
        /// Resolves again once the valid trial primary license has reached its expiration date.
        /// </summary>
        public void RevisitTrialLicense()
        {
            // Read once, because another thread may replace PrimaryLicense between the checks.
            var primaryLicense = PrimaryLicense;
            // Only a license still marked valid triggers this. Once ApplyLicenseRules has marked
            // it expired, it is no longer valid and the check stops resolving.
            if (primaryLicense != null && primaryLicense.IsValid && primaryLicense.Type == LicenseType.Trial && primaryLicense.ExpirationDate <= DateTime.Now)
            {
                ResolveLicenses();
            }
        }

        public void RegisterLicense(StandardLicenseTypes licenseType)
        {
            // Registers under the fixed application name; the feature overload appends the
            // feature's description.
            bProtectedService.RegisterProduct(ProductIdOf(licenseType), "BrimeTor TEM");
            ResolveLicenses();
        }

        public void RegisterLicense(FeatureLicenseType licenseType)
        {
            bProtectedService.RegisterProduct(FeatureLicenseProductIds[licenseType], $"BrimeTor TEM {licenseType.GetDescription()}");
            ResolveLicenses();
        }

        public void SetLicense(StandardLicenseTypes licenseType)
        {
            bProtectedService.ActivateLicense(ProductIdOf(licenseType));
            ResolveLicenses();
        }

        public void SetLicense(FeatureLicenseType licenseType)
        {
            bProtectedService.ActivateLicense(FeatureLicenseProductIds[licenseType]);
            ResolveLicenses();
        }

        public void RemoveLicense(StandardLicenseTypes licenseType)
        {
            bProtectedService.DeactivateLicense(ProductIdOf(licenseType));
            ResolveLicenses();
        }

        public void RemoveLicense(FeatureLicenseType licenseType)
        {
            bProtectedService.DeactivateLicense(FeatureLicenseProductIds[licenseType]);
            ResolveLicenses();
        }

        /// <summary>
        /// FrontEnd13 is the only standard product.
        /// </summary>
        private static string ProductIdOf(StandardLicenseTypes licenseType)
        {
            // The argument is ignored; every standard type maps to the same base product id.
            return BaseLicenseProductId;
        }

        /// <summary>
        /// A product the framework cannot answer for is left out and logged.
        /// </summary>
        private void AddRetrievedLicense(List<License> resolvedLicenses, string productId, bool isFeatureLicense)
        {
            try
            {
                // A null answer adds nothing and logs nothing.
                var license = bProtectedService.RetrieveLicense(productId, isFeatureLicense);
                if (license != null)
                {
                    resolvedLicenses.Add(ApplyLicenseRules(license));
                }
            }
            catch (Exception exception)
            {
                Logger.LogError($"License of product {productId} could not be retrieved.", exception);
            }
        }

        /// <summary>
        /// Only an internally used application gets internal licenses, each as far as the
        /// configuration allows it.
        /// </summary>
        private void AddInternalLicenses(List<License> resolvedLicenses)
        {
            // Asked on every resolution, so internal use is checked again each time.
            if (!internalLicensingService.IsApplicationUsedInternally())
            {
                return;
            }

            if (configurationService.AllowInternalLicenseTypeD)
            {
                // Valid with no expiration date, so expiry never invalidates it.
                resolvedLicenses.Add(new License(true, LicenseType.InternalD, null, LicenseInvalidityReason.None));
            }

            if (configurationService.AllowInternalLicenseTypeN)
            {
                resolvedLicenses.Add(new License(true, LicenseType.InternalN, null, LicenseInvalidityReason.None));
            }
        }

        /// <summary>
        /// An Offline license is valid only in offline mode, and the commercial and academic
        /// licenses only outside it; a license past its expiration date is invalid. Type and
        /// expiration date are kept.
        /// </summary>
        private License ApplyLicenseRules(License license)
        {
            // An already invalid license keeps the framework's own reason.
            if (!license.IsValid)
            {
                return license;
            }

            var offlineOnly = license.Type == LicenseType.Offline;
            var onlineOnly = license.Type == LicenseType.TemCommercial || license.Type == LicenseType.TemAcademic;
            // A TemCommercial license while the microscope is in offline mode becomes invalid with
            // OfflineModeMismatch. This check comes before expiry, so an expired license in that
            // case reports the mismatch.
            if ((offlineOnly && !microscopeService.InOfflineMode) || (onlineOnly && microscopeService.InOfflineMode))
            {
                return new License(false, license.Type, license.ExpirationDate, LicenseInvalidityReason.OfflineModeMismatch, license.Message);
            }

            // Expiry is compared against local time; a license with no expiration date never
            // expires here.
            if (license.ExpirationDate.HasValue && license.ExpirationDate.Value < DateTime.Now)
            {
                // Only Trial gets TrialExpired; any other type past its date gets
                // TimeLimitedExpired.
                var reason = license.Type == LicenseType.Trial ? LicenseInvalidityReason.TrialExpired : LicenseInvalidityReason.TimeLimitedExpired;
                return new License(false, license.Type, license.ExpirationDate, reason, license.Message);
            }

            return license;
        }

        private void SetLicenseResolutionInProgress(bool inProgress)
        {
            IsLicenseResolutionInProgress = inProgress;
            IsLicenseResolutionInProgressChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
