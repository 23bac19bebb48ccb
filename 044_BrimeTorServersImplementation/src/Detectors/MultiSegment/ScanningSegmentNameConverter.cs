/*
 * Converts STEM segment names between the OMP form (e.g. "SegmentInner1") and the short user form
 * ("Inner1"), and validates or expands user segment selections. Single-segment detectors accept
 * only "Single" or "All", and both become "Single". Multi-segment detectors accept individual
 * segment names plus the group names "All", "InnerRing" and "OuterRing". The ring groups are
 * allowed only for detectors listed in RingedDetectors and select segments by their Inner or Outer
 * prefix. A detector's available segments are derived on each call by converting its OMP segment
 * names through the forward table.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.TemCommon.Collections;
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Detectors.MultiSegment
{
    public class ScanningSegmentNameConverter : IScanningSegmentNameConverter
    {
        /// <summary>
        /// This is the forward table, from OMP name to user name. Its values are all distinct, so
        /// the inverse built from it below is a valid dictionary and ToDictionary doesn't throw.
        /// </summary>
        private static readonly Dictionary<string, string> SegmentConversionTable = new Dictionary<string, string>
                                                                                    {
                                                                                        { "SegmentInner1", "Inner1" },
                                                                                        { "SegmentInner2", "Inner2" },
                                                                                        { "SegmentInner3", "Inner3" },
                                                                                        { "SegmentInner4", "Inner4" },
                                                                                        { "SegmentOuter1", "Outer1" },
                                                                                        { "SegmentOuter2", "Outer2" },
                                                                                        { "SegmentOuter3", "Outer3" },
                                                                                        { "SegmentOuter4", "Outer4" },
                                                                                        { "Segment1", "Segment1" },
                                                                                        { "Segment2", "Segment2" },
                                                                                        { "Segment3", "Segment3" },
                                                                                        { "Segment4", "Segment4" }
                                                                                    };

        /// <summary>
        /// Static initializers run in text order, so this must stay below SegmentConversionTable or
        /// it would read a null table.
        /// </summary>
        private static readonly Dictionary<string, string> InverseSegmentConversionTable =
            SegmentConversionTable.ToDictionary(i => i.Value, i => i.Key);

        /// <summary>
        /// Ring membership is decided by these prefixes on user-form names, so Segment1–4 belong to
        /// neither ring.
        /// </summary>
        private const string InnerRingPrefix = "Inner";
        private const string OuterRingPrefix = "Outer";

        private static readonly Detector[] RingedDetectors =
        {
            Detector.CETA,
            Detector.Falcon
        };

        public string ConvertSingleSegmentName(string segment)
        {
            if (segment == "Single" || segment == "All")
                return "Single";

            throw new ApplicationServerException(
                "Detector only supports segment types 'Single' or 'All'.");
        }

        /// <summary>
        /// Every entry must be "Single" or "All", and Single() requires the collected list to hold
        /// exactly one element, so an empty input throws InvalidOperationException.
        /// </summary>
        public string ConvertSingleSegmentNames(List<string> segments)
        {
            var singleSegments = new UniqueList<string>();

            foreach (var segment in segments)
                singleSegments.Add(ConvertSingleSegmentName(segment));

            return singleSegments.Single();
        }

        public string ConvertMultiSegmentName(string segment)
        {
            if (!SegmentConversionTable.ContainsKey(segment))
                throw new NotSupportedException($"Segment name '{segment}' is not supported.");

            return SegmentConversionTable[segment];
        }

        /// <summary>
        /// Keeps the detector name and converts only the segment part, e.g. Det.SegmentOuter2
        /// becomes Det.Outer2.
        /// </summary>
        public SegmentId ConvertMultiSegmentName(SegmentId segmentId) =>
            new SegmentId(segmentId.DetectorName, ConvertMultiSegmentName(segmentId.SegmentName));

        /// <summary>
        /// This is the reverse of the string overload above, e.g. "Inner3" gives "SegmentInner3",
        /// while Segment1–4 map to themselves.
        /// </summary>
        public string ConvertMultiSegmentNameToOmp(string segment)
        {
            if (!InverseSegmentConversionTable.ContainsKey(segment))
                throw new NotSupportedException($"Segment name '{segment}' is not supported.");

            return InverseSegmentConversionTable[segment];
        }

        /// <summary>
        /// Group names are rejected before the availability check, so callers are told that one
        /// segment is required instead of that the segment doesn't exist.
        /// </summary>
        public void CheckMultiSegmentName(string segment, IMultiSegmentStemDetector stemDetector)
        {
            if (segment == "Single")
                throw new NotSupportedException(
                    "Segment type 'Single' is not supported for multi segment detectors.");

            if (segment == "InnerRing" || segment == "OuterRing" ||
                segment == "All")
                throw new InvalidOperationException("Segment name must represent only one segment.");

            if (!GetAvailableSegments(stemDetector).Contains(segment))
                throw new InvalidOperationException($"The detector has no segment with the name '{segment}'.");
        }

        /// <summary>
        /// Names are processed in input order, and any unknown name aborts the call. "Single" is
        /// rejected here as well. For example, ["InnerRing", "Outer1"] on a ringed detector adds
        /// its available Inner segments and then Outer1.
        /// </summary>
        public IEnumerable<string> UnpackMultiSegmentNames(
            List<string> segments,
            IMultiSegmentStemDetector stemDetector)
        {
            var unpackedSegments = new UniqueList<string>();
            var availableSegments = GetAvailableSegments(stemDetector);

            foreach (var segment in segments)
            {
                if (segment == "Single")
                    throw new NotSupportedException(
                        "Segment type 'Single' is not supported for multi segment detectors.");

                // Real segment names are matched before the group keywords, so the keyword checks
                // below see only names that aren't available segments.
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

                if (segment == "InnerRing")
                {
                    // Throws for a detector not listed in RingedDetectors, even if it reports
                    // Inner-prefixed segments.
                    CheckRingedDetector(stemDetector);
                    unpackedSegments.AddRange(
                        availableSegments.Where(s => s.StartsWith(InnerRingPrefix)));
                    continue;
                }

                if (segment == "OuterRing")
                {
                    CheckRingedDetector(stemDetector);
                    unpackedSegments.AddRange(
                        availableSegments.Where(s => s.StartsWith(OuterRingPrefix)));
                    continue;
                }

                throw new InvalidOperationException("The detector has no segment with the name '" + segment + "'.");
            }

            return unpackedSegments;
        }

        /// <summary>
        /// An OMP segment name missing from the table throws KeyNotFoundException from the indexer.
        /// </summary>
        private static List<string> GetAvailableSegments(IMultiSegmentStemDetector stemDetector) =>
            stemDetector.Segments
                .Select(ompSegment => SegmentConversionTable[ompSegment.Name])
                .ToList();

        /// <summary>
        /// Whether a detector has rings is decided only by its Id, not by the segments it reports.
        /// </summary>
        private static void CheckRingedDetector(IMultiSegmentStemDetector stemDetector)
        {
            if (!RingedDetectors.Contains(stemDetector.Id))
                throw new NotSupportedException("Detector doesn't support rings.");
        }
    }
}
