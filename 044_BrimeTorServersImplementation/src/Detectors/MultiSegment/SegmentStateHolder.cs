/*
 * Tracks which detector segments are enabled, matching entries by SegmentId equality. The backing
 * list is static, so every instance shares the same state and sees changes made through any other
 * instance. Segments can be enabled or disabled one at a time or per detector.
 */
using BrimeTor.TemCommon.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Detectors.MultiSegment
{
    public class SegmentStateHolder : ISegmentStateHolder
    {
        private static readonly UniqueList<SegmentId> EnabledSegments = new UniqueList<SegmentId>();

        public void EnableSegment(SegmentId segmentId)
        {
            EnabledSegments.Add(segmentId);
        }

        public void EnableSegments(IEnumerable<SegmentId> segmentIds)
        {
            foreach (var segmentId in segmentIds)
                EnableSegment(segmentId);
        }

        public void DisableSegment(SegmentId segmentId)
        {
            EnabledSegments.Remove(segmentId);
        }

        /// <summary>
        /// Matches on detector name only, so every segment of that detector is removed, whatever
        /// its segment name.
        /// </summary>
        public void DisableAllSegments(string detectorName)
        {
            EnabledSegments.RemoveAll(segmentId => segmentId.DetectorName == detectorName);
        }

        public bool IsSegmentEnabled(SegmentId segmentId)
        {
            return EnabledSegments.Contains(segmentId);
        }

        /// <summary>
        /// Where is deferred, so the result is evaluated only when enumerated and reflects enable
        /// or disable calls made after this returns.
        /// </summary>
        public IEnumerable<SegmentId> GetEnabledSegments(string detectorName)
        {
            return EnabledSegments.Where(segmentId => segmentId.DetectorName == detectorName).AsEnumerable();
        }
    }
}
