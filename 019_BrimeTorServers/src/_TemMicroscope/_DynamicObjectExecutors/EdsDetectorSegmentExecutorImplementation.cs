/*
 * Serves one EDS detector segment. Its names come from the segment id decoded from the handle. Its
 * enabled flag comes from the shared segment state holder. Dead time and count rates are read from
 * the live segment, which is found on the EDS detector each time.
 */
using System.Linq;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.TemMicroscope;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
	/// <summary>
	/// TemMicroscope extension implementation for EdsDetectorSegmentExecutor.
	/// </summary>
	internal class EdsDetectorSegmentExecutorImplementation : ImplementationBase, IEdsDetectorSegmentExecutor
	{
		private ISegmentStateHolder SegmentStateHolder => ServerContext.GetDependency<ISegmentStateHolder>();

		private IEdsSegmentNameConverter SegmentNameConverter => ServerContext.GetDependency<IEdsSegmentNameConverter>();

		#region Implementation of IDetectorSegmentExecutor

		public string Name_GET(EdsDetectorSegmentHandle handle)
		{
			var segmentId = handle.ToSegmentId();
			return segmentId.SegmentName;
		}

		public string DetectorName_GET(EdsDetectorSegmentHandle handle)
		{
			var segmentId = handle.ToSegmentId();
			return segmentId.DetectorName;
		}

		public bool IsEnabled_GET(EdsDetectorSegmentHandle handle)
		{
			// The holder is the one EdsDetectorExecutorImplementation writes, so a selection set
			// there is seen here.
			return SegmentStateHolder.IsSegmentEnabled(handle.ToSegmentId());
		}

		public void IsEnabled_SET(EdsDetectorSegmentHandle handle, bool value)
		{
			if (value)
				SegmentStateHolder.EnableSegment(handle.ToSegmentId());
			else
				SegmentStateHolder.DisableSegment(handle.ToSegmentId());
		}

		#endregion
		
		#region Implementation of IEdsDetectorSegmentExecutor

		public double DeadTimeFraction_GET(EdsDetectorSegmentHandle handle)
		{
			// Every statistic read repeats the detector and segment lookup, so two reads can come
			// from separate lookups.
			return GetSegment(handle).DeadTimeFraction;
		}

		public int InputCountRate_GET(EdsDetectorSegmentHandle handle)
		{
			return GetSegment(handle).InputCountRate;
		}
		
		public int OutputCountRate_GET(EdsDetectorSegmentHandle handle)
		{
			return GetSegment(handle).OutputCountRate;
		}

		#endregion

		private ISuperXSegment GetSegment(EdsDetectorSegmentHandle handle)
		{
			var segmentId = handle.ToSegmentId();
			var edsDetector = ServerContext.GetDependency<IEdsDetectorProvider>().GetEdsDetector(segmentId.DetectorName);

			// Single throws when no segment, or more than one, has a converted name equal to the
			// handle's segment name.
			return edsDetector.Segments.Single(
				segment => SegmentNameConverter.GetSegmentName(segment.SegmentId) == segmentId.SegmentName);
		}
	}
}
