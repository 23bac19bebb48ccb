/*
 * Selects SuperX detector segments by ID, either by enabling or disabling each segment context or
 * by returning the matching contexts. A null ID collection means no selection: SetSegments leaves
 * every segment unchanged and GetSegmentContexts returns all of them. An empty collection is
 * rejected with ArgumentException by both methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Extensions
{
    internal static class DetectorContextExtensions
    {
        public static void SetSegments(this ISuperXDetectorContext superXContext, IReadOnlyCollection<int> detectorSegmentIds)
        {
            if (detectorSegmentIds != null)
            {
                CheckSegmentsNotEmpty(detectorSegmentIds);

                foreach (var segmentContext in superXContext.SegmentContexts)
                {
                    // Segments whose ID appears in the list are enabled and all others are
                    // disabled. IDs that match no segment are ignored. For example, IDs {1, 3} on
                    // six segments enable 1 and 3 and disable 2, 4, 5 and 6.
                    if (detectorSegmentIds.Contains(segmentContext.Segment.SegmentId))
                    {
                        segmentContext.Enable();
                    }
                    else
                    {
                        segmentContext.Disable();
                    }
                }
            }
        }

        public static IReadOnlyList<ISuperXSegmentContext> GetSegmentContexts(this ISuperXDetectorContext superXContext, IReadOnlyCollection<int> detectorSegmentIds)
        {
            if (detectorSegmentIds != null)
            {
                CheckSegmentsNotEmpty(detectorSegmentIds);

                // ToList turns the filter into a fixed list, so the caller gets materialised
                // contexts rather than a deferred query.
                return superXContext.SegmentContexts.Where(segmentContext => detectorSegmentIds.Contains(segmentContext.Segment.SegmentId)).ToList();
            }

            return superXContext.SegmentContexts.ToList();
        }

        private static void CheckSegmentsNotEmpty(IReadOnlyCollection<int> detectorSegmentIds)
        {
            if (detectorSegmentIds.Count == 0)
            {
                throw new ArgumentException("At least one segment has to be selected.");
            }
        }
    }
}
