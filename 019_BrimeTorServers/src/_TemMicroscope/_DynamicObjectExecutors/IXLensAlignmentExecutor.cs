/*
 * Maps an XLensAlignmentHandle to a PresetRawHandle, whose value and limits IPresetRawExecutor
 * reads and writes.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IXLensAlignmentExecutor
    {
        #region Read-Write properties
        #endregion Read-Write properties

        #region Read-Only properties
        PresetRawHandle PresetRaw_GET(XLensAlignmentHandle handle);
        #endregion Read-Only properties

        #region Methods
        #endregion
    }
}
