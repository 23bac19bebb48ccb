/*
 * Tests that LicenseChecker.ThrowIfNotValidInternalLicense accepts only a valid InternalD or
 * InternalN license among those the licensing service reports. The base list holds valid and
 * invalid non-internal licenses, and each test adds one internal license to it. An invalid one
 * must cause a NotSupportedException with a fixed message, and a valid one must cause no
 * exception.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Licensing
{
    [TestFixture]
    public class LicenseCheckerTests
    {
        private readonly ILicensingService licensingServiceMock = Substitute.For<ILicensingService>();

        private LicenseChecker licenseChecker;

        private readonly List<License> licensesList = [
            new License(true, LicenseType.TemCommercial, null, LicenseInvalidityReason.None, ""),
            new License(false, LicenseType.TemAcademic, null, LicenseInvalidityReason.None, ""),
            new License(true, LicenseType.Trial, null, LicenseInvalidityReason.None, ""),
            new License(false, LicenseType.Offline, null, LicenseInvalidityReason.None, "")
        ];

        [SetUp]
        public void Setup()
        {
            licenseChecker = new LicenseChecker(licensingServiceMock);
            // The substitute returns this very list object, so licenses added later in a test are
            // visible through Licenses.
            licensingServiceMock.Licenses.Returns(licensesList);
        }

        [Test]
        public void ThrowIfNotValidInternalLicense_WhenCalledWithoutValidInternalLicense_Throws()
        {
            // An InternalN license that is not valid must not satisfy the check, even though its
            // type would.
            licensesList.Add(new License(false, LicenseType.InternalN, null, LicenseInvalidityReason.None, ""));

            var exception = Assert.Throws<NotSupportedException>(licenseChecker.ThrowIfNotValidInternalLicense);
            Assert.AreEqual("This functionality is not available.", exception?.Message);
        }

        [TestCase(LicenseType.InternalD)]
        [TestCase(LicenseType.InternalN)]
        public void ThrowIfNotValidInternalLicense_WhenCalledWithValidInternalLicense_DoesNotThrow(LicenseType validLicenseType)
        {
            licensesList.Add(new License(true, validLicenseType, null, LicenseInvalidityReason.None, ""));
            Assert.DoesNotThrow(licenseChecker.ThrowIfNotValidInternalLicense);
        }
    }
}
