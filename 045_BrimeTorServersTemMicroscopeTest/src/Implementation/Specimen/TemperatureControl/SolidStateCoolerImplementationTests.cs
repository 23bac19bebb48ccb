/*
 * Tests that each member of the solid-state cooler implementation calls
 * ThrowIfNotValidLicense(JointPrototype) exactly once. Each test uses a fresh NSubstitute server
 * context and goes through the ISolidStateCoolerImplementation interface. Property getters are
 * triggered by discard reads, and methods are called directly. The license checker is a plain
 * substitute that throws nothing, so despite the test names, each test only verifies the call
 * count.
 */
using BrimeTor.Servers._TemMicroscope._Specimen._TemperatureControl;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.Specimen.TemperatureControl
{
    [TestFixture]
    public class SolidStateCoolerImplementationTests
    {
        private IApplicationServerContext serverContext;
        /// <summary>
        /// Typed as the interface, so the tests exercise members as callers of the interface see
        /// them.
        /// </summary>
        private ISolidStateCoolerImplementation solidStateCooler;

        [SetUp]
        public void SetUp()
        {
            serverContext = Substitute.For<IApplicationServerContext>();

            solidStateCooler = new SolidStateCoolerImplementation
            {
                ServerContext = serverContext
            };
        }

        /// <summary>
        /// Reading RemainingCapacity once must lead to exactly one JointPrototype check; a second
        /// check within the getter fails Received(1).
        /// </summary>
        [Test]
        public void GetRemainingCapacity_ThrowsIfNotValidJointPrototypeLicense()
        {
            var _ = solidStateCooler.RemainingCapacity;

            serverContext.GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// Same single-check expectation for reading ChargingState.
        /// </summary>
        [Test]
        public void GetChargingState_ThrowsIfNotValidJointPrototypeLicense()
        {
            var _ = solidStateCooler.ChargingState;

            serverContext.GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// The target temperature of 20 is arbitrary; only the license call is verified, not the
        /// value passed to the cooler.
        /// </summary>
        [Test]
        public void StartCooling_ThrowsIfNotValidJointPrototypeLicense()
        {
            solidStateCooler.StartCooling(targetTemperature: 20);

            serverContext.GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// Stopping cooling requires the same license check as starting it.
        /// </summary>
        [Test]
        public void StopCooling_ThrowsIfNotValidJointPrototypeLicense()
        {
            solidStateCooler.StopCooling();

            serverContext.GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// Starting a temperature hold takes no arguments here and must also check the license
        /// once.
        /// </summary>
        [Test]
        public void StartTemperatureHold_ThrowsIfNotValidJointPrototypeLicense()
        {
            solidStateCooler.StartTemperatureHold();

            serverContext.GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        [Test]
        public void StopTemperatureHold_ThrowsIfNotValidJointPrototypeLicense()
        {
            solidStateCooler.StopTemperatureHold();

            serverContext.GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }

        /// <summary>
        /// Reading SpecimenTemperature is guarded like the other members, so even a read-only query
        /// performs the check.
        /// </summary>
        [Test]
        public void GetSpecimenTemperature_ThrowsIfNotValidJointPrototypeLicense()
        {
            var _ = solidStateCooler.SpecimenTemperature;

            serverContext.GetDependency<ILicenseChecker>()
                .Received(1)
                .ThrowIfNotValidLicense(LicenseType.JointPrototype);
        }
    }
}
