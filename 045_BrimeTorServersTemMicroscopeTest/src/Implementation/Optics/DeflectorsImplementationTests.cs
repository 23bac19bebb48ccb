/*
 * Tests the guards on the gun deflector setters of the deflectors implementation. One test stubs
 * IsBeamBlanked() to true and expects setting GunTilt to fail with an ApplicationServerException
 * carrying a fixed message. The others set GunTilt or GunShift to points outside the accepted
 * range and expect ArgumentOutOfRangeException. Each test gets a fresh substitute server context
 * from SetUp.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using NSubstitute;
using NUnit.Framework;
using System;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.Optics
{
    [TestFixture]
    public class DeflectorsImplementationTests
    {
        BrimeTor.Servers._TemMicroscope._Optics.DeflectorsImplementation deflectorsImplementation;
        IApplicationServerContext serverContext;

        [SetUp]
        public void SetUp()
        {
            serverContext = Substitute.For<IApplicationServerContext>();
            deflectorsImplementation = new()
            {
                ServerContext = serverContext
            };
        }

        /// <summary>
        /// The point (0, 0) is not among the out-of-range cases, so this failure is put down to the
        /// blanked beam alone.
        /// </summary>
        [Test]
        public void GunTiltSet_WhenBeamIsBlanked_Throws()
        {
            // Arrange
            serverContext.MicroscopeOmp.Column.Optics.IsBeamBlanked().Returns(true);
            // Act
            var exception = Assert.Throws<ApplicationServerException>(() => deflectorsImplementation.GunTilt = new Point(0, 0));
            // Assert
            Assert.AreEqual(exception?.Message, "Gun tilt cannot be set if the beam is blanked.");
        }

        /// <summary>
        /// IsBeamBlanked() is not stubbed and returns false by default, so the blanked guard passes
        /// and the range check decides. The cases put one coordinate just past 1 in size, as in
        /// (1.001, 1.001) and (-1.0001, 0), or put y far below, as in (0, -5).
        /// </summary>
        [TestCase(1.001, 1.001)]
        [TestCase(-1.0001, 0)]
        [TestCase(0, -5)]
        public void GunTiltSet_ValueOutOfRange_Throws(double x, double y)
        {
            // Assert
            Assert.Throws<ArgumentOutOfRangeException>(() =>
            {
                // Act
                deflectorsImplementation.GunTilt = new Point(x, y);
            });
        }

        /// <summary>
        /// Uses the same cases as the tilt test, so both setters are expected to reject the same
        /// points.
        /// </summary>
        [TestCase(1.001, 1.001)]
        [TestCase(-1.0001, 0)]
        [TestCase(0, -5)]
        public void GunShiftSet_ValueOutOfRange_Throws(double x, double y)
        {
            // Assert
            Assert.Throws<ArgumentOutOfRangeException>(() =>
            {
                // Act
                deflectorsImplementation.GunShift = new Point(x, y);
            });
        }
    }
}
