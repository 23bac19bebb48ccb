/*
 * Checks that converting single-acquisition EDS settings leaves DetectorSegmentIds null when the
 * incoming settings carry no detector segments, rather than producing an empty list. Both
 * converter dependencies are unconfigured substitutes.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Analysis.Eds;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Analysis.Eds;

[TestFixture]
public class SingleAcquisitionSettingsConverterTests
{
    private SingleAcquisitionSettingsConverter singleAcquisitionSettingsConverter;

    [SetUp]
    public void SetUp()
    {
        singleAcquisitionSettingsConverter = new SingleAcquisitionSettingsConverter(
            Substitute.For<IEdsDetectorProvider>(),
            Substitute.For<IEdsSegmentNameConverter>());
    }
    
    [Test]
    public void ConvertSettings_WhenDetectorSegmentsAreNull_DetectorSegmentIdsAreNull()
    {
        // The last constructor argument is the null segment list under test; the other values only
        // need to let conversion finish.
        var edsAcquisitionSettings = new EdsAcquisitionSettings("Detector", 1, 1, 1, "LiveTime", null);
        var settings = singleAcquisitionSettingsConverter.ConvertSettings(edsAcquisitionSettings);
        Assert.That(settings.DetectorSegmentIds, Is.Null);
    }
}
