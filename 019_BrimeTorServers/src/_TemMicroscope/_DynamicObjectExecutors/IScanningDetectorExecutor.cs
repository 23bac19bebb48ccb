/*
 * Drives a scanning detector by handle: gain and offset in absolute and relative form, names,
 * insertion state and limits, insertion and retraction, and segment management. Segments come back
 * as DetectorSegmentHandle values, whose own gain, offset and enabled state
 * IDetectorSegmentExecutor reads and writes, while the SetSegment methods here set them by segment
 * name through the detector.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IScanningDetectorExecutor
    {
        #region Read-Write properties
        /// <summary>
        /// Gain and Offset each have an absolute and a Relative pair of accessors, but
        /// GainLimits_GET and OffsetLimits_GET have no relative counterparts.
        /// </summary>
        double Gain_GET(ScanningDetectorHandle handle);
        void Gain_SET(ScanningDetectorHandle handle, double value);
        double RelativeGain_GET(ScanningDetectorHandle handle);
        void RelativeGain_SET(ScanningDetectorHandle handle, double value);
        double Offset_GET(ScanningDetectorHandle handle);
        void Offset_SET(ScanningDetectorHandle handle, double value);
        double RelativeOffset_GET(ScanningDetectorHandle handle);
        void RelativeOffset_SET(ScanningDetectorHandle handle, double value);
        #endregion Read-Write properties

        #region Read-Only properties
        string Name_GET(ScanningDetectorHandle handle);
        string DisplayName_GET(ScanningDetectorHandle handle);
        string InsertionState_GET(ScanningDetectorHandle handle);
        bool IsInsertable_GET(ScanningDetectorHandle handle);
        Limits GainLimits_GET(ScanningDetectorHandle handle);
        Limits OffsetLimits_GET(ScanningDetectorHandle handle);
        /// <summary>
        /// CollectionAngleLimits has no matching value accessor on this interface.
        /// </summary>
        Limits CollectionAngleLimits_GET(ScanningDetectorHandle handle);
        #endregion Read-Only properties

        #region Methods
        void Insert(ScanningDetectorHandle handle);
        void Retract(ScanningDetectorHandle handle);
        void ResetSegments(ScanningDetectorHandle handle);
        /// <summary>
        /// GetSegment returns one handle; the GetSegments overloads take a single string, a list of
        /// names, or no filter at all.
        /// </summary>
        DetectorSegmentHandle GetSegment(ScanningDetectorHandle handle, string segmentName);
        List<DetectorSegmentHandle> GetSegments(ScanningDetectorHandle handle, string segmentNames);
        List<DetectorSegmentHandle> GetSegments(ScanningDetectorHandle handle, List<string> segmentNames);
        List<DetectorSegmentHandle> GetSegments(ScanningDetectorHandle handle);
        List<DetectorSegmentHandle> GetEnabledSegments(ScanningDetectorHandle handle);
        void SetEnabledSegments(ScanningDetectorHandle handle, string segmentName);
        void SetEnabledSegments(ScanningDetectorHandle handle, List<string> segmentName);
        /// <summary>
        /// SetSegmentGain and SetSegmentOffset take one value with either a single segment name or
        /// a list of names; the list form keeps the singular parameter name segmentName.
        /// </summary>
        void SetSegmentGain(ScanningDetectorHandle handle, string segmentName, double value);
        void SetSegmentGain(ScanningDetectorHandle handle, List<string> segmentName, double value);
        void SetSegmentOffset(ScanningDetectorHandle handle, string segmentName, double value);
        void SetSegmentOffset(ScanningDetectorHandle handle, List<string> segmentName, double value);
        #endregion
    }
}
