/*
 * Checks that the lenses implementation's GetAvailable and GetLens both ask for the FreeControl
 * license, rather than the JointPrototype license the alignment tests expect. Each test calls the
 * method on a fresh substitute context and then asserts the call on the auto-substituted
 * ILicenseChecker dependency, with no other stubbing.
 */
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.Optics
{
    [TestFixture]
    public class LensesImplementationTests
    {
        BrimeTor.Servers._TemMicroscope._Optics.LensesImplementation lensesImplementation;
        IApplicationServerContext serverContext;

        [SetUp]
        public void SetUp()
        {
            serverContext = Substitute.For<IApplicationServerContext>();
            lensesImplementation = new()
            {
                ServerContext = serverContext
            };
        }

        [Test]
        public void GetAvailable_ChecksLicense()
        {
            // Act
            lensesImplementation.GetAvailable();
            // Assert
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidLicense(LicenseType.FreeControl);
        }

        /// <summary>
        /// The lens name is arbitrary, because the test asserts only the license call and never
        /// looks at what GetLens returns from the unstubbed context.
        /// </summary>
        [Test]
        public void GetLens_ChecksLicense()
        {
            // Act
            lensesImplementation.GetLens("detector");
            // Assert
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidLicense(LicenseType.FreeControl);
        }
    }
}
