/*
 * Tests SingleEdsTaskConverter.ConvertSettings, building it from three bare substitutes and
 * checking that acquisition settings without detector segments produce a result whose
 * DetectorSegmentIds is null.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors.MultiSegment;

using NSubstitute;

using NUnit.Framework;


using EdsAcquisitionSettings = BrimeTor.Libraries.TemMicroscope.Structures.EdsAcquisitionSettings;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities.Analysis
{
    [TestFixture]
    public class SingleEdsTaskConverterTests
    {
        private SingleEdsTaskConverter singleEdsTaskConverter;

        [SetUp]
        public void SetUp()
        {
            // No collaborator is stubbed, so any call the converter makes on them returns the
            // substitute's default.
            singleEdsTaskConverter = new SingleEdsTaskConverter(
                Substitute.For<IEdsDetectorProvider>(),
                Substitute.For<IEdsSegmentNameConverter>(),
                Substitute.For<IAdornedSpectrumFactory>());
        }

        [Test]
        public void ConvertSettings_WhenDetectorSegmentsAreNull_DetectorSegmentIdsAreNull()
        {
            // The trailing null is the missing segment list; Is.Null fails if the result holds an
            // empty list instead.
            var result = singleEdsTaskConverter.ConvertSettings(new EdsAcquisitionSettings("Detector", 1, 1, 1, "LiveTime", null));

            Assert.That(result.DetectorSegmentIds, Is.Null);
        }
    }
}
