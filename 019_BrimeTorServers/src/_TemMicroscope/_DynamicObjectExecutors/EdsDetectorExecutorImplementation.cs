/*
 * Exposes an EDS detector found by handle id through the EDS detector provider: its names, sorted
 * capability lists, insertion control and segment selection. Segment handles are built from a
 * SegmentId holding the handle id and a segment name, rendered as a string. Requested names are
 * checked or unpacked by the EDS segment name converter before handles are made. Enabled segments
 * live in the shared segment state holder, keyed by detector id. SetEnabledSegments clears that
 * state before enabling, so it replaces the current selection instead of adding to it.
 */
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
	/// <summary>
	/// TemMicroscope extension implementation for EdsDetectorExecutor.
	/// </summary>
	internal class EdsDetectorExecutorImplementation : ImplementationBase, IEdsDetectorExecutor
	{
		private ISegmentStateHolder SegmentStateHolder => ServerContext.GetDependency<ISegmentStateHolder>();

		private IEdsSegmentNameConverter SegmentNameConverter => ServerContext.GetDependency<IEdsSegmentNameConverter>();

		private IDetectorNameConverter DetectorNameConverter => ServerContext.GetDependency<IDetectorNameConverter>();

		#region Implementation of IDetectorExecutor

		public string Name_GET(EdsDetectorHandle handle)
		{
			// The returned name comes from the detector's own Name run through the converter,
			// which can differ from the handle id used for the lookup.
			return DetectorNameConverter.ConvertEdsDetectorName(GetEdsDetector(handle).Name);
		}

		public string DisplayName_GET(EdsDetectorHandle handle)
		{
			return GetEdsDetector(handle).CommercialName;
		}

		public List<int> BinCounts_GET(EdsDetectorHandle handle)
		{
			// Sorted ascending into a new list, and duplicates are kept; for example bin counts
			// 4096, 1024, 2048 come back as 1024, 2048, 4096.
			return GetEdsDetector(handle).BinCounts.OrderBy(b=>b).ToList();
		}

		public List<double> Dispersions_GET(EdsDetectorHandle handle)
		{
			return GetEdsDetector(handle).Dispersions.OrderBy(s => s).ToList();
		}

		public List<double> ShapingTimes_GET(EdsDetectorHandle handle)
		{
			return GetEdsDetector(handle).ShapingTimes.OrderBy(s => s).ToList();
		}

		public string InsertionState_GET(EdsDetectorHandle handle)
		{
			return EnumConverter.ConvertDetectorInsertionState(GetEdsDetector(handle).InsertionState);
		}

		public void Insert(EdsDetectorHandle handle)
		{
			var detector = GetEdsDetector(handle);
			// Insert and Retract share the same guard, so a detector that is not retractable
			// throws ApplicationServerException before it is moved.
			CheckIsInsertable(detector);
			detector.Insert();
		}

		public void Retract(EdsDetectorHandle handle)
		{
			var detector = GetEdsDetector(handle);
			CheckIsInsertable(detector);
			detector.Retract();
		}

		public bool IsInsertable_GET(EdsDetectorHandle handle)
		{
			var detector = GetEdsDetector(handle);
			// Reports the same IsRetractable flag that CheckIsInsertable tests.
			return detector.IsRetractable;
		}

		private static void CheckIsInsertable(ISuperXDetector detector)
		{
			if (!detector.IsRetractable)
				throw new ApplicationServerException("EDS detector is not insertable.");
		}

		#endregion

		#region Implementation of IEdsDetectorExecutor

		public void ResetSegments(EdsDetectorHandle handle)
		{
			// The detector is not looked up here; only the state holder is touched, using the
			// handle id.
			var id = handle.Id;
			SegmentStateHolder.DisableAllSegments(id);
		}

		public EdsDetectorSegmentHandle GetSegment(EdsDetectorHandle handle, string segmentName)
		{
			var detector = GetEdsDetector(handle);
			// The name is only checked; the handle is built from the handle id and the name as
			// given.
			SegmentNameConverter.CheckSegmentName(segmentName, detector);
			return CreateSegmentHandle(handle.Id, segmentName);
		}

		public List<EdsDetectorSegmentHandle> GetSegments(EdsDetectorHandle handle, List<string> segmentNames)
		{
			var detector = GetEdsDetector(handle);
			// The converter turns the requested names into the segment names for which handles are
			// built, one handle per returned name.
			var names = SegmentNameConverter.UnpackSegmentNames(segmentNames, detector);
			var segments = names.Select(segmentName => CreateSegmentHandle(handle.Id, segmentName));
			return segments.ToList();
		}

		public List<EdsDetectorSegmentHandle> GetSegments(EdsDetectorHandle handle, string segmentName)
		{
			var segmentNames = new List<string>{segmentName};
			return GetSegments(handle, segmentNames);
		}

		public List<EdsDetectorSegmentHandle> GetSegments(EdsDetectorHandle handle)
		{
			// "All" is passed as the only name, and the converter decides which segments that
			// covers.
			var segmentNames = new List<string>{"All"};
			return GetSegments(handle, segmentNames);
		}

		public List<EdsDetectorSegmentHandle> GetEnabledSegments(EdsDetectorHandle handle)
		{
			var enabledSegments = SegmentStateHolder.GetEnabledSegments(handle.Id);
			// The method group binds to the SegmentId overload, so each enabled id becomes a
			// handle without being looked up again.
			var handles = enabledSegments.Select(CreateSegmentHandle);
			return handles.ToList();
		}

		public void SetEnabledSegments(EdsDetectorHandle handle, string segmentName)
		{
			var segmentNames = new List<string>{segmentName};
			SetEnabledSegments(handle, segmentNames);
		}

		public void SetEnabledSegments(EdsDetectorHandle handle, List<string> segmentNames)
		{
			var detector = GetEdsDetector(handle);
			var id = handle.Id;
			// Disabling comes first, so afterwards only the listed segments are enabled; if
			// UnpackSegmentNames throws, the detector is left with none enabled.
			SegmentStateHolder.DisableAllSegments(id);
			var names = SegmentNameConverter.UnpackSegmentNames(segmentNames, detector);
			// Select is lazy, so the ids are created while EnableSegments enumerates them.
			var enabledSegments = names.Select(segmentName => CreateSegmentId(id, segmentName));
			SegmentStateHolder.EnableSegments(enabledSegments);
		}

		#endregion

		private EdsDetectorSegmentHandle CreateSegmentHandle(string detectorName, string segmentName)
		{
			return CreateSegmentHandle(CreateSegmentId(detectorName, segmentName));
		}

		private static EdsDetectorSegmentHandle CreateSegmentHandle(SegmentId segmentId)
		{
			// The handle's id is the string form of the SegmentId, which joins the detector and
			// segment names.
			var segmentHandle = new EdsDetectorSegmentHandle(segmentId.ToString());
			return segmentHandle;
		}
		
		private static SegmentId CreateSegmentId(string detectorName, string segmentName)
		{
			return new SegmentId(detectorName, segmentName);
		}

		private ISuperXDetector GetEdsDetector(EdsDetectorHandle handle)
		{
			return ServerContext.GetDependency<IEdsDetectorProvider>().GetEdsDetector(handle.Id);
		}
	}
}
