/*
 * Checks that SpectrumAcquisitionTask validates its exposure settings against the limits reported
 * by the detector's multi-EELS exposure settings and creates one EELS spectrum accessor when it is
 * constructed. Also checks that RunAcquisition unblanks the beam only if it was blanked and
 * notifies the accessor when acquisition finishes. Each data event raised on the accessor adds one
 * result and one metadata collection. SetUp builds a chain of substitutes: detector IOMSource,
 * then acquisition factory, then a single acquisition mode, then multi-EELS exposure settings.
 * These limits are what the error messages in the tests refer to.
 */
using System;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eels.Spectrum;
using Rendario.Applications.Common.Omp.Interface;
using Iom4AcquisitionRCW;
using IAcquisitionFactory = Iom4AcquisitionRCW.IAcquisitionFactory;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Tasks.Eels.Spectrum;

[TestFixture]
public class SpectrumAcquisitionTaskTests
{
    /// <summary>
    /// Fields are recreated by SetUp before every test, so Received counts and configured returns
    /// never leak between tests.
    /// </summary>
    private IEelsDetector eelsDetector;
    private IDataAccessorFactory dataAccessorFactory;
    private IMetadataCollector metadataCollector;
    private IOptics optics;

    [SetUp]
    public void SetUp()
    {
        var eels = Substitute.For<IExposureSettingsMultiEELS>();
        // These limits give allowed ranges of 1 to 2 frames, at most 3 exposures, and exposure
        // times from 0 to 5.
        eels.MaximumNumberOfFramesToAverage.Returns(2u);
        eels.MaximumNumberOfEnergyOffsets.Returns(3u);
        eels.SupportedFrameExposureTimeRange.Returns(new RangeDouble{minimum = 0, maximum = 5});
        // One substitute implements three interfaces. This lets the casts below configure exposure
        // creation and acquisition control on the same object that the factory returns.
        var acquisitionMode = Substitute.For<ISingleAcquisition, IExposureSettings, IAcquisitionControl>();
        var exposureSettings = (IExposureSettings)acquisitionMode;
        var iid = typeof(IExposureSettingsMultiEELS).GUID;
        // The GUID is passed by ref and matched by value, so asking for the multi-EELS interface
        // yields the limits configured above.
        exposureSettings.CreateExposureSettings(ref iid).Returns(eels);
        var acquisitionControl = (IAcquisitionControl)acquisitionMode;
        // Start is set to return a tracker substitute.
        acquisitionControl.Start().Returns(Substitute.For<IAcquisitionControlTracker>());
        var acquisitionFactory = Substitute.For<IAcquisitionFactory>();
        var accFactory = acquisitionFactory;
        // iid still holds the multi-EELS GUID at this point, so it is set to the
        // ISingleAcquisition GUID before each ref call.
        iid = typeof(ISingleAcquisition).GUID;
        accFactory.SupportsAcquisitionMode(ref iid).Returns(true);
        var accFactory2 = acquisitionFactory;
        iid = typeof(ISingleAcquisition).GUID;
        accFactory2.CreateAcquisitionMode(ref iid).Returns(acquisitionMode);
        eelsDetector = Substitute.For<IEelsDetector>();
        eelsDetector.IOMSource.Returns(acquisitionFactory);
        dataAccessorFactory = Substitute.For<IDataAccessorFactory>();
        metadataCollector = Substitute.For<IMetadataCollector>();
        optics = Substitute.For<IOptics>();
    }

    private SpectrumAcquisitionTask CreateSpectrumAcquisitionTask(SpectrumAcquisitionTaskSettings settings)
    {
        return new SpectrumAcquisitionTask(settings, dataAccessorFactory, metadataCollector, optics);
    }

    /// <summary>
    /// The same ExposureSettings is repeated numberOfExposures times. The defaults of 1, 1, 100 and
    /// 1 all fall inside the limits above.
    /// </summary>
    private SpectrumAcquisitionTaskSettings CreateSettings(double exposureTime = 1, int framesToAverage = 1, double driftTubeEnergyOffset = 100, int numberOfExposures = 1)
    {
        return new SpectrumAcquisitionTaskSettings(eelsDetector, Enumerable.Repeat(new ExposureSettings(exposureTime, framesToAverage, driftTubeEnergyOffset), numberOfExposures));
    }

    [Test]
    public void CreateSpectrumAcquisitionTask_CreatesEdsSpectrumAccessor()
    {
        CreateSpectrumAcquisitionTask(CreateSettings(exposureTime: 1, framesToAverage: 1, driftTubeEnergyOffset: 100));

        dataAccessorFactory.Received(1).CreateEelsSpectrumAccessor(Arg.Any<object>());
    }

    /// <summary>
    /// 0 and -4 are below the minimum of 1, and 3 is above the maximum of 2 frames.
    /// </summary>
    [TestCase(0)]
    [TestCase(3)]
    [TestCase(-4)]
    public void CreateSpectrumAcquisitionTask_WhenNumberOfFramesOutOfRange_Throws(int framesValue)
    {
        var exception = Assert.Throws<NotSupportedException>(() => CreateSpectrumAcquisitionTask(CreateSettings(exposureTime: 1, framesToAverage: framesValue, driftTubeEnergyOffset: 100)));

        Assert.AreEqual(exception?.Message, "Frames to average must be between 1 and 2, inclusive.");
    }

