/*
 * Translates EDS segment IDs to names and back through a fixed two-way table of six segments. It
 * also validates or expands user-supplied segment names against the segments a given detector
 * actually reports. "All" acts as a wildcard that expands to every available segment, but it is
 * rejected where exactly one segment is required. The plain lookups raise NotSupportedException
 * for unknown values, while the detector checks raise ApplicationServerException or
 * InvalidOperationException.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.TemCommon.Collections;
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Detectors.MultiSegment
{
    public class EdsSegmentNameConverter : IEdsSegmentNameConverter
    {
        /// <summary>
        /// Map gives both Forward (ID to name) and Reverse (name to ID) lookups, e.g. 3 maps to
        /// "Segment3" and "Segment3" maps to 3.
        /// </summary>
        private static readonly Map<int, string> SegmentConversionTable = new Map<int, string>
                                                                          {
                                                                              { 1, "Segment1" },
                                                                              { 2, "Segment2" },
                                                                              { 3, "Segment3" },
                                                                              { 4, "Segment4" },
                                                                              { 5, "Segment5" },
                                                                              { 6, "Segment6" }
                                                                          };

        /// <summary>
        /// "All" is tested first so that it gets the message saying one segment is required, rather
        /// than the "no segment" message.
        /// </summary>
        public void CheckSegmentName(string segment, ISuperXDetector edsDetector)
        {
            if (segment == "All")
                throw new ApplicationServerException("Segment name must represent only one segment.");

            if (!GetAvailableSegments(edsDetector).Contains(segment))
                throw new ApplicationServerException($"The detector has no segment with the name '{segment}'.");
        }

        public string GetSegmentName(int segmentId)
        {
            if (!SegmentConversionTable.Forward.ContainsKey(segmentId))
                throw new NotSupportedException(string.Format("Segment ID {0} is not supported.", segmentId));

            return SegmentConversionTable.Forward[segmentId];
        }

        public int GetSegmentId(string segmentName)
        {
            if (!SegmentConversionTable.Reverse.ContainsKey(segmentName))
                throw new NotSupportedException($"Segment name {segmentName} is not supported.");

            return SegmentConversionTable.Reverse[segmentName];
        }

        /// <summary>
        /// Names are handled in input order and collected into a UniqueList. For example,
        /// ["Segment2", "All"] adds Segment2 and then all available segments, and an empty input
        /// gives an empty result.
        /// </summary>
        public IEnumerable<string> UnpackSegmentNames(List<string> segments, ISuperXDetector edsDetector)
        {
            var unpackedSegments = new UniqueList<string>();
            var availableSegments = GetAvailableSegments(edsDetector);

            foreach (var segment in segments)
            {
                if (availableSegments.Contains(segment))
                {
                    unpackedSegments.Add(segment);
                    continue;
                }

                if (segment == "All")
                {
                    unpackedSegments.AddRange(availableSegments);
                    continue;
                }

                // Any name that is neither an available segment nor "All" aborts the whole call,
                // so no partial result is returned.
                throw new InvalidOperationException("The detector has no segment with the name '" + segment + "'.");
            }

            return unpackedSegments;
        }

        /// <summary>
        /// Segment IDs outside 1 to 6 throw KeyNotFoundException from the indexer, not the
        /// NotSupportedException that GetSegmentName raises.
        /// </summary>
        private static List<string> GetAvailableSegments(ISuperXDetector edsDetector) =>
            edsDetector.Segments
                .Select(ompSegment => SegmentConversionTable.Forward[ompSegment.SegmentId])
                .ToList();
    }
}
