/*
 * Translates between segment ids and segment names, and checks or expands segment names against
 * the segments a given detector reports. The static two-way map is the only source of names, for
 * ids 1 through 6. The name "All" stands for every segment the detector reports. It is rejected
 * where a single segment is required and expanded where a list is accepted.
 */
using BrimeTor.TemCommon.Collections;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;
using System.Linq;
using System;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors.MultiSegment
{
    public class EdsSegmentNameConverter : IEdsSegmentNameConverter
    {
        /// <summary>
        /// The Forward side maps id to name and the Reverse side maps name to id, e.g. 3 to
        /// "Segment3" and back.
        /// </summary>
        private static readonly Map<int, string> SegmentConversionTable =
            new Map<int, string>
            {
                {1, "Segment1"},
                {2, "Segment2"},
                {3, "Segment3"},
                {4, "Segment4"},
                {5, "Segment5"},
                {6, "Segment6"}
            };


        /// <summary>
        /// "All" is rejected before the lookup because here the caller must name exactly one
        /// segment.
        /// </summary>
        public void CheckSegmentName(string segment, ISuperXDetector edsDetector)
        {
            if (segment == "All")
            {
                throw new ApplicationServerException(
                    "Segment name must represent only one segment.");
            }

            var usableSegments = GetAvailableSegments(edsDetector);
            bool usableSegmentExists = usableSegments.Contains(segment);
            if (!usableSegmentExists)
            {
                throw new ApplicationServerException(
                    $"The detector has no segment with the name '{segment}'.");
            }
        }

        /// <summary>
        /// Converts the id of an EDS segment to its name.
        /// </summary>
        public string GetSegmentName(int segmentId)
        {
            // Ids outside 1 through 6 throw NotSupportedException.
            if (!SegmentConversionTable.Forward.ContainsKey(segmentId))
            {
                throw new NotSupportedException(
                    $"Segment ID {segmentId} is not supported.");
            }
            return SegmentConversionTable.Forward[segmentId];
        }

        /// <summary>
        /// Converts the name of an EDS segment to its id.
        /// </summary>
        public int GetSegmentId(string segmentName)
        {
            // Names are matched exactly, so "segment3" or "All" throw NotSupportedException.
            if (!SegmentConversionTable.Reverse.ContainsKey(segmentName))
            {
                throw new NotSupportedException(
                    $"Segment name {segmentName} is not supported.");
            }
            return SegmentConversionTable.Reverse[segmentName];
        }

        /// <summary>
        /// Example: with available segments Segment1 through Segment4, the input ["Segment2","All"]
        /// adds Segment2 and then the range of all four available names.
        /// </summary>
        public IEnumerable<string> UnpackSegmentNames(List<string> segments, ISuperXDetector edsDetector)
        {
            var unpackedSegments = new UniqueList<string>();

            var availableSegmentList = GetAvailableSegments(edsDetector);

            foreach (var segment in segments)
            {
                // Explicit names are checked first. "All" is never one of the table's names, so it
                // always reaches the second branch.
                bool usableSegmentExists = availableSegmentList.Contains(segment);
                if (usableSegmentExists)
                {
                    unpackedSegments.Add(segment);
                }
                else if (segment == "All")
                {
                    unpackedSegments.AddRange(availableSegmentList);
                }
                else
                {
                    // This method throws InvalidOperationException for unknown names, whereas
                    // CheckSegmentName throws ApplicationServerException.
                    throw new InvalidOperationException(
                        $"The detector has no segment with the name '{segment}'.");
                }
            }
            return unpackedSegments;
        }

        /// <summary>
        /// Converts each segment id the detector reports through the Forward side directly, without
        /// the ContainsKey check GetSegmentName uses.
        /// </summary>
        private static List<string> GetAvailableSegments(ISuperXDetector edsDetector)
        {
            var segments = edsDetector.Segments;

            return segments.Select(ompSegment =>
                SegmentConversionTable.Forward[ompSegment.SegmentId]).ToList();
        }
    }
}
