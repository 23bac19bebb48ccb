/*
 * Reads a camera detector's names, insertion and status flags, pixel size and exposure time limits
 * by handle, and inserts or retracts it.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface ICameraDetectorExecutor
    {
        #region Read-Only properties
        string Name_GET(CameraDetectorHandle handle);
        string DisplayName_GET(CameraDetectorHandle handle);
        string InsertionState_GET(CameraDetectorHandle handle);
        bool IsInsertable_GET(CameraDetectorHandle handle);
        bool IsDoseSensitive_GET(CameraDetectorHandle handle);
        bool IsOperational_GET(CameraDetectorHandle handle);
        Point PixelSize_GET(CameraDetectorHandle handle);
        Limits ExposureTimeLimits_GET(CameraDetectorHandle handle);
        #endregion Read-Only properties

        #region Methods
        /// <summary>
        /// Insertion state changes only through Insert and Retract, since InsertionState_GET has no
        /// setter.
        /// </summary>
        void Insert(CameraDetectorHandle handle);
        void Retract(CameraDetectorHandle handle);
        #endregion
    }
}
