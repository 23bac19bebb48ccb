/*
 * Verifies that each stigmator getter and setter of StigmatorsRawImplementation calls
 * ThrowIfNotValidInternalLicense on the license checker taken from the server context. Getter
 * tests stub a PrimitivePoint on the matching property of the IStigmatorsRaw interface, fetched
 * through MicroscopeUpc, before reading. Setter tests pass a structures Point and stub nothing.
 * Getter tests require exactly one license call, while setter tests accept one or more.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using BrimeTor.Servers._TemMicroscope._Optics;
using BrimeTor.Upc.Interface;
using NSubstitute;
using NUnit.Framework;
using PrimitivePoint = BrimeTor.TemCommon.Primitives.Point;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.Optics
{
    [TestFixture]
    public class StigmatorsRawImplementationTests
    {
        private StigmatorsRawImplementation stigmatorsRawImplementation;
        private IApplicationServerContext serverContext;

        [SetUp]
        public void SetUp()
        {
            // The license checker and IStigmatorsRaw come back as auto-created substitutes from
            // this context, so ThrowIfNotValidInternalLicense is only recorded and never throws.
            serverContext = Substitute.For<IApplicationServerContext>();
            stigmatorsRawImplementation = new StigmatorsRawImplementation
            {
                ServerContext = serverContext,
            };
        }

        #region ObjectiveStigmatorGet
        [Test]
        public void ObjectiveStigmatorGet_ChecksInternalLicense()
        {
            // Gives the raw interface a concrete PrimitivePoint for the getter to read.
            serverContext.MicroscopeUpc.GetInterface<IStigmatorsRaw>().ObjectiveStigmator.Returns(new PrimitivePoint(0, 0));
            _ = stigmatorsRawImplementation.ObjectiveStigmator;
            
            // Received(1) fails if the getter checks the license twice or not at all.
            serverContext.GetDependency<ILicenseChecker>().Received(1).ThrowIfNotValidInternalLicense();
        }
        
        #endregion
        #region ObjectiveStigmatorSet
        [Test]
        public void ObjectiveStigmatorSet_ChecksInternalLicense()
        {
            // No return value is stubbed on the setter path, since nothing is read back.
            stigmatorsRawImplementation.ObjectiveStigmator = new Point(0, 0);
            // Received() with no count passes for any number of calls from one upward.
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidInternalLicense();
        }
        
        #endregion
        #region CondenserStigmatorGet
        [Test]
        public void CondenserStigmatorGet_ChecksInternalLicense()
        {
            // The condenser getter reads its own raw property, so it needs its own stub.
            serverContext.MicroscopeUpc.GetInterface<IStigmatorsRaw>().CondenserStigmator.Returns(new PrimitivePoint(0, 0));
            _ = stigmatorsRawImplementation.CondenserStigmator;
            
            // As with the objective stigmator, exactly one license check per read is required.
            serverContext.GetDependency<ILicenseChecker>().Received(1).ThrowIfNotValidInternalLicense();
        }
        
        #endregion
        #region CondenserStigmatorSet
        [Test]
        public void CondenserStigmatorSet_ChecksInternalLicense()
        {
            stigmatorsRawImplementation.CondenserStigmator = new Point(0, 0);
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidInternalLicense();
        }
        
        #endregion
        #region DiffractionStigmatorGet
        [Test]
        public void DiffractionStigmatorGet_ChecksInternalLicense()
        {
            // This stubs the diffraction property of the raw interface before the read.
            serverContext.MicroscopeUpc.GetInterface<IStigmatorsRaw>().DiffractionStigmator.Returns(new PrimitivePoint(0, 0));
            _ = stigmatorsRawImplementation.DiffractionStigmator;
            
            serverContext.GetDependency<ILicenseChecker>().Received(1).ThrowIfNotValidInternalLicense();
        }
        
        #endregion
        #region DiffractionStigmatorSet
        [Test]
        public void DiffractionStigmatorSet_ChecksInternalLicense()
        {
            stigmatorsRawImplementation.DiffractionStigmator = new Point(0, 0);
            // The setter must check the license at least once.
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidInternalLicense();
        }
        
        #endregion
        #region GunStigmatorGet
        [Test]
        public void GunStigmatorGet_ChecksInternalLicense()
        {
            // The gun stigmator follows the same stub-then-read pattern.
            serverContext.MicroscopeUpc.GetInterface<IStigmatorsRaw>().GunStigmator.Returns(new PrimitivePoint(0, 0));
            _ = stigmatorsRawImplementation.GunStigmator;
            
            serverContext.GetDependency<ILicenseChecker>().Received(1).ThrowIfNotValidInternalLicense();
        }
        
        #endregion
        #region GunStigmatorSet
        [Test]
        public void GunStigmatorSet_ChecksInternalLicense()
        {
            stigmatorsRawImplementation.GunStigmator = new Point(0, 0);
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidInternalLicense();
        }
        
        #endregion
        #region XStigmatorGet
        [Test]
        public void XStigmatorGet_ChecksInternalLicense()
        {
            // XStigmator is covered by the same license rule as the four named stigmators.
            serverContext.MicroscopeUpc.GetInterface<IStigmatorsRaw>().XStigmator.Returns(new PrimitivePoint(0, 0));
            _ = stigmatorsRawImplementation.XStigmator;
            
            serverContext.GetDependency<ILicenseChecker>().Received(1).ThrowIfNotValidInternalLicense();
        }
        
        #endregion
        #region XStigmatorSet
        [Test]
        public void XStigmatorSet_ChecksInternalLicense()
        {
            // The last setter in the set; its license call must be received at least once.
            stigmatorsRawImplementation.XStigmator = new Point(0, 0);
            serverContext.GetDependency<ILicenseChecker>().Received().ThrowIfNotValidInternalLicense();
        }
        
        #endregion
    }
}
