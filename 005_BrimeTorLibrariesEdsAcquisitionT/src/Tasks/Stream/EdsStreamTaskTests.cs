/*
 * Tests for EdsStreamTask.RunAcquisition that check auto-insertion of the EDS and STEM detectors,
 * beam unblanking, metadata conversion, segment selection on both detector kinds and cropping to a
 * scan region. SetUp wires the task to fresh substitutes and a stubbed stream runner. For any
 * arguments, that runner returns one compressed spectrum image and a list with one raw image, both
 * with null data and null metadata. Three settings builders vary only the scan rectangle, the EDS
 * segment IDs or the STEM segment names, and pass 1 for each of the five numeric arguments. Tests
 * then assert on calls received by the detectors, optics, metadata converter and raw image
 * processing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.EdsAcquisition.Imaging;
using BrimeTor.Libraries.EdsAcquisition.Metadata;
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using BrimeTor.Libraries.EdsAcquisition.Scan;
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging;
using Rendario.Imaging.gen.Spectrum;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Libraries.EdsAcquisition.Tests.Tasks.Stream
{
	[TestFixture]
	public class EdsStreamTaskTests
	{
		private EdsStreamTask edsStreamTask;
		private IStemDetector stemDetector;
		private ISuperXDetector superXDetector;
		private IOptics optics;
		private IMetadataConverter metadataConverter;
		/// <summary>
		/// Kept as a field so the region test can check the crop call made on it.
		/// </summary>
		private IRawImageProcessing rawImageProcessing;

		[SetUp]
		public void SetUp()
		{
			stemDetector = Substitute.For<IStemDetector>();
			superXDetector = Substitute.For<ISuperXDetector>();
			optics = Substitute.For<IOptics>();
			metadataConverter = Substitute.For<IMetadataConverter>();
			rawImageProcessing = Substitute.For<IRawImageProcessing>();
			// The runner stays local because no test inspects its calls, only its returned result.
			var edsStreamTaskRunner = Substitute.For<IEdsStreamTaskRunner>();
			// The result holds two DataWithMetadata values, one spectrum image and one raw image,
			// which is what the metadata conversion test counts against.
			edsStreamTaskRunner
				.RunTask(Arg.Any<IScanTask>(), Arg.Any<ISuperXDetectorContext>(), Arg.Any<IReadOnlyList<IStemDetectorContext>>(), Arg.Any<IDisposableStack>())
				.Returns(
					new EdsStreamTaskRunnerResult(
						new DataWithMetadata<ICompressedSpectrumImage, IMetadata>(null, null),
						new List<DataWithMetadata<RawImage, IMetadata>> { new DataWithMetadata<RawImage, IMetadata>( null, null) }
					)
				);
			// The scan task factory and marshal wrapper are anonymous substitutes that no test
			// checks.
			edsStreamTask = new EdsStreamTask(
				Substitute.For<IScanTaskFactory>(),
				edsStreamTaskRunner,
				metadataConverter,
				optics,
				rawImageProcessing,
				Substitute.For<IMarshalWrapper>()
			);
		}

		/// <summary>
		/// One plain STEM detector with null segment names and a null EDS segment list, so segment
		/// selection is not exercised. The scan area is null unless a rectangle is passed.
		/// </summary>
		private EdsStreamTaskSettings CreateSimpleSettings(RectangleF? rectangleScanArea = null)
		{
			return new EdsStreamTaskSettings(
				new List<StemDetectorSetting>() { new StemDetectorSetting(stemDetector, null) },
				superXDetector, 1, 1, 1, 1, 1, rectangleScanArea, null);
		}

		/// <summary>
		/// The STEM detector has no segment names here, so only the EDS segment IDs vary.
		/// </summary>
		private EdsStreamTaskSettings CreateEdsSegmentSettings(List<int> detectorSegmentIds)
		{
			return new EdsStreamTaskSettings(
				new List<StemDetectorSetting>() { new StemDetectorSetting(stemDetector, null) },
				superXDetector, 1, 1, 1, 1, 1, null, detectorSegmentIds);
		}

		/// <summary>
		/// STEM segments are chosen by name strings, while EDS segments are chosen by integer IDs.
		/// </summary>
		private EdsStreamTaskSettings CreateStemSegmentSettings(IMultiSegmentStemDetector multiSegmentStemDetector, List<string> detectorSegmentNames)
		{
			return new EdsStreamTaskSettings(
				new List<StemDetectorSetting>() { new StemDetectorSetting(multiSegmentStemDetector, detectorSegmentNames) },
				superXDetector, 1, 1, 1, 1, 1, null, null);
		}

		[Test]
		public void RunAcquisition_WhenEdsDetectorIsNotRetractable_DoesNotAutoInsert()
		{
			edsStreamTask.RunAcquisition(CreateSimpleSettings());

			superXDetector.DidNotReceive().Insert();
		}

		[Test]
		public void RunAcquisition_WhenEdsDetectorIsRetractable_DoesAutoInsert()
		{
			superXDetector.IsRetractable.Returns(true);

			edsStreamTask.RunAcquisition(CreateSimpleSettings());

			superXDetector.Received(1).Insert();
		}

		[Test]
		public void RunAcquisition_WhenEdsDetectorIsRetractableAndAlreadyInserted_DoesNotAutoInsert()
		{
			superXDetector.IsRetractable.Returns(true);
			superXDetector.InsertionState.Returns(DetectorInsertionState.DetectorInserted);

			edsStreamTask.RunAcquisition(CreateSimpleSettings());
			
			superXDetector.DidNotReceive().Insert();
		}

		[Test]
		public void RunAcquisition_WhenStemDetectorIsNotRetractable_DoesNotAutoInsert()
		{
			// IsRetractable on the STEM detector is unconfigured and returns false.
			edsStreamTask.RunAcquisition(CreateSimpleSettings());

			stemDetector.DidNotReceive().Insert();
		}

		[Test]
		public void RunAcquisition_WhenStemDetectorIsRetractable_DoesAutoInsert()
		{
			stemDetector.IsRetractable.Returns(true);

			edsStreamTask.RunAcquisition(CreateSimpleSettings());

			stemDetector.Received(1).Insert();
		}

		[Test]
		public void RunAcquisition_WhenStemDetectorIsRetractableAndAlreadyInserted_DoesNotAutoInsert()
		{
			stemDetector.IsRetractable.Returns(true);
			// Already inserted while retractable must suppress the STEM insert, as it does for the
			// EDS detector.
			stemDetector.InsertionState.Returns(DetectorInsertionState.DetectorInserted);

			edsStreamTask.RunAcquisition(CreateSimpleSettings());

			stemDetector.DidNotReceive().Insert();
		}

		[Test]
		public void RunAcquisition_WhenBeamIsBlanked_UnblanksBeam()
		{
			optics.IsBeamBlanked().Returns(true);

			edsStreamTask.RunAcquisition(CreateSimpleSettings());

			optics.Received(1).UnblankBeam();
		}

		[Test]
		public void RunAcquisition_WhenBeamIsNotBlanked_DoesNotUnblankBeam()
		{
			edsStreamTask.RunAcquisition(CreateSimpleSettings());

			optics.DidNotReceive().UnblankBeam();
		}

		[Test]
		public void RunAcquisition_BothMetadataAreConverted()
		{
			edsStreamTask.RunAcquisition(CreateSimpleSettings());

			// Two conversions match the two DataWithMetadata entries in the stubbed runner result,
			// one for the spectrum image and one for the raw image.
			metadataConverter.Received(2).ConvertMetadata(Arg.Any<IMetadata>());
		}

		[Test]
		public void RunAcquisition_WhenEdsSegmentsProvidedButEmpty_Throws()
		{
			var settings = CreateEdsSegmentSettings(new List<int>());

			// This is the same exact message as in the single-spectrum task, so both tests break
			// if that wording changes.
			var exception = Assert.Throws<ArgumentException>(() => edsStreamTask.RunAcquisition(settings));
			Assert.AreEqual(exception?.Message, "At least one segment has to be selected.");
		}

		[Test]
		public void RunAcquisition_WhenEdsSegmentsProvided_EnablesAndDisablesSegments()
		{
			var enabledSegment = Substitute.For<ISuperXSegmentContext>();
			enabledSegment.Segment.SegmentId.Returns(1);
			var disabledSegment = Substitute.For<ISuperXSegmentContext>();
			disabledSegment.Segment.SegmentId.Returns(2);
			var superXDetectorContext = Substitute.For<ISuperXDetectorContext>();
			superXDetectorContext.SegmentContexts.Returns(new List<ISuperXSegmentContext> { enabledSegment, disabledSegment });
			// Returning the prepared context from CreateContext makes the task iterate over
			// exactly these two segments.
			superXDetector.CreateContext().Returns(superXDetectorContext);
			// With ID 1 selected, segment 1 should be enabled once and segment 2 disabled once.
			var settings = CreateEdsSegmentSettings(new List<int> { 1 });

			edsStreamTask.RunAcquisition(settings);

			enabledSegment.Received(1).Enable();
			disabledSegment.Received(1).Disable();
		}

		[Test]
		public void RunAcquisition_WhenStemSegmentsProvided_EnablesAndDisablesSegments()
		{
			// STEM segment contexts are matched by Name rather than by a numeric ID.
			var enabledSegment = Substitute.For<IStemDetectorSegmentContext>();
			enabledSegment.Name.Returns("Segment1");
			var disabledSegment = Substitute.For<IStemDetectorSegmentContext>();
			disabledSegment.Name.Returns("Segment2");
			var multiSegmentStemDetectorContext = Substitute.For<IMultiSegmentStemDetectorContext>();
			multiSegmentStemDetectorContext.SegmentContexts.Returns(new List<IStemDetectorSegmentContext> { enabledSegment, disabledSegment });
			var multiSegmentStemDetector = Substitute.For<IMultiSegmentStemDetector>();
			// The multi-segment detector is configured through CreateMultiSegmentContext, and its
			// context lists both named segments.
			multiSegmentStemDetector.CreateMultiSegmentContext().Returns(multiSegmentStemDetectorContext);
			// Selecting only "Segment1" means "Segment2" is expected to be disabled.
			var settings = CreateStemSegmentSettings(multiSegmentStemDetector, new List<string> { "Segment1" });
			
			edsStreamTask.RunAcquisition(settings);
			
			enabledSegment.Received(1).Enable();
			disabledSegment.Received(1).Disable();
		}

		[Test]
		public void RunAcquisition_WhenRegionProvided_CropsImage()
		{
			// A 50 by 50 region at the origin. Arg.Is with a value matches by equality, so the
			// crop must receive exactly this rectangle.
			var rectangleScanArea = new RectangleF(0, 0, 50, 50);
			var settings = CreateSimpleSettings(rectangleScanArea);

			edsStreamTask.RunAcquisition(settings);

			// One crop call matches the single raw image in the stubbed runner result.
			rawImageProcessing.Received(1).CropImage(Arg.Any<RawImage>(), Arg.Is(rectangleScanArea));
		}
	}
}
