/*
 * Serves property reads and writes for one detector segment addressed by a handle. Each call
 * decodes the handle into a segment id that carries a detector name and a segment name. Names come
 * straight from that id, and the enabled flag is kept in the shared segment state holder. Gain and
 * offset go to the scanning detector looked up by the detector name: on a multi-segment detector
 * they act on the matching segment, and otherwise on the detector as a whole.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.TemMicroscope;
using Rendario.Applications.Common.Omp.Interface;
using System.Linq;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
	/// <summary>
	/// TemMicroscope extension implementation for DetectorSegmentExecutor.
	/// </summary>
	internal class DetectorSegmentExecutorImplementation : ImplementationBase, IDetectorSegmentExecutor
	{
		/// <summary>
		/// Expression-bodied, so the dependency is resolved from the server context on every access
		/// rather than held in a field.
		/// </summary>
		private ISegmentStateHolder SegmentStateHolder => ServerContext.GetDependency<ISegmentStateHolder>();

		private IScanningSegmentNameConverter ScanningSegmentNameConverter => ServerContext.GetDependency<IScanningSegmentNameConverter>();

		#region Implementation of IDetectorSegmentExecutor

		public string Name_GET(DetectorSegmentHandle handle)
		{
			var segmentId = handle.ToSegmentId();
			return segmentId.SegmentName;
		}

		public string DetectorName_GET(DetectorSegmentHandle handle)
		{
			var segmentId = handle.ToSegmentId();
			return segmentId.DetectorName;
		}

		public bool IsEnabled_GET(DetectorSegmentHandle handle)
		{
			return SegmentStateHolder.IsSegmentEnabled(handle.ToSegmentId());
		}

		public void IsEnabled_SET(DetectorSegmentHandle handle, bool value)
		{
			// The value chooses between the enable and disable calls, so setting the current state
			// again just repeats that call on the holder.
			if (value)
				SegmentStateHolder.EnableSegment(handle.ToSegmentId());
			else
				SegmentStateHolder.DisableSegment(handle.ToSegmentId());
		}


		public double Gain_GET(DetectorSegmentHandle handle)
		{
			var detector = GetDetector(handle);
			// A detector without segments keeps a single gain, so every segment handle that names
			// it reads and writes the same value.
			if (detector is IMultiSegmentStemDetector msdetector) {
				return GetSegment(msdetector, handle).Gain;
			}
			return detector.Gain;
		}

		public void Gain_SET(DetectorSegmentHandle handle, double value)
		{
			var detector = GetDetector(handle);
			if (detector is IMultiSegmentStemDetector msdetector) {
				GetSegment(msdetector, handle).Gain = value;
			}
			else {
				detector.Gain = value;
			}
		}

		public double Offset_GET(DetectorSegmentHandle handle)
		{
			var detector = GetDetector(handle);
			if (detector is IMultiSegmentStemDetector msdetector) {
				return GetSegment(msdetector, handle).Offset;
			}
			return detector.Offset;
		}

		public void Offset_SET(DetectorSegmentHandle handle, double value)
		{
			var detector = GetDetector(handle);
			if (detector is IMultiSegmentStemDetector msdetector) {
				GetSegment(msdetector, handle).Offset = value;
			}
			else {
				detector.Offset = value;
			}
		}

		#endregion

		/// <summary>
		/// The provider is resolved per call, and the detector is found only by the detector name
		/// in the handle, so the segment name plays no part here.
		/// </summary>
		private IStemDetector GetDetector(DetectorSegmentHandle handle)
		{
			var segmentId = handle.ToSegmentId();
			var detectorName = segmentId.DetectorName;
			var detectorProvider = ServerContext.GetDependency<IScanningDetectorProvider>();
			return detectorProvider.GetScanningDetector(detectorName);
		}

		private IStemDetectorSegment GetSegment(IMultiSegmentStemDetector detector, DetectorSegmentHandle handle)
		{
			var segmentId = handle.ToSegmentId();
			var segmentName = segmentId.SegmentName;
			// Single throws if no segment matches, or more than one does, once segment names are
			// passed through the converter; the handle's segment name must therefore be in
			// converted form.
			return detector.Segments.Single(
				segment => ScanningSegmentNameConverter.ConvertMultiSegmentName(segment.Name) == segmentName);
		}
	}
}
