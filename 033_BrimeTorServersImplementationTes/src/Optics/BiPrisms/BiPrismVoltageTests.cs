/*
 * Tests the Value setter of BiPrismVoltage the same way, with a fresh instance over an NSubstitute
 * IBiprism per test. VoltageState and the Voltage setter are scripted to cover a rejected voltage,
 * a disabled voltage and a device that never confirms.
 */
using System;
using BrimeTor.Servers.Implementation.Optics.BiPrisms;
using BrimeTor.Servers.Implementation.Services;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using NSubstitute;
using NSubstitute.Extensions;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Optics.BiPrisms
{
    [TestFixture]
    public class BiPrismVoltageTests
    {
        private IConfigurationService configurationService;
        private IBiprism ompBiPrism;
        private BiPrismVoltage biPrismVoltage;
        
        [SetUp]
        public void SetUp()
        {
            configurationService = Substitute.For<IConfigurationService>();
            // The 50 ms timeout keeps the wait in SetVoltage_EventNotReceived_Throws short.
            configurationService.BiPrismTimeout.Returns(TimeSpan.FromMilliseconds(50));

            ompBiPrism = Substitute.For<IBiprism>();
            biPrismVoltage = new BiPrismVoltage(ompBiPrism, configurationService);
        }
        
        [Test]
        public void SetVoltage_OutOfRange_ThrowsArgumentOutOfRange()
        {
            ompBiPrism.VoltageState.Returns(BiprismVoltageState.EnabledAndAvailable);
            // Only a set of exactly 100 throws ArgumentException, and the setter must rethrow it
            // as ArgumentOutOfRangeException whose message names 100.
            ompBiPrism
                .When(x => x.Voltage = 100)
                .Do(_ => throw new ArgumentException("Voltage is not in range"));
            
            var exception = Assert.Throws<ArgumentOutOfRangeException>(() => biPrismVoltage.Value = 100);
            Assert.AreEqual($"BiPrism voltage is out of range: {100}.", exception?.Message);
        }

        [Test]
        public void SetVoltage_Disabled_ThrowsInvalidOperation()
        {
            // A disabled voltage must yield InvalidOperationException even for 0, with no Voltage
            // setter behaviour scripted.
            ompBiPrism.VoltageState.Returns(BiprismVoltageState.DisabledAndUnavailable);
            
            var exception = Assert.Throws<InvalidOperationException>(() => biPrismVoltage.Value = 0);
            Assert.AreEqual("BiPrism voltage is disabled.", exception?.Message);
        }
        
        [Test]
        public void SetVoltage_EventNotReceived_Throws()
        {
            ompBiPrism.VoltageState.Returns(BiprismVoltageState.EnabledAndAvailable);
            // Here the Voltage setter accepts 0 but nothing signals completion, so the setter must
            // throw TimeoutException once the 50 ms run out.
            var exception = Assert.Throws<TimeoutException>(() => biPrismVoltage.Value = 0);
            Assert.AreEqual("BiPrism did not set voltage in time.", exception?.Message);
        }
    }
}
