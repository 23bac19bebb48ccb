/*
 * NUnit tests checking that ApertureCentering.Run rejects its settings with a
 * NotSupportedException, with a different message for an unrecognised aperture mechanism type
 * string and for one left unset. Each test builds a new instance around an NSubstitute mock of
 * IApertureCentering and uses only settings that should be rejected.
 */
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.AutoFunctions;
using BrimeTor.Upc.Interface;
using NSubstitute;
using NUnit.Framework;
using System;

namespace BrimeTor.Servers.Implementation.Tests.AutoFunctions
{
    [TestFixture]
    public class ApertureCenteringTests
    {
        private ApertureCentering apertureCentering;

        [SetUp]
        public void SetUp()
        {
            apertureCentering = new ApertureCentering(Substitute.For<BrimeTor.Upc.Interface.IApertureCentering>());
        }

        [Test]
        public void Run_InvalidApertureMechanism_Throws()
        {
            var exception = Assert.Throws<NotSupportedException>(() => apertureCentering.Run(new RunApertureCenteringSettings { ApertureMechanismType = "Invalid" }));
            // The expected text is passed second here, so a failure report shows the two strings
            // under swapped labels, though the comparison is unaffected.
            Assert.AreEqual(exception?.Message, $"Aperture mechanism type 'Invalid' is not supported.");
        }

        [Test]
        public void Run_NotSelectedApertureMechanismType_Throws()
        {
            // Default-constructed settings leave ApertureMechanismType unset, and this must give
            // the "not selected" message rather than the "not supported" text used for a bad
            // value.
            var exception = Assert.Throws<NotSupportedException>(() => apertureCentering.Run(new RunApertureCenteringSettings()));
            Assert.AreEqual(exception?.Message, $"Aperture mechanism type is not selected.");
        }
    }
}
