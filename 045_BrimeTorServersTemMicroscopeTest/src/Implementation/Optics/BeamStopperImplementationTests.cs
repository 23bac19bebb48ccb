/*
 * Tests that the beam stopper implementation refuses Insert, HalfInsert and Retract when the
 * column reports the stopper as unavailable. Each refusal is expected to be an
 * InvalidOperationException carrying one shared message. SetUp creates a fresh substitute context
 * for each test, and each test stubs the chained MicroscopeOmp.Column.BeamStopper.IsAvailable
 * property to false before calling the operation.
 */
using NSubstitute;
using NUnit.Framework;
using System;

namespace BrimeTor.Servers.TemMicroscope.Tests.Implementation.Optics
{
    [TestFixture]
    public class BeamStopperImplementationTests
    {
        BrimeTor.Servers._TemMicroscope._Optics.BeamStopperImplementation beamStopperImplementation;
        IApplicationServerContext serverContext;
        /// <summary>
        /// All three tests share this expected message, so a change to the message in the
        /// implementation needs one edit here.
        /// </summary>
        private const string BeamStopperNotAvailableMessage = "Beam stopper is not available.";

        [SetUp]
        public void SetUp()
        {
            serverContext = Substitute.For<IApplicationServerContext>();
            beamStopperImplementation = new()
            {
                ServerContext = serverContext,
            };
        }

        /// <summary>
        /// An unstubbed bool on a recursive substitute already returns false, but stubbing it
        /// explicitly keeps the condition under test visible and fixed.
        /// </summary>
        [Test]
        public void Insert_WhenBeamStopperIsNotAvailable_Throws()
        {
            // Arrange
            serverContext.MicroscopeOmp.Column.BeamStopper.IsAvailable.Returns(false);
            // Act
            var exception = Assert.Throws<InvalidOperationException>(() => beamStopperImplementation.Insert());
            // Assert
            Assert.AreEqual(exception?.Message, BeamStopperNotAvailableMessage);
        }

        [Test]
        public void HalfInsert_WhenBeamStopperIsNotAvailable_Throws()
        {
            // Arrange
            serverContext.MicroscopeOmp.Column.BeamStopper.IsAvailable.Returns(false);
            // Act
            var exception = Assert.Throws<InvalidOperationException>(() => beamStopperImplementation.HalfInsert());
            // Assert
            Assert.AreEqual(exception?.Message, BeamStopperNotAvailableMessage);
        }

        [Test]
        public void Retract_WhenBeamStopperIsNotAvailable_Throws()
        {
            // Arrange
            serverContext.MicroscopeOmp.Column.BeamStopper.IsAvailable.Returns(false);
            // Act
            var exception = Assert.Throws<InvalidOperationException>(() => beamStopperImplementation.Retract());
            // Assert
            Assert.AreEqual(exception?.Message, BeamStopperNotAvailableMessage);
        }
    }
}
