/*
 * Reads an EDS detector segment by handle: its names, dead time fraction, and input and output
 * count rates, with enabled being the only value that can be set.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IEdsDetectorSegmentExecutor
    {
        #region Read-Write properties
        bool IsEnabled_GET(EdsDetectorSegmentHandle handle);
        void IsEnabled_SET(EdsDetectorSegmentHandle handle, bool value);
        /// <summary>
        /// The dead time fraction is a double, while both count rates are ints.
        /// </summary>
        double DeadTimeFraction_GET(EdsDetectorSegmentHandle handle);
        int InputCountRate_GET(EdsDetectorSegmentHandle handle);
        int OutputCountRate_GET(EdsDetectorSegmentHandle handle);
        #endregion Read-Write properties

        #region Read-Only properties
        string Name_GET(EdsDetectorSegmentHandle handle);
        string DetectorName_GET(EdsDetectorSegmentHandle handle);
        #endregion Read-Only properties

        #region Methods
        #endregion
    }
}
