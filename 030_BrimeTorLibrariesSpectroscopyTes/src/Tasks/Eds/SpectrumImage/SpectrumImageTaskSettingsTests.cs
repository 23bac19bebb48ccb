/*
 * Checks how SpectrumImageTaskSettings turns fractional regions into pixel rectangles for a 100 by
 * 100 image, splits detector settings into one entry per segment, and decides whether the drift
 * region differs from the scan region. Every test builds its settings through one helper and
 * changes only the scan region and the drift compensation settings, so any difference in results
 * comes from those two inputs.
 */
using System.Drawing;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Tasks.Eds.SpectrumImage;

[TestFixture]
public class SpectrumImageTaskSettingsTests
{
    /// <summary>
    /// Width and height are both 100, so each expected pixel value below is the fractional
    /// coordinate times 100. A null region or null drift settings is passed on as "not supplied".
    /// </summary>
    private static SpectrumImageTaskSettings CreateSpectrumImageTaskSettings(RectangleF? rectangleScanArea = null, DriftCompensationSettings? driftCompensationSettings = null)
    {
        // A single detector setting carrying two segments is the input that the flattening test
        // expects to be split apart.
        return new SpectrumImageTaskSettings(
            [new StemDetectorSetting(Substitute.For<IStemDetector>(), ["Segment1", "Segment2"])],
            Substitute.For<ISuperXDetector>(),
            width: 100,
            height: 100,
            dwellTime: 0.1,
            dummySignals: 5,
            stepTime: 100,
            enableSparseImaging: true,
            isAdaptiveScanning: false,
            imageRegion: rectangleScanArea,
            driftCompensationSettings: driftCompensationSettings);
    }

    [Test]
    public void FlattenStemDetectorSettings_ReturnsCorrectSettings()
    {
        var settings = CreateSpectrumImageTaskSettings();

        // One setting with two segments should come back as two settings, each holding exactly one
        // segment, with the segment order kept.
        var stemDetectorSetting = settings.FlattenStemDetectorSettings().ToList();

        Assert.AreEqual(2, stemDetectorSetting.Count);
        Assert.AreEqual("Segment1", stemDetectorSetting[0].Segments.Single());
        Assert.AreEqual("Segment2", stemDetectorSetting[1].Segments.Single());
    }

    /// <summary>
    /// In the second case 0.1, 0.3, 0.5 and 0.7 times 100 give 10, 30, 50 and 70. The first case
    /// uses the full unit rectangle, which maps to the whole image.
    /// </summary>
    [TestCase(0, 0, 1, 1, 0, 0, 100, 100)]
    [TestCase(0.1f, 0.3f, 0.5f, 0.7f, 10, 30, 50, 70)]
    public void GetScanAreaInPixels_ReturnsCorrectArea(
        float x, float y, float width, float height,
        int expectedX, int expectedY, int expectedWidth, int expectedHeight)
    {
        var settings = CreateSpectrumImageTaskSettings(new RectangleF(x, y, width, height));

        var scanArea = settings.GetScanAreaInPixels();

        Assert.AreEqual(expectedX, scanArea.X);
        Assert.AreEqual(expectedY, scanArea.Y);
        Assert.AreEqual(expectedWidth, scanArea.Width);
        Assert.AreEqual(expectedHeight, scanArea.Height);
    }

    /// <summary>
    /// With no region supplied, the scan area is expected to be the whole 100 by 100 image at the
    /// origin.
    /// </summary>
    [Test]
    public void GetScanAreaInPixels_WhenNoRegion_ReturnsSize()
    {
        var settings = CreateSpectrumImageTaskSettings();

        var scanArea = settings.GetScanAreaInPixels();

        Assert.AreEqual(0, scanArea.X);
        Assert.AreEqual(0, scanArea.Y);
        Assert.AreEqual(100, scanArea.Width);
        Assert.AreEqual(100, scanArea.Height);
    }

