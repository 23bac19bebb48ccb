/*
 * Tests for EdsStreamTaskConverter.ConvertSettings, with the STEM settings converter as a
 * substitute and the detector and segment-name collaborators left as bare substitutes. One test
 * checks that the incoming settings reach the STEM converter, and a parameterised test checks that
 * a frame count below one is rejected with InvalidOperationException.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors.MultiSegment;

using Rendario.Applications.Common.Omp.Interface;

using NSubstitute;

using NUnit.Framework;

using System;
using System.Collections.Generic;
using System.Drawing;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities.Analysis
{
    [TestFixture]
    public class EdsStreamTaskConverterTests
    {
        private EdsStreamTaskConverter edsStreamTaskConverter;
        private IStemSettingsConverter stemSettingsConverter;

        [SetUp]
        public void SetUp()
        {
            stemSettingsConverter = Substitute.For<IStemSettingsConverter>();
            // The stub returns a STEM settings object with one detector and no segments, so
            // ConvertSettings gets a usable value back from this collaborator instead of the
            // substitute's default.
            stemSettingsConverter.ConvertStemSettings(Arg.Any<EdsStreamSettings>()).Returns(
                new StemSettings(new[]
                {
                    new StemDetectorSetting(Substitute.For<IStemDetector>(), (IReadOnlyList<string>)null)
                }, 100, 1, false, (RectangleF?)null));

            edsStreamTaskConverter = new EdsStreamTaskConverter(
                Substitute.For<IEdsDetectorProvider>(),
                Substitute.For<IEdsSegmentNameConverter>(),
                stemSettingsConverter);
        }

        [Test]
        public void ConvertSettings_ConvertsStemSettings()
        {
            // One frame lies on the accepted side of the bound tested below, so this call is
            // expected to finish without throwing.
            var settings = new EdsStreamSettings
            {
                NumberOfFrames = 1
            };

            edsStreamTaskConverter.ConvertSettings(settings);

            // Checks that the same settings instance is forwarded exactly once.
            stemSettingsConverter.Received(1).ConvertStemSettings(settings);
        }

        /// <summary>
        /// Zero tests the boundary itself and -2 a plainly negative count; both must throw.
        /// </summary>
        [TestCase(0)]
        [TestCase(-2)]
        public void ConvertSettings_WhenNumberOfFramesIsLessThanOne_ThrowsInvalidOperationException(int numberOfFrames)
        {
            var edsStreamSettings = new EdsStreamSettings()
            {
                NumberOfFrames = numberOfFrames
            };

            Assert.Throws<InvalidOperationException>(() => edsStreamTaskConverter.ConvertSettings(edsStreamSettings));
        }
    }
}
