/*
 * Declares conversions between EDS segment names and integer segment ids. It also declares
 * checking a single name, and unpacking a list of names, each against a given SuperX detector.
 */
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;

namespace BrimeTor.Servers.Implementation.Detectors.MultiSegment
{
    public interface IEdsSegmentNameConverter
    {
        void CheckSegmentName(string segment, ISuperXDetector edsDetector);
        string GetSegmentName(int segmentId);
        int GetSegmentId(string segmentName);
        IEnumerable<string> UnpackSegmentNames(List<string> segments, ISuperXDetector edsDetector);
    }
}
