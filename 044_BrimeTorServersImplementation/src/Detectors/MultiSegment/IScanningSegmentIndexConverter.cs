namespace BrimeTor.Servers.Implementation.Detectors.MultiSegment
{
    public interface IScanningSegmentIndexConverter
    {
        /// <summary>
        /// Maps a scanning segment name to an int index, not to a SegmentId.
        /// </summary>
        int GetSegmentIndex(string segmentName);
    }
}