    /// <summary>
    /// These are the same fractional cases as the scan area test, applied to the drift compensation
    /// region instead.
    /// </summary>
    [TestCase(0, 0, 1, 1, 0, 0, 100, 100)]
    [TestCase(0.1f, 0.3f, 0.5f, 0.7f, 10, 30, 50, 70)]
    public void GetDriftScanAreaInPixels_ReturnsCorrectArea(
        float x, float y, float width, float height,
        int expectedX, int expectedY, int expectedWidth, int expectedHeight)
    {
        var driftCompensationSettings = new DriftCompensationSettings(new RectangleF(x, y, width, height));
        var settings = CreateSpectrumImageTaskSettings(driftCompensationSettings: driftCompensationSettings);

        var driftScanArea = settings.GetDriftScanAreaInPixels();

        // The result is nullable and must have a value whenever drift compensation settings are
        // present.
        Assert.NotNull(driftScanArea);
        Assert.AreEqual(expectedX, driftScanArea.Value.X);
        Assert.AreEqual(expectedY, driftScanArea.Value.Y);
        Assert.AreEqual(expectedWidth, driftScanArea.Value.Width);
        Assert.AreEqual(expectedHeight, driftScanArea.Value.Height);
    }

    /// <summary>
    /// When no drift compensation settings are supplied at all, no drift area is produced.
    /// </summary>
    [Test]
    public void GetDriftAreaInPixels_WhenNoDriftSettings_ReturnsNull()
    {
        var settings = CreateSpectrumImageTaskSettings();

        var driftArea = settings.GetDriftScanAreaInPixels();

        Assert.Null(driftArea);
    }

    /// <summary>
    /// Drift settings built without a region are expected to cover the whole 100 by 100 image
    /// rather than give null. Only settings that are missing entirely give null.
    /// </summary>
    [Test]
    public void GetDriftAreaInPixels_WhenNoRegion_ReturnsNull()
    {
        var driftCompensationSettings = new DriftCompensationSettings();
        var settings = CreateSpectrumImageTaskSettings(driftCompensationSettings: driftCompensationSettings);

        var driftArea = settings.GetDriftScanAreaInPixels();

        Assert.NotNull(driftArea);
        Assert.AreEqual(0, driftArea.Value.X);
        Assert.AreEqual(0, driftArea.Value.Y);
        Assert.AreEqual(100, driftArea.Value.Width);
        Assert.AreEqual(100, driftArea.Value.Height);
    }

    /// <summary>
    /// Only the drift region is set here. A missing scan region next to a set drift region counts
    /// as different.
    /// </summary>
    [Test]
    public void IsDriftAreaDifferent_WhenScanRegionEmpty_ReturnsTrue()
    {
        var driftCompensationSettings = new DriftCompensationSettings(new RectangleF(0.1f, 0.3f, 0.5f, 0.7f));
        var settings = CreateSpectrumImageTaskSettings(driftCompensationSettings: driftCompensationSettings);

        Assert.True(settings.IsDriftAreaDifferent());
    }

    [Test]
    public void IsDriftAreaDifferent_WhenDriftRegionEmpty_ReturnsTrue()
    {
        var settings = CreateSpectrumImageTaskSettings(rectangleScanArea: new RectangleF(0.1f, 0.3f, 0.5f, 0.7f), driftCompensationSettings: new DriftCompensationSettings());

        Assert.True(settings.IsDriftAreaDifferent());
    }

    /// <summary>
    /// When neither region is set, the two count as the same.
    /// </summary>
    [Test]
    public void IsDriftAreaDifferent_WhenBothRegionsEmpty_ReturnsFalse()
    {
        var driftCompensationSettings = new DriftCompensationSettings();
        var settings = CreateSpectrumImageTaskSettings(driftCompensationSettings: driftCompensationSettings);

        Assert.False(settings.IsDriftAreaDifferent());
    }

    /// <summary>
    /// The two rectangles are separate instances with equal values, so equality is judged by value,
    /// not by reference.
    /// </summary>
    [Test]
    public void IsDriftAreaDifferent_WhenBothRegionsEqual_ReturnsFalse()
    {
        var settings = CreateSpectrumImageTaskSettings(new RectangleF(0.1f, 0.3f, 0.5f, 0.7f), new DriftCompensationSettings(new RectangleF(0.1f, 0.3f, 0.5f, 0.7f)));

        Assert.False(settings.IsDriftAreaDifferent());
    }

    [Test]
    public void IsDriftAreaDifferent_WhenBothRegionsDifferent_ReturnsTrue()
    {
        var settings = CreateSpectrumImageTaskSettings(new RectangleF(0.1f, 0.3f, 0.5f, 0.7f), new DriftCompensationSettings(new RectangleF(0.2f, 0.4f, 0.6f, 0.8f)));

        Assert.True(settings.IsDriftAreaDifferent());
    }
}
