/*
 * Exposes a biprism by handle: its name, its enabled flag, and handles for its voltage and
 * rotation, which have executors of their own.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IBiPrismExecutor
    {
        #region Read-Write properties
        #endregion Read-Write properties

        #region Read-Only properties
        string Name_GET(BiPrismHandle handle);
        BiPrismVoltageHandle Voltage_GET(BiPrismHandle handle);
        BiPrismRotationHandle Rotation_GET(BiPrismHandle handle);
        bool IsEnabled_GET(BiPrismHandle handle);
        #endregion Read-Only properties

        #region Methods
        /// <summary>
        /// Enabled state changes only through Enable and Disable; IsEnabled_GET has no setter.
        /// </summary>
        void Recover(BiPrismHandle handle);
        void Enable(BiPrismHandle handle);
        void Disable(BiPrismHandle handle);
        #endregion
    }
}