    /// <summary>
    /// Only negative offsets are exercised here.
    /// </summary>
    [TestCase(-50)]
    [TestCase(-1)]
    public void CreateSpectrumAcquisitionTask_WhenDriftTubeEnergyOffsetIsNegative_Throws(double driftTubeEnergyOffset)
    {
        var exception = Assert.Throws<NotSupportedException>(() => CreateSpectrumAcquisitionTask(CreateSettings(exposureTime: 1, framesToAverage: 1, driftTubeEnergyOffset: driftTubeEnergyOffset)));

        Assert.AreEqual(exception?.Message, "Drift tube energy offset must be greater than 0.");
    }

    /// <summary>
    /// -1 is below 0 and 6 is above 5, the bounds of the configured exposure time range.
    /// </summary>
    [TestCase(-1)]
    [TestCase(6)]
    public void CreateSpectrumAcquisitionTask_WhenExposureTimeOutOfRange_Throws(double exposureTime)
    {
        var exception = Assert.Throws<NotSupportedException>(() => CreateSpectrumAcquisitionTask(CreateSettings(exposureTime: exposureTime, framesToAverage: 1, driftTubeEnergyOffset: 100)));

        Assert.AreEqual(exception?.Message, "Exposure time must be between 0 and 5, inclusive.");
    }

    /// <summary>
    /// Both values exceed the 3 energy offsets the detector reports.
    /// </summary>
    [TestCase(4)]
    [TestCase(10)]
    public void CreateSpectrumAcquisitionTask_WhenNumberOfExposuresIsExceeded_Throws(int numberOfExposures)
    {
        var exception = Assert.Throws<NotSupportedException>(() => CreateSpectrumAcquisitionTask(CreateSettings(exposureTime: 1, framesToAverage: 1, driftTubeEnergyOffset: 100, numberOfExposures: numberOfExposures)));

        Assert.AreEqual(exception?.Message, "Number of exposures can't exceed 3.");
    }

    /// <summary>
    /// An empty sequence fails with InvalidOperationException, not the NotSupportedException used
    /// for the range checks.
    /// </summary>
    [Test]
    public void CreateSpectrumAcquisitionTask_WhenNumberOfExposuresIsZero_Throws()
    {
        var exception = Assert.Throws<InvalidOperationException>(() => CreateSpectrumAcquisitionTask(CreateSettings(exposureTime: 1, framesToAverage: 1, driftTubeEnergyOffset: 100, numberOfExposures: 0)));

        Assert.AreEqual(exception?.Message, "Exposure settings must have at least one element.");
    }

    [Test]
    public void RunAcquisition_WhenBeamIsBlanked_UnblanksBeam()
    {
        // Without this setup the substitute returns false, which is the case the next test depends
        // on.
        optics.IsBeamBlanked().Returns(true);
        var spectrumAcquisitionTask = CreateSpectrumAcquisitionTask(CreateSettings());

        spectrumAcquisitionTask.RunAcquisition();

        optics.Received(1).UnblankBeam();
    }

    [Test]
    public void RunAcquisition_WhenBeamIsNotBlanked_DoesNotUnblankBeam()
    {
        var spectrumAcquisitionTask = CreateSpectrumAcquisitionTask(CreateSettings());

        spectrumAcquisitionTask.RunAcquisition();

        optics.DidNotReceive().UnblankBeam();
    }

    [Test]
    public void RunAcquisition_WhenAcquisitionFinishes_NotifiesAccessors()
    {
        var dataAccessor = Substitute.For<INotifiableDataAccessor>();
        // The task subscribes to the accessor that the factory returns, so events raised on this
        // substitute reach the task.
        dataAccessorFactory.CreateEelsSpectrumAccessor(Arg.Any<object>()).Returns(dataAccessor);
        var spectrumAcquisitionTask = CreateSpectrumAcquisitionTask(CreateSettings());

        spectrumAcquisitionTask.RunAcquisition();

        dataAccessor.Received(1).NotifyAcquisitionFinished();
    }

    [Test]
    public void WhenDataAccessorReceivesData_ResultsAreUpdated()
    {
        var dataAccessor = Substitute.For<INotifiableDataAccessor>();
        dataAccessorFactory.CreateEelsSpectrumAccessor(Arg.Any<object>()).Returns(dataAccessor);
        var spectrumAcquisitionTask = CreateSpectrumAcquisitionTask(CreateSettings());

        // The spectrum and metadata are null, yet each event is still expected to add exactly one
        // result.
        dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(new EelsSpectrumAccess((EelsSpectrum)null, (DynamicMetadata)null));

        Assert.AreEqual(1, spectrumAcquisitionTask.Results.Count);

        dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(new EelsSpectrumAccess((EelsSpectrum)null, (DynamicMetadata)null));

        Assert.AreEqual(2, spectrumAcquisitionTask.Results.Count);
    }

    [Test]
    public void WhenDataAccessorReceivesData_MetadataAreCollected()
    {
        var dataAccessor = Substitute.For<INotifiableDataAccessor>();
        dataAccessorFactory.CreateEelsSpectrumAccessor(Arg.Any<object>()).Returns(dataAccessor);
        var spectrumAcquisitionTask = CreateSpectrumAcquisitionTask(CreateSettings());

        dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(new EelsSpectrumAccess((EelsSpectrum)null, (DynamicMetadata)null));

        dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(new EelsSpectrumAccess((EelsSpectrum)null, (DynamicMetadata)null));

        // Two events lead to two metadata collections, one per received spectrum.
        metadataCollector.Received(2).CollectMetadata(Arg.Any<DynamicMetadata>(), Arg.Any<string>());
    }
}
