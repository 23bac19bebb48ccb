/*
 * Checks that ImageCorrector.Run throws NotSupportedException when the phase contrast transfer
 * function target phase sign is a string it does not recognise.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.AutoFunctions;
using BrimeTor.Upc.Interface;
using NSubstitute;
using NUnit.Framework;
using System;

namespace BrimeTor.Servers.Implementation.Tests.AutoFunctions
{
    [TestFixture]
    public class ImageCorrectorTests
    {
        private ImageCorrector imageCorrector;

        [SetUp]
        public void SetUp()
        {
            imageCorrector = new ImageCorrector(Substitute.For<IImageCorrectorTuning>());
        }

        [Test]
        public void Run_InvalidSign_Throws()
        {
            var exception = Assert.Throws<NotSupportedException>(
                () => imageCorrector.Run(new RunImageCorrectorSettings { PhaseContrastTransferFunctionTargetPhaseSign = "Invalid" }));
            // The message must quote the rejected value back between single quotes, so a caller
            // can see which input failed.
            Assert.AreEqual(exception?.Message, "Phase sign 'Invalid' is not supported.");
        }
    }
}
