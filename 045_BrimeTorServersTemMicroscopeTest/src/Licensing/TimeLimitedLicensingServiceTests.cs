/*
 * Tests that LicensingService.ResolveLicenses keeps or invalidates a retrieved TemAcademic,
 * TemCommercial or Offline license by its expiration date. Setup matches the offline tests:
 * substitute services and a testable LicensingService with empty startup hooks are attached to one
 * service graph, and internal use is reported as false. Each case stubs RetrieveLicense with a
 * valid license carrying a fixed date and then resolves. The license with that same date must come
 * out valid for 2100 and invalid for 2000.
 */
using System;
using System.Linq;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Tests.Licensing.Testables;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Licensing
{
    [TestFixture]
    public class TimeLimitedLicensingServiceTests
    {
        private Common.CSharp.ServiceGraph.ServiceGraph serviceGraph;

        private Servers.Implementation.Services.IConfigurationService fakeConfigurationService;

        private IInternalLicensingService fakeInternalLicensingService;

        private IBProtectedService fakeBProtectedService;

        private IMicroscopeService fakeMicroscopeService;

        private ILicensingService licensingService;

        [SetUp]
        public void Setup()
        {
            serviceGraph = new();

            fakeInternalLicensingService = Substitute.For<IInternalLicensingService>();
            fakeInternalLicensingService.IsApplicationUsedInternally().Returns(false);
            fakeBProtectedService = Substitute.For<IBProtectedService>();
            fakeMicroscopeService = Substitute.For<IMicroscopeService>();
            fakeConfigurationService = Substitute.For<Servers.Implementation.Services.IConfigurationService>();

            licensingService = new TestableLicensingService();

            serviceGraph.Attach(fakeConfigurationService, false);
            serviceGraph.Attach(fakeInternalLicensingService, false);
            serviceGraph.Attach(fakeBProtectedService, false);
            serviceGraph.Attach(fakeMicroscopeService, false);
            serviceGraph.Attach(licensingService, false);
        }

        /// <summary>
        /// The Offline case also needs offline mode on, otherwise it would fail as
        /// OfflineModeMismatch rather than test the expiry date.
        /// </summary>
        [TestCase(LicenseType.TemAcademic)]
        [TestCase(LicenseType.TemCommercial)]
        [TestCase(LicenseType.Offline)]
        public void Licenses_WhenStandardLicenseWithExpiryDateInFutureIsRetrievedFromBProtectedService_ContainThatLicense(LicenseType licenseType)
        {
            // A fixed date far in the future keeps this test independent of the current date.
            DateTime licenseExpirationDate = new(2100,1,1);

            fakeBProtectedService.RetrieveLicense("XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX", false).Returns(new License(true, licenseType, licenseExpirationDate,
                LicenseInvalidityReason.None, ""));
            if (licenseType == LicenseType.Offline)
            {
                fakeMicroscopeService.InOfflineMode.Returns(true);
            }

            licensingService.ResolveLicenses();

            // Matching on ExpirationDate as well shows the date passes through resolution
            // unchanged.
            Assert.True(licensingService.Licenses.Any(l => l.IsValid && l.Type == licenseType && l.ExpirationDate == licenseExpirationDate));
        }

        [TestCase(LicenseType.TemAcademic)]
        [TestCase(LicenseType.TemCommercial)]
        [TestCase(LicenseType.Offline)]
        public void Licenses_WhenStandardLicenseWithExpiryDateInPastIsRetrievedFromBProtectedService_ContainInvalidLicense(LicenseType licenseType)
        {
            // A fixed date long past makes the license expired whenever the test runs.
            DateTime licenseExpirationDate = new(2000, 1, 1);

            fakeBProtectedService.RetrieveLicense("XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX", false).Returns(new License(true, licenseType, licenseExpirationDate,
                LicenseInvalidityReason.None, ""));
            // Offline mode is switched on for the Offline case here too, so only the expiry date
            // can invalidate it.
            if (licenseType == LicenseType.Offline)
            {
                fakeMicroscopeService.InOfflineMode.Returns(true);
            }

            licensingService.ResolveLicenses();

            // Only validity is checked here, not which invalidity reason resolution assigns.
            Assert.True(licensingService.Licenses.Any(l => !l.IsValid && l.Type == licenseType && l.ExpirationDate == licenseExpirationDate));
        }
    }
}
