/*
 * Exercises the guard checks on the four stigmator properties of StigmatorsImplementation: a value
 * outside the allowed range, and a stigmator the current column state makes unavailable. The
 * objective and diffraction stigmators depend on the projector mode read from the substituted
 * column, so those tests first set ProjectorMode on the shared ColumnMode instance. The condenser
 * and gun stigmators depend on the illumination HasCondenserStigmator and HasGunStigmator flags
 * instead. Range tests put the column in the state that allows the stigmator, so that only the
 * range check can throw. Availability tests use the in-range point (0, 0), so that only the
 * availability message can come back.
 */
using System;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers._TemMicroscope._Optics;
using BrimeTor.Upc.Interface;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.Optics
{
    [TestFixture]
    public class StigmatorsImplementationTests
    {
        private StigmatorsImplementation stigmatorsImplementation;
        private IApplicationServerContext serverContext;
        /// <summary>
        /// Tests change ProjectorMode on this object after SetUp rather than stubbing Column.Mode
        /// again.
        /// </summary>
        private ColumnMode columnMode;
        
        [SetUp]
        public void SetUp()
        {
            // A new instance each test keeps a projector mode set by one test from carrying into
            // the next.
            columnMode = new ColumnMode();
            
            serverContext = Substitute.For<IApplicationServerContext>();
            // Relies on NSubstitute filling in the intermediate MicroscopeOmp and Column values,
            // so only the final Mode needs stubbing.
            serverContext.MicroscopeOmp.Column.Mode.Returns(columnMode);
            stigmatorsImplementation = new StigmatorsImplementation
            {
                ServerContext = serverContext,
            };
        }

        // Objective stigmator
        private readonly string objectiveStigmatorUnavailabeError = "Objective stigmator is unavailable. Projector mode must be imaging.";

        #region ObjectiveStigmatorSet
        
        /// <summary>
        /// The first case puts both coordinates just above 1. The second leaves x at 0 and pushes
        /// only y just below -1, showing that y out of range on its own must also be rejected.
        /// </summary>
        [TestCase(1.001, 1.001)]
        [TestCase(0.000,-1.0001)]
        public void ObjectiveStigmatorSet_OutOfRange_Throws(double x, double y)
        {
            // Imaging is the mode in which the objective stigmator is allowed, so the exception
            // can only come from the range check.
            columnMode.ProjectorMode = Rendario.SharedObjects.ProjectorMode.Imaging;
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                {
                    // Only the exception type is asserted here, not a message.
                    stigmatorsImplementation.ObjectiveStigmator = new Point(x , y);
                });
        }
        
        [Test]
        public void ObjectiveStigmatorSet_ProjectorNotInImaging_Throws()
        {
            // Diffraction mode makes the objective stigmator unavailable; the point (0, 0) is in
            // range, so the error must come from the mode check.
            columnMode.ProjectorMode = Rendario.SharedObjects.ProjectorMode.Diffraction;
            ApplicationServerException exception = Assert.Throws<ApplicationServerException>(() =>
            {
                stigmatorsImplementation.ObjectiveStigmator = new Point(0, 0);
            });
            
            // The message must match the field text exactly, character for character.
            Assert.AreEqual(exception?.Message, objectiveStigmatorUnavailabeError);
        }
        #endregion
        #region ObjectiveStigmatorGet
        
        [Test]
        public void ObjectiveStigmatorGet_ProjectorNotInImaging_Throws()
        {
            columnMode.ProjectorMode = Rendario.SharedObjects.ProjectorMode.Diffraction;
            ApplicationServerException exception = Assert.Throws<ApplicationServerException>(() =>
            {
                // The discard forces the getter to run; reading must fail with the same message as
                // writing.
                _ = stigmatorsImplementation.ObjectiveStigmator;
            });
            
            Assert.AreEqual(exception?.Message, objectiveStigmatorUnavailabeError);
        }

        #endregion

        // Diffraction stigmator
        private readonly string diffractionStigmatorUnavailabeError = "Diffraction stigmator is unavailable. Projector mode must be diffraction.";
        #region DiffractionStigmatorSet
        
        /// <summary>
        /// The same out-of-range pairs as for the objective stigmator, now under diffraction mode,
        /// which the diffraction stigmator requires.
        /// </summary>
        [TestCase(1.001, 1.001)]
        [TestCase(0.000,-1.0001)]
        public void DiffractionStigmatorSet_OutOfRange_Throws(double x, double y)
        {
            columnMode.ProjectorMode = Rendario.SharedObjects.ProjectorMode.Diffraction;
            Assert.Throws<ArgumentOutOfRangeException>(() =>
            {
                stigmatorsImplementation.DiffractionStigmator = new Point(x , y);
            });
        }
        
        [Test]
        public void DiffractionStigmatorSet_ProjectorNotInDiffraction_Throws()
        {
            // This is the reverse of the objective case: imaging mode makes the diffraction
            // stigmator unavailable.
            columnMode.ProjectorMode = Rendario.SharedObjects.ProjectorMode.Imaging;
            ApplicationServerException exception = Assert.Throws<ApplicationServerException>(() =>
            {
                stigmatorsImplementation.DiffractionStigmator = new Point(0, 0);
            });
            
            Assert.AreEqual(exception?.Message, diffractionStigmatorUnavailabeError);
        }
        #endregion
        #region DiffractionStigmatorGet
        
        [Test]
        public void DiffractionStigmatorGet_ProjectorNotInDiffraction_Throws()
        {
            columnMode.ProjectorMode = Rendario.SharedObjects.ProjectorMode.Imaging;
            ApplicationServerException exception = Assert.Throws<ApplicationServerException>(() =>
            {
                // The getter must enforce the same projector mode rule as the setter.
                _ = stigmatorsImplementation.DiffractionStigmator;
            });
            
            Assert.AreEqual(exception?.Message, diffractionStigmatorUnavailabeError);
        }

        #endregion

        // Condenser stigmator
        private readonly string condenserStigmatorUnavailabeError = "System doesn't have condenser stigmator.";
        #region CondenserStigmatorSet
        
        [TestCase(1.001, 1.001)]
        [TestCase(0.000,-1.0001)]
        public void CondenserStigmatorSet_OutOfRange_Throws(double x, double y)
        {
            // Condenser availability comes only from this illumination flag; the projector mode is
            // left as SetUp created it.
            serverContext.MicroscopeOmp.Column.Optics.Illumination.HasCondenserStigmator.Returns(true);
            Assert.Throws<ArgumentOutOfRangeException>(() =>
            {
                stigmatorsImplementation.CondenserStigmator = new Point(x , y);
            });
        }
        
        [Test]
        public void CondenserStigmatorSet_NotAvailable_Throws()
        {
            // With the flag false, even an in-range point must be refused with the "doesn't have"
            // message.
            serverContext.MicroscopeOmp.Column.Optics.Illumination.HasCondenserStigmator.Returns(false);
            ApplicationServerException exception = Assert.Throws<ApplicationServerException>(() =>
            {
                stigmatorsImplementation.CondenserStigmator = new Point(0, 0);
            });
            
            Assert.AreEqual(exception?.Message, condenserStigmatorUnavailabeError);
        }
        #endregion
        #region CondenserStigmatorGet
        
        [Test]
        public void CondenserStigmatorGet_NotAvailable_Throws()
        {
            serverContext.MicroscopeOmp.Column.Optics.Illumination.HasCondenserStigmator.Returns(false);
            ApplicationServerException exception = Assert.Throws<ApplicationServerException>(() =>
            {
                // Reading is refused too, so the flag gates both directions.
                _ = stigmatorsImplementation.CondenserStigmator;
            });
            
            Assert.AreEqual(exception?.Message, condenserStigmatorUnavailabeError);
        }

        #endregion

        // Gun stigmator
        private readonly string gunStigmatorUnavailabeError = "System doesn't have gun stigmator.";
        #region GunStigmatorSet
        
        [TestCase(1.001, 1.001)]
        [TestCase(0.000,-1.0001)]
        public void GunStigmatorSet_OutOfRange_Throws(double x, double y)
        {
            // The gun stigmator has its own flag, separate from the condenser one, so only
            // HasGunStigmator is stubbed.
            serverContext.MicroscopeOmp.Column.Optics.Illumination.HasGunStigmator.Returns(true);
            Assert.Throws<ArgumentOutOfRangeException>(() =>
            {
                stigmatorsImplementation.GunStigmator = new Point(x , y);
            });
        }
        
        [Test]
        public void GunStigmatorSet_NotAvailable_Throws()
        {
            // An in-range point with the flag false isolates the availability check for the gun
            // stigmator.
            serverContext.MicroscopeOmp.Column.Optics.Illumination.HasGunStigmator.Returns(false);
            ApplicationServerException exception = Assert.Throws<ApplicationServerException>(() =>
            {
                stigmatorsImplementation.GunStigmator = new Point(0, 0);
            });
            
            Assert.AreEqual(exception?.Message, gunStigmatorUnavailabeError);
        }
        #endregion
        #region GunStigmatorGet
        
        [Test]
        public void GunStigmatorGet_NotAvailable_Throws()
        {
            serverContext.MicroscopeOmp.Column.Optics.Illumination.HasGunStigmator.Returns(false);
            ApplicationServerException exception = Assert.Throws<ApplicationServerException>(() =>
            {
                // The gun getter must also throw when the flag is false, not just the setter.
                _ = stigmatorsImplementation.GunStigmator;
            });
            
            Assert.AreEqual(exception?.Message, gunStigmatorUnavailabeError);
        }

        #endregion
    }
}
