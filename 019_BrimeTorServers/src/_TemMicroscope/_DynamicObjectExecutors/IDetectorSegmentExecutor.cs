/*
 * Reads and writes a scanning detector segment's enabled flag, gain and offset by handle, and
 * reads its own name and the name of the detector it belongs to.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IDetectorSegmentExecutor
    {
        #region Read-Write properties
        bool IsEnabled_GET(DetectorSegmentHandle handle);
        void IsEnabled_SET(DetectorSegmentHandle handle, bool value);
        double Gain_GET(DetectorSegmentHandle handle);
        void Gain_SET(DetectorSegmentHandle handle, double value);
        double Offset_GET(DetectorSegmentHandle handle);
        void Offset_SET(DetectorSegmentHandle handle, double value);
        #endregion Read-Write properties

        #region Read-Only properties
        /// <summary>
        /// DetectorName_GET links a segment back to its parent detector by name rather than by
        /// handle.
        /// </summary>
        string Name_GET(DetectorSegmentHandle handle);
        string DetectorName_GET(DetectorSegmentHandle handle);
        #endregion Read-Only properties

        #region Methods
        #endregion
    }
}
