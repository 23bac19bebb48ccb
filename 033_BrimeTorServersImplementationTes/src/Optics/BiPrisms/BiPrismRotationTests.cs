/*
 * Tests the Value setter of BiPrismRotation against an NSubstitute IBiprism whose RotationState
 * and Angle setter each test scripts. SetUp builds a fresh rotation over the substitute for every
 * test. The tests then check how the setter reacts to a rejected angle, a disabled state, an
 * unchanged angle and a device that never confirms the move.
 */
using System;
using BrimeTor.Servers.Implementation.Optics.BiPrisms;
using BrimeTor.Servers.Implementation.Services;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Optics.BiPrisms
{
    [TestFixture]
    public class BiPrismRotationTests
    {
        private IConfigurationService configurationService;
        private IBiprism ompBiPrism;
        private BiPrismRotation biPrismRotation;
        
        [SetUp]
        public void SetUp()
        {
            configurationService = Substitute.For<IConfigurationService>();
            // The 50 ms timeout bounds how long the no-confirmation test waits before it gets its
            // TimeoutException.
            configurationService.BiPrismTimeout.Returns(TimeSpan.FromMilliseconds(50));

            ompBiPrism = Substitute.For<IBiprism>();
            biPrismRotation = new BiPrismRotation(ompBiPrism, configurationService);
        }
        
        [Test]
        public void SetRotation_OutOfRange_ThrowsArgumentOutOfRange()
        {
            ompBiPrism.RotationState.Returns(BiprismRotationState.EnabledAndAvailable);
            // The substitute throws ArgumentException only when Angle is set to exactly 20, and
            // the setter is expected to rethrow it as ArgumentOutOfRangeException whose message
            // names 20.
            ompBiPrism
                .When(x => x.Angle = 20)
                .Do(_ => throw new ArgumentException("Rotation is not in the range"));
            
            var exception = Assert.Throws<ArgumentOutOfRangeException>(() => biPrismRotation.Value = 20);
            Assert.AreEqual($"BiPrism rotation angle is out of range: {20}.", exception?.Message);
        }

        [Test]
        public void SetRotation_Disabled_ThrowsInvalidOperation()
        {
            // The disabled state alone must make the setter throw InvalidOperationException, since
            // no Angle behaviour is scripted here.
            ompBiPrism.RotationState.Returns(BiprismRotationState.DisabledAndUnavailable);
            
            var exception = Assert.Throws<InvalidOperationException>(() => biPrismRotation.Value = 0);
            Assert.AreEqual("BiPrism rotation is disabled.", exception?.Message);
        }

        [Test]
        public void SetRotation_IgnoresSameAngle()
        {
            ompBiPrism.RotationState.Returns(BiprismRotationState.EnabledAndAvailable);
            ompBiPrism
                .When(x => x.Angle = Arg.Any<double>())
                .Do(_ => throw new ArgumentException("Absolute Angle requested is same as current Angle"));

            // Every Angle set throws here, and the 50 ms timeout would also raise an exception, so
            // the test passes only if writing back the current value returns without error.
            biPrismRotation.Value = biPrismRotation.Value;
        }
        
        [Test]
        public void Rotate_EventNotReceived_Throws()
        {
            ompBiPrism.RotationState.Returns(BiprismRotationState.EnabledAndAvailable);
            // Nothing on the substitute signals that the move finished, so setting 1 must end in
            // TimeoutException once the 50 ms run out.
            var exception = Assert.Throws<TimeoutException>(() => biPrismRotation.Value = 1);
            Assert.AreEqual("BiPrism did not set angle in time.", exception?.Message);
        }
    }
}
