/*
 * Drives an EDS detector by handle: reads its names, insertion state and the lists of bin counts,
 * dispersions and shaping times, inserts or retracts it, and manages its segments.
 */
using System.Collections.Generic;

using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IEdsDetectorExecutor
    {
        #region Read-Write properties
        #endregion Read-Write properties

        #region Read-Only properties
        string Name_GET(EdsDetectorHandle handle);
        string DisplayName_GET(EdsDetectorHandle handle);
        string InsertionState_GET(EdsDetectorHandle handle);
        bool IsInsertable_GET(EdsDetectorHandle handle);
        List<int> BinCounts_GET(EdsDetectorHandle handle);
        List<double> Dispersions_GET(EdsDetectorHandle handle);
        List<double> ShapingTimes_GET(EdsDetectorHandle handle);
        #endregion Read-Only properties

        #region Methods
        void Insert(EdsDetectorHandle handle);
        void Retract(EdsDetectorHandle handle);
        void ResetSegments(EdsDetectorHandle handle);
        /// <summary>
        /// GetSegment returns one handle; the GetSegments overloads take a single string, a list of
        /// names, or no filter at all.
        /// </summary>
        EdsDetectorSegmentHandle GetSegment(EdsDetectorHandle handle, string segmentName);
        List<EdsDetectorSegmentHandle> GetSegments(EdsDetectorHandle handle, string segmentNames);
        List<EdsDetectorSegmentHandle> GetSegments(EdsDetectorHandle handle, List<string> segmentNames);
        List<EdsDetectorSegmentHandle> GetSegments(EdsDetectorHandle handle);
        List<EdsDetectorSegmentHandle> GetEnabledSegments(EdsDetectorHandle handle);
        /// <summary>
        /// SetEnabledSegments takes one name or a list of names; GetEnabledSegments reads the
        /// enabled set back as handles.
        /// </summary>
        void SetEnabledSegments(EdsDetectorHandle handle, string segmentName);
        void SetEnabledSegments(EdsDetectorHandle handle, List<string> segmentName);
        #endregion
    }
}
