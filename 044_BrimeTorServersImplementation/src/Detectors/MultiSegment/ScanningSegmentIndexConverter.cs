/*
 * Maps a scanning segment name to a zero-based index using one fixed table. Ring names Inner1–4
 * take indices 0–3 and Outer1–4 take 4–7, while the plain names Segment1–4 reuse 0–3, so an index
 * means something only together with its detector. Names absent from the table, including the
 * group names "All", "InnerRing" and "OuterRing", throw NotSupportedException.
 */
using System;
using System.Collections.Generic;

namespace BrimeTor.Servers.Implementation.Detectors.MultiSegment
{
    public class ScanningSegmentIndexConverter : IScanningSegmentIndexConverter
    {
        private static readonly Dictionary<string, int> SegmentIndexTable = new Dictionary<string, int>
                                                                            {
                                                                                { "Inner1", 0 },
                                                                                { "Inner2", 1 },
                                                                                { "Inner3", 2 },
                                                                                { "Inner4", 3 },
                                                                                { "Outer1", 4 },
                                                                                { "Outer2", 5 },
                                                                                { "Outer3", 6 },
                                                                                { "Outer4", 7 },
                                                                                { "Segment1", 0 },
                                                                                { "Segment2", 1 },
                                                                                { "Segment3", 2 },
                                                                                { "Segment4", 3 }
                                                                            };

        public int GetSegmentIndex(string segmentName)
        {
            // The lookup is case-sensitive, e.g. "Outer2" gives 5 but "outer2" throws.
            if (!SegmentIndexTable.ContainsKey(segmentName))
                throw new NotSupportedException($"Segment name '{segmentName}' is not supported.");

            return SegmentIndexTable[segmentName];
        }
    }
}
