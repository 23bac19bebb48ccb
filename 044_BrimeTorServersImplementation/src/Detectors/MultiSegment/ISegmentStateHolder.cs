/*
 * Declares enabled or disabled state per SegmentId, with single and bulk enabling. Disabling all
 * segments and listing enabled ones are scoped by a detector name string.
 */
using System.Collections.Generic;

namespace BrimeTor.Servers.Implementation.Detectors.MultiSegment
{
    public interface ISegmentStateHolder
    {
        void EnableSegment(SegmentId segmentId);
        void EnableSegments(IEnumerable<SegmentId> segmentIds);
        void DisableSegment(SegmentId segmentId);
        void DisableAllSegments(string detectorName);
        bool IsSegmentEnabled(SegmentId segmentId);
        IEnumerable<SegmentId> GetEnabledSegments(string detectorName);
    }
}
