/*
 * Unit tests showing that reading EDS detector information through DetectorsImplementation
 * triggers a license check. A fresh NSubstitute server context backs each test. Each test touches
 * one member once and verifies a single Analytical license check on the substitute
 * ILicenseChecker.
 */
using BrimeTor.Servers._TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation
{
    [TestFixture]
    public class DetectorsImplementationTests
    {
        private DetectorsImplementation _detectorsImplementation;

        private IApplicationServerContext _serverContext;

        [SetUp]
        public void SetUp()
        {
            // No dependency is configured; the tests only count calls on the auto-created
            // ILicenseChecker substitute.
            _serverContext = Substitute.For<IApplicationServerContext>();

            _detectorsImplementation = new DetectorsImplementation
            {
                ServerContext = _serverContext
            };
        }

        /// <summary>
        /// Reading the EdsDetectors property alone must call ThrowIfNotValidLicense(Analytical)
        /// exactly once; the discard assignment makes the getter run.
        /// </summary>
        [Test]
        public void EdsDetectors_ChecksInternalLicense()
        {
            var _ = _detectorsImplementation.EdsDetectors;

            _serverContext
                .GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.Analytical);
        }

        /// <summary>
        /// Looking up a detector by name must perform the same single Analytical check; the name
        /// "detector" is arbitrary.
        /// </summary>
        [Test]
        public void GetEdsDetector_ChecksInternalLicense()
        {
            _detectorsImplementation.GetEdsDetector("detector");

            _serverContext
                .GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.Analytical);
        }
    }
}
