/*
 * Reads and writes a raw preset value by handle as a double and reports its limits, which have no
 * setter; no methods are declared.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IPresetRawExecutor
    {
        #region Read-Write properties
        double Value_GET(PresetRawHandle handle);
        void Value_SET(PresetRawHandle handle, double value);
        #endregion Read-Write properties

        #region Read-Only properties
        Limits Limits_GET(PresetRawHandle handle);
        #endregion Read-Only properties

        #region Methods
        #endregion
    }
}
