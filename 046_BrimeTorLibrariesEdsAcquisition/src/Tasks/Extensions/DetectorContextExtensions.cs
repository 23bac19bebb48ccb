/*
 * On a SuperX detector context, enables the segment contexts whose segment IDs are listed and
 * disables all the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Extensions
{
    internal static class DetectorContextExtensions
    {
        public static void SetSegments(this ISuperXDetectorContext superXContext, IReadOnlyCollection<int> detectorSegmentIds)
        {
            // A null list leaves every segment as it is, and an empty list is rejected; for
            // example, IDs {1,3} on segments 0 to 3 enable 1 and 3 and disable 0 and 2.
            if (detectorSegmentIds != null)
            {
                if (detectorSegmentIds.Count == 0)
                {
                    throw new ArgumentException("At least one segment has to be selected.");
                }

                foreach (var segmentContext in superXContext.SegmentContexts)
                {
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
    }
}
