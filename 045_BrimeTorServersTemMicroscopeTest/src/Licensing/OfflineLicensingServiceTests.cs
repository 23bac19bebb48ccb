/*
 * Tests how LicensingService.ResolveLicenses treats a license retrieved from the protected
 * service, depending on whether the microscope service reports offline mode. Setup attaches
 * substitute configuration, internal licensing, protected and microscope services to one service
 * graph, together with the service under test, and reports internal use as false. Each test stubs
 * RetrieveLicense and InOfflineMode, triggers resolution itself, and searches Licenses for an
 * entry of the expected type and validity. In offline mode, Offline, Trial, InternalN and
 * InternalD licenses must stay valid, while TemAcademic and TemCommercial are rejected with
 * OfflineModeMismatch. An Offline license outside offline mode is rejected the same way.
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
    public class OfflineLicensingServiceTests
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

            // The testable subclass overrides the initial license resolution and the revision
            // timers with empty bodies, so each test starts resolution itself through
            // ResolveLicenses.
            licensingService = new TestableLicensingService();

            serviceGraph.Attach(fakeConfigurationService, false);
            serviceGraph.Attach(fakeInternalLicensingService, false);
            serviceGraph.Attach(fakeBProtectedService, false);
            serviceGraph.Attach(fakeMicroscopeService, false);
            serviceGraph.Attach(licensingService, false);
        }

        [Test]
        public void Licenses_WhenOfflineLicenseIsRetrievedFromBProtectedServiceAndApplicationRunsInOfflineMode_ContainValidOfflineLicense()
        {
            // The stub matches only this key string with false as the second argument, and it
            // returns a valid Offline license with no expiration date.
            fakeBProtectedService.RetrieveLicense("XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX", false).Returns(new License(true, LicenseType.Offline, null,
                LicenseInvalidityReason.None, ""));
            fakeMicroscopeService.InOfflineMode.Returns(true);

            licensingService.ResolveLicenses();

            // The check passes if at least one entry is a valid Offline license, whatever else
            // Licenses holds.
            Assert.True(licensingService.Licenses.Any(l => l.IsValid && l.Type == LicenseType.Offline));
        }

        [Test]
        public void Licenses_WhenOfflineLicenseIsRetrievedFromBProtectedServiceAndApplicationDoesNotRunInOfflineMode_ContainInvalidOfflineLicense()
        {
            fakeBProtectedService.RetrieveLicense("XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX", false).Returns(new License(true, LicenseType.Offline, null,
                LicenseInvalidityReason.None, ""));
            // An Offline license outside offline mode is expected to become invalid with reason
            // OfflineModeMismatch, not merely be dropped.
            fakeMicroscopeService.InOfflineMode.Returns(false);

            licensingService.ResolveLicenses();

            Assert.True(licensingService.Licenses.Any(l => !l.IsValid && l.Type == LicenseType.Offline && l.InvalidityReason == LicenseInvalidityReason.OfflineModeMismatch));
        }

        /// <summary>
        /// TEM Academic and TEM Commercial licenses are rejected in offline mode even when
        /// retrieved as valid.
        /// </summary>
        [TestCase(LicenseType.TemAcademic)]
        [TestCase(LicenseType.TemCommercial)]
        public void Licenses_WhenNonOfflineLicenseIsRetrievedFromBProtectedServiceAndApplicationRunsInOfflineMode_ContainsInvalidLicenseOfTheSameType(
            LicenseType licenseType)
        {
            fakeBProtectedService.RetrieveLicense("XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX", false).Returns(new License(true, licenseType, null,
                LicenseInvalidityReason.None, ""));
            fakeMicroscopeService.InOfflineMode.Returns(true);

            licensingService.ResolveLicenses();

            // The retrieved license was valid, so the expected invalid entry must come from
            // resolution marking it with OfflineModeMismatch.
            Assert.True(licensingService.Licenses.Any(l => !l.IsValid && l.Type == licenseType && l.InvalidityReason == LicenseInvalidityReason.OfflineModeMismatch));
        }

        [TestCase(LicenseType.Trial)]
        [TestCase(LicenseType.InternalN)]
        [TestCase(LicenseType.InternalD)]
        public void Licenses_WhenOfflineAllowedLicenseIsRetrievedFromBProtectedServiceAndApplicationRunsInOfflineMode_ContainsValidLicenseOfTheSameType(
            LicenseType licenseType)
        {
            // Expiry is set to tomorrow so that an expiry check cannot be what marks these
            // licenses invalid.
            fakeBProtectedService.RetrieveLicense("XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-XXXXX", false).Returns(new License(true, licenseType, 
                DateTime.Today.AddDays(1), LicenseInvalidityReason.None, ""));
            fakeMicroscopeService.InOfflineMode.Returns(true);

            licensingService.ResolveLicenses();

            // Internal licenses must stay valid here even though Setup reports the application as
            // not used internally.
            Assert.True(licensingService.Licenses.Any(l => l.IsValid && l.Type == licenseType));
        }
    }
}
