/*
 * Identifies one detector segment and is written as "Detector.Segment" in string form. The string
 * constructor and ToString use that same format, and equality and hashing compare both parts, so
 * instances work in collections that test Equals. The extension methods build instances from the
 * Id string of a segment handle.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using System;

namespace BrimeTor.Servers.Implementation.Detectors.MultiSegment
{
    public class SegmentId : IEquatable<SegmentId>
    {
        public SegmentId(string detectorName, string segmentName)
        {
            DetectorName = detectorName;
            SegmentName = segmentName;
        }

        /// <summary>
        /// Splits on every dot, e.g. "Det.Seg" gives Det and Seg, and "A.B.C" drops C. A string
        /// without a dot throws IndexOutOfRangeException.
        /// </summary>
        public SegmentId(string segmentId)
        {
            var split = segmentId.Split('.');
            DetectorName = split[0];
            SegmentName = split[1];
        }

        public string DetectorName { get; }
        public string SegmentName { get; }

        public override string ToString() => DetectorName + "." + SegmentName;

        public bool Equals(SegmentId other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return DetectorName == other.DetectorName && SegmentName == other.SegmentName;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((SegmentId) obj);
        }

        /// <summary>
        /// Null parts hash as 0, which matches Equals treating two null names as equal.
        /// </summary>
        public override int GetHashCode() =>
            (DetectorName != null ? DetectorName.GetHashCode() : 0) * 397
            ^ (SegmentName != null ? SegmentName.GetHashCode() : 0);
    }

    public static class SegmentIdExtensions
    {
        public static SegmentId ToSegmentId(this EdsDetectorSegmentHandle handle) => new SegmentId(handle.Id);
        public static SegmentId ToSegmentId(this DetectorSegmentHandle handle) => new SegmentId(handle.Id);
    }
}
