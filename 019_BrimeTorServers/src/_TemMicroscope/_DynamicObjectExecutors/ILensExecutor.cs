/*
 * Reads and writes a lens by handle as both Value and ValueRaw, each with a getter and setter, and
 * reports its name and limits for the raw value only.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface ILensExecutor
    {
        #region Read-Write properties
        double Value_GET(LensHandle handle);
        void Value_SET(LensHandle handle, double value);
        double ValueRaw_GET(LensHandle handle);
        void ValueRaw_SET(LensHandle handle, double value);
        #endregion Read-Write properties

        #region Read-Only properties
        string Name_GET(LensHandle handle);
        Limits LimitsRaw_GET(LensHandle handle);
        #endregion Read-Only properties

        #region Methods
        #endregion
    }
}
