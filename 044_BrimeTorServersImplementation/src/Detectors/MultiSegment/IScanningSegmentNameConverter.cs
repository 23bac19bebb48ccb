/*
 * Declares conversions of scanning detector segment names, covering single names, lists of names
 * and multi-segment names. Multi-segment names can also be converted to an OMP form and through a
 * SegmentId overload.
 */
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;

namespace BrimeTor.Servers.Implementation.Detectors.MultiSegment
{
    public interface IScanningSegmentNameConverter
    {
        string ConvertSingleSegmentName(string segment);
        string ConvertSingleSegmentNames(List<string> segments);
        string ConvertMultiSegmentName(string segment);
        SegmentId ConvertMultiSegmentName(SegmentId segmentId);
        string ConvertMultiSegmentNameToOmp(string segment);
        /// <summary>
        /// Checking and unpacking both take the multi-segment STEM detector that the names are
        /// validated or expanded against.
        /// </summary>
        void CheckMultiSegmentName(string segment, IMultiSegmentStemDetector stemDetector);
        IEnumerable<string> UnpackMultiSegmentNames(List<string> segments, IMultiSegmentStemDetector stemDetector);
    }
}
