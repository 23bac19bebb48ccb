/*
 * Unit tests that run SingleEdsTask.RunAcquisition against NSubstitute fakes of the detector,
 * optics and task runner, then check which hardware calls the task made. SetUp rebuilds every fake
 * before each test, so received-call counts never carry over between tests. Each test sets only
 * the state it needs before the call, and unconfigured boolean members of a substitute return
 * false.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.EdsAcquisition.Metadata;
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging.Spectrum;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Libraries.EdsAcquisition.Tests.Tasks.SingleSpectrum
{
	[TestFixture]
	public class SingleEdsTaskTests
	{
		private SingleEdsTask singleEdsTask;
		private ISuperXDetector superXDetector;
		private IOptics optics;
		private IEdxTaskRunner edxTaskRunner;

		[SetUp]
		public void SetUp()
		{
			// Fresh substitutes per test keep Received and DidNotReceive counts starting from
			// zero.
			superXDetector = Substitute.For<ISuperXDetector>();
			optics = Substitute.For<IOptics>();
			edxTaskRunner = Substitute.For<IEdxTaskRunner>();
			// RunTask returns a result holding a null spectrum and null metadata for any
			// arguments, so these tests observe only the hardware calls made around it.
			edxTaskRunner
				.RunTask(Arg.Any<IEdxTask>(), Arg.Any<ISuperXDetectorContext>(), Arg.Any<IEdxStopCriterion>())
				.Returns(new DataWithMetadata<Spectrum, IMetadata>(null, null));

			// The metadata converter is an anonymous substitute because no test here checks its
			// calls.
			singleEdsTask = new SingleEdsTask(edxTaskRunner, Substitute.For<IMetadataConverter>(), optics);
		}

		/// <summary>
		/// A null segment list leaves segment selection off, while an empty list must throw. The
		/// three 1 values and the real-time exposure type are not under test here.
		/// </summary>
		private SingleEdsTaskSettings CreateSettings(List<int> detectorSegmentIds = null)
		{
			return new SingleEdsTaskSettings(
				superXDetector, 1, 1, 1, ExposureTimeType.RealTime, detectorSegmentIds);
		}

		[Test]
		public void RunAcquisition_WhenDetectorIsNotRetractable_DoesNotAutoInsert()
		{
			// IsRetractable is left unconfigured, so the substitute reports false.
			singleEdsTask.RunAcquisition(CreateSettings());

			superXDetector.DidNotReceive().Insert();
		}

		[Test]
		public void RunAcquisition_WhenDetectorIsRetractable_DoesAutoInsert()
		{
			superXDetector.IsRetractable.Returns(true);

			singleEdsTask.RunAcquisition(CreateSettings());

			superXDetector.Received(1).Insert();
		}

		[Test]
		public void RunAcquisition_WhenDetectorIsRetractableAndAlreadyInserted_DoesNotAutoInsert()
		{
			superXDetector.IsRetractable.Returns(true);
			// Retractable and already inserted together: insertion must be skipped, so both
			// conditions are checked, not retractability alone.
			superXDetector.InsertionState.Returns(DetectorInsertionState.DetectorInserted);

			singleEdsTask.RunAcquisition(CreateSettings());
			
			superXDetector.DidNotReceive().Insert();
		}

		[Test]
		public void RunAcquisition_WhenBeamIsBlanked_UnblanksBeam()
		{
			optics.IsBeamBlanked().Returns(true);

			singleEdsTask.RunAcquisition(CreateSettings());

			optics.Received(1).UnblankBeam();
		}

		[Test]
		public void RunAcquisition_WhenBeamIsNotBlanked_DoesNotUnblankBeam()
		{
			// IsBeamBlanked is unconfigured here and returns false.
			singleEdsTask.RunAcquisition(CreateSettings());

			optics.DidNotReceive().UnblankBeam();
		}

		[Test]
		public void RunAcquisition_WhenSegmentsProvidedButEmpty_Throws()
		{
			var settings = CreateSettings(new List<int>());
			
			var exception = Assert.Throws<System.ArgumentException>(() => singleEdsTask.RunAcquisition(settings));
			// The message is compared exactly, so any change to its wording in the task breaks
			// this test.
			Assert.AreEqual(exception?.Message, "At least one segment has to be selected.");
		}

		[Test]
		public void RunAcquisition_WhenSegmentsProvided_EnablesAndDisablesSegments()
		{
			var enabledSegment = Substitute.For<ISuperXSegmentContext>();
			// The chained setup configures SegmentId on the substitute that the Segment property
			// returns.
			enabledSegment.Segment.SegmentId.Returns(1);
			var disabledSegment = Substitute.For<ISuperXSegmentContext>();
			disabledSegment.Segment.SegmentId.Returns(2);
			var superXDetectorContext = Substitute.For<ISuperXDetectorContext>();
			superXDetectorContext.SegmentContexts.Returns(new List<ISuperXSegmentContext> { enabledSegment, disabledSegment });
			// CreateContext returns the prepared context so the task sees exactly these two
			// segments.
			superXDetector.CreateContext().Returns(superXDetectorContext);
			// Only ID 1 is selected: segment 1 is expected to be enabled once and segment 2,
			// absent from the list, disabled once.
			var settings = CreateSettings(new List<int>() { 1 });
			
			singleEdsTask.RunAcquisition(settings);
			
			enabledSegment.Received(1).Enable();
			disabledSegment.Received(1).Disable();
		}
	}
}
