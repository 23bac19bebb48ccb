/*
 * Checks that DetectorNameConverter.ConvertCameraNameInText rewrites every camera name found
 * inside a larger text to its shorter form and leaves the surrounding text as it is.
 */
using BrimeTor.Servers.Implementation.Detectors;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Detectors
{
    [TestFixture]
    public class DetectorNameConverterTests
    {
        private DetectorNameConverter detectorNameConverter;

        [SetUp]
        public void SetUp()
        {
            detectorNameConverter = new DetectorNameConverter();
        }

        /// <summary>
        /// The first case has the name inside a property path. The second has three copies split by
        /// a newline and a tab, so every match must be replaced, not just the first.
        /// </summary>
        [TestCase("Detector[BM-CetaAton].Value", "Detector[BM-Ceta].Value")]
        [TestCase("BM-Empad3S\nBM-Empad3S\tBM-Empad3S", "BM-Empad\nBM-Empad\tBM-Empad")]
        public void ConvertCameraNameInText_ConvertsEveryOccurence(string text, string expectedOutput)
        {
            Assert.AreEqual(expectedOutput, detectorNameConverter.ConvertCameraNameInText(text));
        }
    }
}
