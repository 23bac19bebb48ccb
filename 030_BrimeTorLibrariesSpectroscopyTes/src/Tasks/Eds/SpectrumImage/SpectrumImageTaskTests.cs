/*
 * Unit tests for SpectrumImageTask that build the task from NSubstitute doubles and check the
 * calls it makes on them. Construction alone is expected to enable or disable detector segments
 * and create data accessors. RunAcquisition is expected to insert retractable detectors, unblank
 * the beam, pick a scan task, create a drift compensator and notify accessors. Dispose is expected
 * to dispose every accessor. Each test configures the shared substitutes first, then builds the
 * task through CreateSpectrumImageTask, acts, and checks Received or DidNotReceive counts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging.gen.Pipeline;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Tasks.Eds.SpectrumImage
{
    [TestFixture]
    public class SpectrumImageTaskTests
    {
        /// <summary>
        /// Shared doubles handed to both the settings and the task constructor. SetUp replaces them
        /// before each test, so call counts and configured returns never carry over between tests.
        /// </summary>
        private IStemDetector stemDetector;
        private ISuperXDetector superXDetector;
        private IDriftCompensableScanTaskFactory driftCompensableScanTaskFactory;
        private IOptics optics;
        private IDriftCompensatorFactory driftCompensatorFactory;
        private IDataAccessorFactory dataAccessorFactory;

        [SetUp]
        public void SetUp()
        {
            stemDetector = Substitute.For<IStemDetector>();
            superXDetector = Substitute.For<ISuperXDetector>();
            driftCompensableScanTaskFactory = Substitute.For<IDriftCompensableScanTaskFactory>();
            optics = Substitute.For<IOptics>();
            driftCompensatorFactory = Substitute.For<IDriftCompensatorFactory>();
            dataAccessorFactory = Substitute.For<IDataAccessorFactory>();
        }

        /// <summary>
        /// Every numeric setting is 1 and the event stream is saved by default, so most tests also
        /// get EDS stream and spectrum accessors. A null segment list is not the same as an empty
        /// one: the empty case must throw (see the test below).
        /// </summary>
        private SpectrumImageTaskSettings CreateSettings(RectangleF? rectangleScanArea = null, bool saveEdsEventStream = true, bool saveAllStemImages = false,
            DriftCompensationSettings driftCompensationSettings = null, List<int> edsDetectorSegmentIds = null)
        {
            return new SpectrumImageTaskSettings(
                new List<StemDetectorSetting> { new StemDetectorSetting(stemDetector) },
                superXDetector, 1, 1, 1, 1, 1, saveEdsEventStream,
                saveAllStemImages, rectangleScanArea, driftCompensationSettings, edsDetectorSegmentIds);
        }

        /// <summary>
        /// Uses a multi-segment STEM detector with a list of segment names to keep enabled. Both
        /// save flags are false, so no EDS event stream accessors are expected for these settings.
        /// </summary>
        private SpectrumImageTaskSettings CreateStemSegmentSettings(IMultiSegmentStemDetector multiSegmentStemDetector,
            List<string> detectorSegmentNames)
        {
            return new SpectrumImageTaskSettings(new List<StemDetectorSetting> { new StemDetectorSetting(multiSegmentStemDetector, detectorSegmentNames) },
                superXDetector, 1, 1, 1, 1, 1, false, false);
        }

        /// <summary>
        /// The COM releaser is a throwaway substitute that no test keeps, so nothing here checks
        /// how it is used.
        /// </summary>
        private ISpectrumImageTask CreateSpectrumImageTask(SpectrumImageTaskSettings settings)
        {
            return new SpectrumImageTask(settings, driftCompensableScanTaskFactory, optics, driftCompensatorFactory, dataAccessorFactory, Substitute.For<IComReleaser>());
        }

        [Test]
        public void RunAcquisition_WhenEdsDetectorIsNotRetractable_DoesNotAutoInsert()
        {
            // IsRetractable is left unconfigured, so the substitute returns false and Insert must
            // not be called.
            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(CreateSettings());

            spectrumImageTask.RunAcquisition();

            superXDetector.DidNotReceive().Insert();
        }

        [Test]
        public void RunAcquisition_WhenEdsDetectorIsRetractable_DoesAutoInsert()
        {
            superXDetector.IsRetractable.Returns(true);
            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(CreateSettings());

            spectrumImageTask.RunAcquisition();

            superXDetector.Received(1).Insert();
        }

        [Test]
        public void RunAcquisition_WhenEdsDetectorIsRetractableAndAlreadyInserted_DoesNotAutoInsert()
        {
            // Both conditions are needed for the skip: the detector is retractable, but its state
            // already reports inserted, so Insert is expected zero times.
            superXDetector.IsRetractable.Returns(true);
            superXDetector.InsertionState.Returns(DetectorInsertionState.DetectorInserted);
            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(CreateSettings());

            spectrumImageTask.RunAcquisition();

            superXDetector.DidNotReceive().Insert();
        }

        [Test]
        public void RunAcquisition_WhenStemDetectorIsNotRetractable_DoesNotAutoInsert()
        {
            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(CreateSettings());

            spectrumImageTask.RunAcquisition();

            stemDetector.DidNotReceive().Insert();
        }

        [Test]
        public void RunAcquisition_WhenStemDetectorIsRetractable_DoesAutoInsert()
        {
            // Only IsRetractable is set. InsertionState keeps the substitute's default enum value,
            // which the task must treat as not inserted, since Insert is expected exactly once.
            stemDetector.IsRetractable.Returns(true);
            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(CreateSettings());

            spectrumImageTask.RunAcquisition();

            stemDetector.Received(1).Insert();
        }

        [Test]
        public void RunAcquisition_WhenStemDetectorIsRetractableAndAlreadyInserted_DoesNotAutoInsert()
        {
            stemDetector.IsRetractable.Returns(true);
            stemDetector.InsertionState.Returns(DetectorInsertionState.DetectorInserted);
            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(CreateSettings());

            spectrumImageTask.RunAcquisition();

            stemDetector.DidNotReceive().Insert();
        }

        [Test]
        public void RunAcquisition_WhenBeamIsBlanked_UnblanksBeam()
        {
            // Without this return, IsBeamBlanked yields false and no unblank is expected, which is
            // the next test's case.
            optics.IsBeamBlanked().Returns(true);
            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(CreateSettings());

            spectrumImageTask.RunAcquisition();

            optics.Received(1).UnblankBeam();
        }

        [Test]
        public void RunAcquisition_WhenBeamIsNotBlanked_DoesNotUnblankBeam()
        {
            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(CreateSettings());

            spectrumImageTask.RunAcquisition();

            optics.DidNotReceive().UnblankBeam();
        }

        [Test]
        public void RunAcquisition_WhenDriftCompensationProvided_CreatesSimpleScanTask()
        {
            // A DriftCompensationSettings built without a region selects the simple scan task.
            // Arg.Is(settings) requires the very settings object passed in.
            DriftCompensationSettings driftCompensationSettings = new DriftCompensationSettings();
            var settings = CreateSettings(driftCompensationSettings: driftCompensationSettings);
            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(settings);

            spectrumImageTask.RunAcquisition();

            driftCompensableScanTaskFactory.Received(1).CreateSimpleScanTask(Arg.Is(settings), Arg.Any<IEnumerable<IScanningDetectorContext>>());
        }

        [Test]
        public void RunAcquisition_WhenDriftCompensationWithRegionProvided_CreatesDriftAreaScanTask()
        {
            // The drift region (0, 0, 0.5, 0.5) differs from the null scan area, and that
            // difference is what selects the drift-area scan task with a STEM detector context.
            DriftCompensationSettings driftCompensationSettings = new DriftCompensationSettings(new RectangleF(0, 0, 0.5f, 0.5f));
            var settings = CreateSettings(driftCompensationSettings: driftCompensationSettings);

            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(settings);

            spectrumImageTask.RunAcquisition();

            driftCompensableScanTaskFactory.Received(1)
                .CreateDriftAreaScanTask(Arg.Is(settings), Arg.Any<IEnumerable<IScanningDetectorContext>>(), Arg.Any<IStemDetectorContext>());
        }

        [Test]
        public void RunAcquisition_WhenDriftCompensationWithSameRegionProvided_CreatesSimpleScanTask()
        {
            // The scan area and the drift region are both (0, 0, 0.5, 0.5), so no separate drift
            // area exists and the simple scan task is expected instead of the drift-area one.
            var settings = CreateSettings(new RectangleF(0, 0, 0.5f, 0.5f), driftCompensationSettings: new DriftCompensationSettings(new RectangleF(0, 0, 0.5f, 0.5f)));

            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(settings);

            spectrumImageTask.RunAcquisition();

            driftCompensableScanTaskFactory.Received(1)
                .CreateSimpleScanTask(Arg.Is(settings), Arg.Any<IEnumerable<IScanningDetectorContext>>());
        }

        [Test]
        public void RunAcquisition_WhenDriftCompensationProvided_CreatesDriftCompensator()
        {
            DriftCompensationSettings driftCompensationSettings = new DriftCompensationSettings();
            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(CreateSettings(driftCompensationSettings: driftCompensationSettings));

            spectrumImageTask.RunAcquisition();

            // The numeric settings from CreateSettings are all 1, which matches the 1-by-1 size
            // the drift compensator is expected to receive.
            driftCompensatorFactory.Received(1).CreateDriftCompensator(Arg.Any<IStemDetectorContext>(), Arg.Is<Size>(new Size(1, 1)));
        }

        [Test]
        public void RunAcquisition_WhenAcquisitionFinishes_NotifiesAccessors()
        {
            // Three separate substitutes are used so the test can check each accessor kind on its
            // own. Each one must get exactly one NotifyAcquisitionFinished call after
            // RunAcquisition.
            var stemImageAccessor = Substitute.For<INotifiableDataAccessor>();
            var compressedSpectrumAccessor = Substitute.For<INotifiableDataAccessor>();
            var edsStreamAccessor = Substitute.For<INotifiableDataAccessor>();

            // The area argument is matched with Arg.Any, so this stub applies whether or not a
            // scan area is set.
            dataAccessorFactory.CreateStemImageAccessor(Arg.Any<IPipelineSource>(), Arg.Any<string>(), Arg.Any<RectangleF?>())
                .Returns(stemImageAccessor);
            dataAccessorFactory.CreateCompressedSpectrumAccessor(Arg.Any<IPipelineSource>()).Returns(compressedSpectrumAccessor);
            dataAccessorFactory.CreateEdsStreamAccessor(Arg.Any<IPipelineSource>(), Arg.Any<EdsStreamType>(), Arg.Any<int>()).Returns(edsStreamAccessor);

            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(CreateSettings());

            spectrumImageTask.RunAcquisition();

            stemImageAccessor.Received(1).NotifyAcquisitionFinished();
            compressedSpectrumAccessor.Received(1).NotifyAcquisitionFinished();
            edsStreamAccessor.Received(1).NotifyAcquisitionFinished();
        }

        [Test]
        public void CreateSpectrumImageTask_WhenEdsSegmentsProvidedButEmpty_Throws()
        {
            // An empty list is rejected while the task is being built, before any acquisition,
            // with the exact message checked below.
            List<int> edsDetectorSegmentIds = new List<int>();
            var settings = CreateSettings(edsDetectorSegmentIds: edsDetectorSegmentIds);

            ArgumentException exception = Assert.Throws<ArgumentException>(() => CreateSpectrumImageTask(settings));

            Assert.AreEqual(exception?.Message, "At least one segment has to be selected.");
        }

        [Test]
        public void CreateSpectrumImageTask_WhenEdsSegmentsProvided_EnablesAndDisablesSegments()
        {
            // SegmentId is configured through the auto-created Segment substitute. Only id 1 is in
            // the selected list, so segment 1 must be enabled and segment 2 disabled, each exactly
            // once, during construction alone.
            ISuperXSegmentContext enabledSegmentContext = Substitute.For<ISuperXSegmentContext>();
            enabledSegmentContext.Segment.SegmentId.Returns(1);
            ISuperXSegmentContext disabledSegmentContext = Substitute.For<ISuperXSegmentContext>();
            disabledSegmentContext.Segment.SegmentId.Returns(2);
            ISuperXDetectorContext superXDetectorContext = Substitute.For<ISuperXDetectorContext>();
            superXDetectorContext.SegmentContexts.Returns(new List<ISuperXSegmentContext> { enabledSegmentContext, disabledSegmentContext });
            superXDetector.CreateContext().Returns(superXDetectorContext);
            List<int> edsDetectorSegmentIds = new List<int> { 1 };
            var settings = CreateSettings(edsDetectorSegmentIds: edsDetectorSegmentIds);

            CreateSpectrumImageTask(settings);

            enabledSegmentContext.Received(1).Enable();
            disabledSegmentContext.Received(1).Disable();
        }

        [Test]
        public void CreateSpectrumImageTask_WhenStemSegmentsProvided_EnablesAndDisablesSegments()
        {
            // The segment contexts are matched by Name against the list passed to
            // CreateStemSegmentSettings. Only "Segment1" is listed, so Segment2 is expected to be
            // disabled even though its IsEnabled is false.
            IStemDetectorSegmentContext enabledSegmentContext = Substitute.For<IStemDetectorSegmentContext>();
            enabledSegmentContext.Name.Returns("Segment1");
            enabledSegmentContext.IsEnabled.Returns(true);
            IStemDetectorSegmentContext disabledSegmentContext = Substitute.For<IStemDetectorSegmentContext>();
            disabledSegmentContext.Name.Returns("Segment2");
            disabledSegmentContext.IsEnabled.Returns(false);
            IMultiSegmentStemDetectorContext multiSegmentStemDetectorContext = Substitute.For<IMultiSegmentStemDetectorContext>();
            multiSegmentStemDetectorContext.SegmentContexts.Returns(new List<IStemDetectorSegmentContext>
                { enabledSegmentContext, disabledSegmentContext });
            IMultiSegmentStemDetector multiSegmentStemDetector = Substitute.For<IMultiSegmentStemDetector>();
            multiSegmentStemDetector.CreateMultiSegmentContext().Returns(multiSegmentStemDetectorContext);
            var settings = CreateStemSegmentSettings(multiSegmentStemDetector, new List<string>{"Segment1"});

            CreateSpectrumImageTask(settings);

            enabledSegmentContext.Received(1).Enable();
            disabledSegmentContext.Received(1).Disable();
        }

        [Test]
        public void CreateSpectrumImageTask_CreatesCompressedSpectrumAccessor()
        {
            var settings = CreateSettings();

            CreateSpectrumImageTask(settings);

            dataAccessorFactory.Received(1).CreateCompressedSpectrumAccessor(Arg.Any<IPipelineSource>());
        }

        [Test]
        public void CreateSpectrumImageTask_CreatesStemImageAccessors()
        {
            var settings = CreateSettings();

            CreateSpectrumImageTask(settings);

            // With no scan area, the single STEM image accessor is expected to receive a null
            // area. The negative check below only rules out a call with that same null area.
            dataAccessorFactory.Received(1).CreateStemImageAccessor(Arg.Any<IPipelineSource>(), Arg.Any<string>(),
                Arg.Is<RectangleF?>(default(RectangleF?)));
            dataAccessorFactory.DidNotReceive().CreateStemImagesAccessor(Arg.Any<IPipelineSource>(), Arg.Any<string>(), Arg.Is<RectangleF?>(default(RectangleF?)));
        }

        [Test]
        public void CreateSpectrumImageTask_WhenSaveAllStemImagesEnabled_CreatesStemImagesAccessors()
        {
            // Setting saveEdsEventStream to true repeats the default. Only saveAllStemImages
            // changes, and it swaps the single-image accessor for the multi-image one.
            var settings = CreateSettings(saveEdsEventStream: true, saveAllStemImages: true);

            CreateSpectrumImageTask(settings);

            dataAccessorFactory.Received(1).CreateStemImagesAccessor(Arg.Any<IPipelineSource>(), Arg.Any<string>(), Arg.Is<RectangleF?>(default(RectangleF?)));
            dataAccessorFactory.DidNotReceive().CreateStemImageAccessor(Arg.Any<IPipelineSource>(), Arg.Any<string>(), Arg.Is<RectangleF?>(default(RectangleF?)));
        }

        [Test]
        public void CreateSpectrumImageTask_WhenSuperXIsNotG2_CreatesSummedEdsStreamAccessor()
        {
            // SuperXType is left unconfigured, so the substitute returns the enum's default value.
            // The bin count of 128 must reach the summed stream accessor unchanged.
            ISuperXDetectorContext superXDetectorContext = Substitute.For<ISuperXDetectorContext>();
            superXDetectorContext.BinCount.Returns(128);
            superXDetector.CreateContext().Returns(superXDetectorContext);
            var settings = CreateSettings();

            CreateSpectrumImageTask(settings);

            dataAccessorFactory.Received(1).CreateEdsStreamAccessor(Arg.Any<IPipelineSource>(), Arg.Is<EdsStreamType>(EdsStreamType.Summed), Arg.Is<int>(128));
        }

        [Test]
        public void CreateSpectrumImageTask_WhenSuperXIsNotG2_CreatesSummedEdsSpectrumAccessor()
        {
            // BinCount is not configured here because the spectrum accessor call takes no bin
            // count. Only the Summed stream type and the Cumulative accessor type are checked.
            ISuperXDetectorContext superXDetectorContext = Substitute.For<ISuperXDetectorContext>();
            superXDetector.CreateContext().Returns(superXDetectorContext);
            var settings = CreateSettings();

            CreateSpectrumImageTask(settings);

            dataAccessorFactory.Received(1).CreateEdsSpectrumAccessor(Arg.Any<IPipelineSource>(), Arg.Is<EdsStreamType>(EdsStreamType.Summed),
                Arg.Is<EdsSpectrumAccessorType>(EdsSpectrumAccessorType.Cumulative));
        }

        [Test]
        public void CreateSpectrumImageTask_WhenSuperXTypeIsG2_CreatesEdsStreamAccessorForEachSegment()
        {
            // The variable names say enabled and disabled, but both ids 1 and 2 are selected. With
            // SuperXType G2, one stream accessor per segment is expected, mapped to Segment1 and
            // Segment2, each with the 128 bin count.
            ISuperXSegmentContext enabledSegmentContext = Substitute.For<ISuperXSegmentContext>();
            enabledSegmentContext.Segment.SegmentId.Returns(1);
            ISuperXSegmentContext disabledSegmentContext = Substitute.For<ISuperXSegmentContext>();
            disabledSegmentContext.Segment.SegmentId.Returns(2);
            ISuperXDetectorContext superXDetectorContext = Substitute.For<ISuperXDetectorContext>();
            superXDetectorContext.BinCount.Returns(128);
            superXDetectorContext.SegmentContexts.Returns(new List<ISuperXSegmentContext> { enabledSegmentContext, disabledSegmentContext });
            superXDetector.CreateContext().Returns(superXDetectorContext);
            superXDetector.SuperXType.Returns(SuperXType.G2);
            List<int> edsDetectorSegmentIds = new List<int> { 1, 2 };
            var settings = CreateSettings(edsDetectorSegmentIds: edsDetectorSegmentIds);

            CreateSpectrumImageTask(settings);

            dataAccessorFactory.Received(1).CreateEdsStreamAccessor(Arg.Any<IPipelineSource>(), Arg.Is<EdsStreamType>(EdsStreamType.Segment1), Arg.Is<int>(128));
            dataAccessorFactory.Received(1).CreateEdsStreamAccessor(Arg.Any<IPipelineSource>(), Arg.Is<EdsStreamType>(EdsStreamType.Segment2), Arg.Is<int>(128));
        }

        [Test]
        public void CreateSpectrumImageTask_WhenSuperXTypeIsG2_CreatesEdsSpectrumAccessorForEachSegment()
        {
            // Same segment setup as the stream test above. Each selected segment must get its own
            // Cumulative spectrum accessor instead of a single summed one.
            ISuperXSegmentContext enabledSegmentContext = Substitute.For<ISuperXSegmentContext>();
            enabledSegmentContext.Segment.SegmentId.Returns(1);
            ISuperXSegmentContext disabledSegmentContext = Substitute.For<ISuperXSegmentContext>();
            disabledSegmentContext.Segment.SegmentId.Returns(2);
            ISuperXDetectorContext superXDetectorContext = Substitute.For<ISuperXDetectorContext>();
            superXDetectorContext.SegmentContexts.Returns(new List<ISuperXSegmentContext> { enabledSegmentContext, disabledSegmentContext });
            superXDetector.CreateContext().Returns(superXDetectorContext);
            superXDetector.SuperXType.Returns(SuperXType.G2);
            List<int> edsDetectorSegmentIds = new List<int> { 1, 2 };
            var settings = CreateSettings(edsDetectorSegmentIds: edsDetectorSegmentIds);

            CreateSpectrumImageTask(settings);

            dataAccessorFactory.Received(1).CreateEdsSpectrumAccessor(Arg.Any<IPipelineSource>(), Arg.Is<EdsStreamType>(EdsStreamType.Segment1),
                Arg.Is<EdsSpectrumAccessorType>(EdsSpectrumAccessorType.Cumulative));
            dataAccessorFactory.Received(1).CreateEdsSpectrumAccessor(Arg.Any<IPipelineSource>(), Arg.Is<EdsStreamType>(EdsStreamType.Segment2),
                Arg.Is<EdsSpectrumAccessorType>(EdsSpectrumAccessorType.Cumulative));
        }

        [Test]
        public void CreateSpectrumImageTask_WhenEdsEventStreamDisabled_DoesNotCreateAnyEdsStreamAccessor()
        {
            // Turning the event stream off suppresses every EDS stream accessor, whatever the
            // stream type or bin count.
            var settings = CreateSettings(saveEdsEventStream: false);

            CreateSpectrumImageTask(settings);

            dataAccessorFactory.DidNotReceive().CreateEdsStreamAccessor(Arg.Any<IPipelineSource>(), Arg.Any<EdsStreamType>(), Arg.Any<int>());
        }

        [Test]
        public void CreateSpectrumImageTask_WhenEdsEventStreamDisabled_DoesNotCreateAnyEdsSpectrumAccessor()
        {
            // The same flag also suppresses the EDS spectrum accessors, so both kinds depend on
            // saveEdsEventStream.
            var settings = CreateSettings(saveEdsEventStream: false);

            CreateSpectrumImageTask(settings);

            dataAccessorFactory.DidNotReceive().CreateEdsSpectrumAccessor(Arg.Any<IPipelineSource>(), Arg.Any<EdsStreamType>(),
                Arg.Any<EdsSpectrumAccessorType>());
        }

        [Test]
        public void Dispose_WhenEdsEventStreamSaved_DisposesEveryDataAccessor()
        {
            // Default settings save the event stream. The unstubbed factory returns NSubstitute
            // auto-substitutes for the accessor interfaces, so Received can be checked on each
            // one.
            ISpectrumImageTask spectrumImageTask = CreateSpectrumImageTask(CreateSettings());
            // The accessors are copied before Dispose, so the checks run over the accessors that
            // existed before disposal. If the collection were empty, the loop would check nothing
            // and the test would still pass.
            var dataAccessors = new List<IDataAccessor>(spectrumImageTask.DataAccessors);

            spectrumImageTask.Dispose();

            foreach (var dataAccessor in dataAccessors)
            {
                dataAccessor.Received().Dispose();
            }
        }
    }
}
