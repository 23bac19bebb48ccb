/*
 * Checks that ImageCorrector.Run rejects a phase-contrast-transfer-function target phase sign it
 * does not recognize by throwing NotSupportedException with an exact message, using a corrector
 * built over an NSubstitute tuning stub.
 */
using System;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions;
using BrimeTor.Upc.Interfaces;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities.AutoFunctions
{
    [TestFixture]
    public class ImageCorrectorTests
    {
        private ImageCorrector imageCorrector;

        [SetUp]
        public void SetUp()
        {
            // SetUp runs before each test, so every test gets a new corrector and no state carries
            // between tests.
            imageCorrector = new ImageCorrector(Substitute.For<IImageCorrectorTuning>());
        }

        [Test]
        public void Run_InvalidSign_Throws()
        {
            // Act and Assert
            var exception = Assert.Throws<NotSupportedException>(() =>
                imageCorrector.Run(new TuneImageCorrectorSettings { PhaseContrastTransferFunctionTargetPhaseSign = "Invalid" }));
            Assert.AreEqual(exception?.Message, "Phase sign 'Invalid' is not supported.");
        }
    }
}
