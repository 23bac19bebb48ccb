/*
 * Checks how EDS spectrum image settings become a task. The converter must pass STEM settings to
 * IStemSettingsConverter exactly once, reject frame counts below one and invalid
 * drift-compensation regions with InvalidOperationException, default null save flags to true, and
 * carry a relative drift region over as a RectangleF scan area. SetUp stubs the STEM converter
 * with a fixed result, so conversion can run with otherwise default settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Acquisition;
using BrimeTor.Servers.Implementation.Analysis.Eds;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using static NUnit.Framework.Assert;
using Rectangle = BrimeTor.Libraries.TemMicroscope.Structures.Rectangle;
using Region = BrimeTor.Libraries.TemMicroscope.Structures.Region;
using TestFixtureAttribute = NUnit.Framework.TestFixtureAttribute;
using SetUpAttribute = NUnit.Framework.SetUpAttribute;
using TestAttribute = NUnit.Framework.TestAttribute;
using TestCaseAttribute = NUnit.Framework.TestCaseAttribute;

namespace BrimeTor.Servers.Implementation.Tests.Analysis.Eds;

[TestFixture]
public class SpectrumImageSettingsConverterTests
{
    private SpectrumImageSettingsConverter spectrumImageSettingsConverter;
    private IStemSettingsConverter stemSettingsConverter;

    [SetUp]
    public void SetUp()
    {
        stemSettingsConverter = Substitute.For<IStemSettingsConverter>();
        
        // Gives the converter the same STEM result for any input, so these tests depend only on
        // the EDS fields they set.
        stemSettingsConverter.ConvertStemSettings(Arg.Any<EdsSpectrumImageSettings>())
            .Returns(new StemSettings(
                new List<StemDetectorSetting>()
                {
                    new (Substitute.For<IStemDetector>(), null)
                },
                100,
                1.0,
                false,
                null
                ));
        spectrumImageSettingsConverter = new SpectrumImageSettingsConverter(
            Substitute.For<IEdsDetectorProvider>(),
            Substitute.For<IEdsSegmentNameConverter>(), 
            stemSettingsConverter);
    }
    
    [Test]
    public void ConvertSettings_ConvertsStemSettings()
    {
        // NumberOfFrames is 1 in every test that expects success, because values below one make
        // ConvertSettings throw.
        var settings = new EdsSpectrumImageSettings
        {
            NumberOfFrames = 1
        };
        spectrumImageSettingsConverter.ConvertSettings(settings);
        // Received(1) fails if ConvertStemSettings was called zero times, more than once, or with
        // an argument not equal to settings.
        stemSettingsConverter
            .Received(1)
            .ConvertStemSettings(settings);
    }

    /// <summary>
    /// Both zero and a negative count hit the lower bound; 1 is the smallest value the other tests
    /// accept.
    /// </summary>
    [TestCase(0)]
    [TestCase(-2)]
    public void ConvertSettings_WhenNumberOfFramesIsLessThanOne_ThrowsInvalidOperationException(int numberOfFrames)
    {
        var settings = new EdsSpectrumImageSettings
        {
            NumberOfFrames = numberOfFrames
        };

        Throws<InvalidOperationException>(() =>
        {
            spectrumImageSettingsConverter.ConvertSettings(settings);
        });
    }
    
    [Test]
    public void ConvertSettings_WhenSaveEdsEventStreamIsNull_SetsToTrue()
    {
        var settings = new EdsSpectrumImageSettings
        {
            NumberOfFrames = 1,
            SaveEdsEventStream = null
        };
        // A null flag means unspecified, and the resulting task must read true.
        var task = spectrumImageSettingsConverter.ConvertSettings(settings);
        IsTrue(task.SaveEdsEventStream);
    }
    
    
    [Test]
    public void ConvertSettings_WhenSaveAllStemImagesIsNUll_SetsToTrue()
    {
        var settings = new EdsSpectrumImageSettings
        {
            NumberOfFrames = 1,
            SaveAllStemImages = null
        };
        var task = spectrumImageSettingsConverter.ConvertSettings(settings);
        IsTrue(task.SaveAllStemImages);
    }

    [Test]
    public void ConvertSettings_WhenRegionIsInvalid_ThrowsInvalidOperationException()
    {
        // Only the width differs from the next test (1.5 here, 1 there), and this region must be
        // rejected.
        var settings = new EdsSpectrumImageSettings
        {
            NumberOfFrames = 1,
            DriftCompensation = new DriftCompensation(new Region("Relative", new Rectangle(0, 0, 1.5, 0.5)))
        };
        Throws<InvalidOperationException>(() =>
        {
            spectrumImageSettingsConverter.ConvertSettings(settings);
        });
    }
    
    [Test]
    public void ConvertSettings_WhenDriftCompensationIsUsed_ConvertsDriftScanArea()
    {
        var settings = new EdsSpectrumImageSettings
        {
            NumberOfFrames = 1,
            DriftCompensation = new DriftCompensation(new Region("Relative", new Rectangle(0.0, 0.0, 1, 0.5)))
        };
        var task = spectrumImageSettingsConverter.ConvertSettings(settings);
        IsNotNull(task.DriftCompensationSettings);
        // The relative rectangle must carry over unchanged as floats: (0, 0, 1, 0.5) stays (0, 0,
        // 1, 0.5f).
        var scanArea = new RectangleF(0, 0, 1, 0.5f);
        AreEqual(scanArea, task.DriftCompensationSettings!.RectangleScanArea);
    }
}
