/*
 * Reads and writes a biprism voltage by handle as a double, with its Limits readable, and declares
 * no methods.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IBiPrismVoltageExecutor
    {
        #region Read-Write properties
        double Value_GET(BiPrismVoltageHandle handle);
        void Value_SET(BiPrismVoltageHandle handle, double value);
        #endregion Read-Write properties

        #region Read-Only properties
        Limits Limits_GET(BiPrismVoltageHandle handle);
        #endregion Read-Only properties

        #region Methods
        #endregion
    }
}
