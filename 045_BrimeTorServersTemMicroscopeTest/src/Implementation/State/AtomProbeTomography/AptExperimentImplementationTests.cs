/*
 * Tests that AptExperimentImplementation checks the JointPrototype license once for each access to
 * its Value and AvailableValues members. Each test creates a new instance on a fresh NSubstitute
 * server context, touches one member, and verifies a single ThrowIfNotValidLicense call on the
 * substituted ILicenseChecker.
 */
using BrimeTor.Servers._TemMicroscope;
using BrimeTor.Servers._TemMicroscope._State;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.State.AtomProbeTomography
{
    [TestFixture]
    public class AptExperimentImplementationTests
    {
        /// <summary>
        /// Re-created in SetUp before each test, so license-call counts never carry over between
        /// tests.
        /// </summary>
        private AptExperimentImplementation aptStateSwitcher;

        private IApplicationServerContext serverContext;

        [SetUp]
        public void SetUp()
        {
            serverContext = Substitute.For<IApplicationServerContext>();

            aptStateSwitcher = new AptExperimentImplementation
            {
                ServerContext = serverContext
            };
        }

        /// <summary>
        /// Only the Value getter is triggered, through a discard, and exactly one JointPrototype
        /// check is expected.
        /// </summary>
        [Test]
        public void AptStateSwitcher_GetValue_ChecksJointPrototypeLicense()
        {
            var _ = aptStateSwitcher.Value;

            serverContext
                .GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// Reading AvailableValues is guarded by the same single check.
        /// </summary>
        [Test]
        public void AptStateSwitcher_GetAvailableValues_ChecksJointPrototypeLicense()
        {
            var _ = aptStateSwitcher.AvailableValues;

            serverContext
                .GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// Setting Value to "Tem" must check the license once as well, so both the getter and the
        /// setter of Value are covered.
        /// </summary>
        [Test]
        public void AptStateSwitcher_SetValue_ChecksJointPrototypeLicense()
        {
            aptStateSwitcher.Value = "Tem";

            serverContext
                .GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }
    }
}
