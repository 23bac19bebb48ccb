/*
 * Checks how SpectrumImageStorageSettings derives its pixel scan area from task settings. With no
 * scan rectangle the area is size by size pixels. With a relative RectangleF, each of X, Y, Width
 * and Height is multiplied by the size. The helper builds full task settings from substitutes and
 * fixed values, so only size and the optional rectangle vary.
 */
using System.Collections.Generic;
using System.Drawing;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using BrimeTor.Servers.Implementation.Analysis.Storage;
using BrimeTor.Servers.Implementation.Files.Emd;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NUnit.Framework;
using Assert = NUnit.Framework.Assert;

namespace BrimeTor.Servers.Implementation.Tests.Analysis.Storage;

[TestFixture]
public class SpectrumImageStorageSettingsTests
{
    /// <summary>
    /// Defaults to a 100-pixel size with no scan rectangle; the other fixed arguments play no part
    /// in these assertions.
    /// </summary>
    private static SpectrumImageStorageSettings CreateSpectrumImageStorageSettings(int size = 100, RectangleF? rectangleScanArea = null)
    {
        return new SpectrumImageStorageSettings(
            new SpectrumImageTaskSettings(
                new List<StemDetectorSetting>() {
                    new StemDetectorSetting(
                        Substitute.For<IStemDetector>(),
                        new List<string>() { "Segment1", "Segment2", }
                        )
                },
                Substitute.For<ISuperXDetector>(),
                1.0,
                1.0,
                0.1,
                5,
                size,
                true,
                false,
                rectangleScanArea
                ));
    }
    
    [TestCase(100)]
    [TestCase(255)]
    [TestCase(1024)]
    public void ScanAreaInPixels_ReturnsCorrectArea(int size)
    {
        var scanArea = CreateSpectrumImageStorageSettings(size);

        var scanAreaInPixels = scanArea.ScanAreaInPixels;

        Assert.AreEqual(size, scanAreaInPixels.Width);
        Assert.AreEqual(size, scanAreaInPixels.Height);
    }

    /// <summary>
    /// With size 100, (0.5, 0.5) becomes 50 by 50 and (0.25, 0.5) becomes 25 by 50. Offset 0.25
    /// with extent 0.75 becomes X=25, Y=25, Width=75, Height=75, so width is scaled on its own
    /// rather than taken from a right edge.
    /// </summary>
    private static IEnumerable<object> ScanAreaTestCases
    {
        get
        {
            yield return new object[] { new RectangleF(0, 0, 0.5f, 0.5f), new Rectangle(0, 0, 50, 50) };
            yield return new object[] { new RectangleF(0, 0, 0.25f, 0.5f), new Rectangle(0, 0, 25, 50) };
            yield return new object[] { new RectangleF(0.25f, 0.25f, 0.75f, 0.75f), new Rectangle(25, 25, 75, 75) };
        }
    }

    [TestCaseSource(nameof(ScanAreaTestCases))]
    public void ScanAreaInPixels_WhenScanAreaIsDefined_ReturnsCorrectArea(RectangleF scanArea, Rectangle expectedRectangle)
    {
        var storageSettings = CreateSpectrumImageStorageSettings(rectangleScanArea: scanArea);

        var scanAreaInPixels = storageSettings.ScanAreaInPixels;

        Assert.AreEqual(expectedRectangle, scanAreaInPixels);
    }
}
