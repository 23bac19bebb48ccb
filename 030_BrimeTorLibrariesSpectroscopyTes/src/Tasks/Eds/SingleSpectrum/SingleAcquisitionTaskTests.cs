/*
 * Tests for the online SingleAcquisitionTask, which is built from settings, a data accessor
 * factory, a metadata converter and optics. Construction checks the selected segment ids, enables
 * or disables each segment context, and creates a raw EDS spectrum accessor. RunAcquisition
 * inserts a retractable detector only when it is not already inserted, unblanks the beam only when
 * it is blanked, and tells the accessor when acquisition has finished. Data arriving at the
 * accessor fills the task's Result. SetUp creates new substitutes for each test, so any member a
 * test does not configure returns NSubstitute's default: false, zero, or an auto-created
 * substitute.
 */
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging.gen.Pipeline;
using NSubstitute;
using NUnit.Framework;
using System;
using System.Collections.Generic;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Tasks.Eds.SingleSpectrum
{
    [TestFixture]
    public class SingleAcquisitionTaskTests
    {
        private ISuperXDetector superXDetector;
        private IDataAccessorFactory dataAccessorFactory;
        private IOptics optics;

        [SetUp]
        public void SetUp()
        {
            superXDetector = Substitute.For<ISuperXDetector>();
            dataAccessorFactory = Substitute.For<IDataAccessorFactory>();
            optics = Substitute.For<IOptics>();
        }

        /// <summary>
        /// Leaving segment ids as null means no segment selection; tests that do not care about
        /// segments build the task this way without failing.
        /// </summary>
        private SingleAcquisitionTaskSettings CreateSettings(List<int> detectorSegmentIds = null)
        {
            // Dispersion, shaping time and the third value are all 1; the tests here use them only
            // to build the task.
            return new SingleAcquisitionTaskSettings(
                superXDetector,
                1, 1, 1,
                ExposureTimeType.RealTime,
                detectorSegmentIds);
        }

        private SingleAcquisitionTask CreateSingleAcquisitionTask(SingleAcquisitionTaskSettings settings)
        {
            return new SingleAcquisitionTask(
                settings,
                dataAccessorFactory,
                Substitute.For<IMetadataConverter>(),
                optics);
        }

        [Test]
        public void CreateSingleAcquisitionTask_WhenSegmentsProvidedButEmpty_Throws()
        {
            // An empty list differs from null: it counts as a selection of no segments and fails
            // when the task is built, before any acquisition.
            var settings = CreateSettings(new List<int>());

            var exception = Assert.Throws<ArgumentException>(() =>
            {
                CreateSingleAcquisitionTask(settings);
            });

            Assert.AreEqual(exception?.Message, "At least one segment has to be selected.");
        }

        [Test]
        public void CreateSingleAcquisitionTask_WhenSegmentsProvided_EnablesAndDisablesSegments()
        {
            var segmentContextToKeep = Substitute.For<ISuperXSegmentContext>();
            segmentContextToKeep.Segment.SegmentId.Returns(1);
            // Segment 2 is not among the selected ids, so its context is expected to be disabled.
            var segmentContextToClear = Substitute.For<ISuperXSegmentContext>();
            segmentContextToClear.Segment.SegmentId.Returns(2);
            var detectorContext = Substitute.For<ISuperXDetectorContext>();
            detectorContext.SegmentContexts.Returns(new List<ISuperXSegmentContext> { segmentContextToKeep, segmentContextToClear });
            // The task reads the segment contexts from the context that
            // superXDetector.CreateContext returns, so this stub is what exposes both segments to
            // it.
            superXDetector.CreateContext().Returns(detectorContext);
            var settings = CreateSettings(new List<int> { 1 });

            CreateSingleAcquisitionTask(settings);

            // Received(1) requires exactly one call, so enabling the same segment twice would also
            // fail.
            segmentContextToKeep.Received(1).Enable();
            segmentContextToClear.Received(1).Disable();
        }

        [Test]
        public void CreateSingleAcquisitionTask_CreatesEdsSpectrumAccessor()
        {
            // With no segment list, construction must still create the accessor.
            var settings = CreateSettings();

            CreateSingleAcquisitionTask(settings);

            // The accessor must be requested with the raw stream type and the EdsSpectrum accessor
            // type; any other values fail the check.
            dataAccessorFactory
                .Received(1)
                .CreateEdsSpectrumAccessor(
                    Arg.Any<IPipelineSource>(),
                    EdsStreamType.Raw,
                    EdsSpectrumAccessorType.EdsSpectrum);
        }

        [Test]
        public void RunAcquisition_WhenDetectorIsNotRetractable_DoesNotAutoInsert()
        {
            // IsRetractable is left at its default of false, so a non-retractable detector must
            // not be inserted.
            var task = CreateSingleAcquisitionTask(CreateSettings());

            task.RunAcquisition();

            superXDetector.DidNotReceive().Insert();
        }

        [Test]
        public void RunAcquisition_WhenDetectorIsRetractable_DoesAutoInsert()
        {
            // InsertionState stays at its enum default, and the test expects that state to count
            // as not inserted.
            superXDetector.IsRetractable.Returns(true);
            var task = CreateSingleAcquisitionTask(CreateSettings());

            task.RunAcquisition();

            superXDetector.Received(1).Insert();
        }

        [Test]
        public void RunAcquisition_WhenDetectorIsRetractableAndAlreadyInserted_DoesNotAutoInsert()
        {
            superXDetector.IsRetractable.Returns(true);
            // Once the detector reports Inserted, a retractable detector must not be inserted a
            // second time.
            superXDetector.InsertionState.Returns(DetectorInsertionState.Inserted);
            var task = CreateSingleAcquisitionTask(CreateSettings());

            task.RunAcquisition();

            superXDetector.DidNotReceive().Insert();
        }

        [Test]
        public void RunAcquisition_WhenBeamIsBlanked_UnblanksBeam()
        {
            optics.IsBeamBlanked().Returns(true);
            var task = CreateSingleAcquisitionTask(CreateSettings());

            task.RunAcquisition();

            optics.Received(1).UnblankBeam();
        }

        [Test]
        public void RunAcquisition_WhenBeamIsNotBlanked_DoesNotUnblankBeam()
        {
            // IsBeamBlanked returns its default of false, so UnblankBeam must not be called.
            var task = CreateSingleAcquisitionTask(CreateSettings());

            task.RunAcquisition();

            optics.DidNotReceive().UnblankBeam();
        }

        [Test]
        public void RunAcquisition_WhenAcquisitionFinishes_NotifiesAccessors()
        {
            var dataAccessor = Substitute.For<INotifiableDataAccessor>();
            // Returning a named INotifiableDataAccessor lets the test check the finish
            // notification on the accessor the task itself created.
            dataAccessorFactory
                .CreateEdsSpectrumAccessor(Arg.Any<IPipelineSource>(),
                    EdsStreamType.Raw,
                    EdsSpectrumAccessorType.EdsSpectrum)
                .Returns(dataAccessor);
            var task = CreateSingleAcquisitionTask(CreateSettings());

            task.RunAcquisition();

            dataAccessor.Received(1).NotifyAcquisitionFinished();
        }

        [Test]
        public void WhenDataAccessorReceivesData_ResultIsUpdated()
        {
            var dataAccessor = Substitute.For<INotifiableDataAccessor>();
            dataAccessorFactory
                .CreateEdsSpectrumAccessor(Arg.Any<IPipelineSource>(),
                    EdsStreamType.Raw,
                    EdsSpectrumAccessorType.EdsSpectrum)
                .Returns(dataAccessor);
            var task = CreateSingleAcquisitionTask(CreateSettings());

            // The event is raised after construction and before any RunAcquisition, so the task
            // must have subscribed to OnDataReceived while it was being built; the
            // EdsSpectrumAccess passed in holds only nulls and a default stream type.
            dataAccessor.OnDataReceived +=
                Raise.Event<DataReceivedEventHandler>(
                    new EdsSpectrumAccess(
                        null,
                        null,
                        default(EdsStreamType)));

            // Only the presence of a Result is checked, not its contents.
            Assert.IsNotNull(task.Result);
        }
    }
}
