/*
 * Reads a biprism rotation by handle (its availability, value and limits) and changes it only
 * through Rotate, since Value has no setter.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IBiPrismRotationExecutor
    {
        #region Read-Write properties
        #endregion Read-Write properties

        #region Read-Only properties
        bool IsAvailable_GET(BiPrismRotationHandle handle);
        double Value_GET(BiPrismRotationHandle handle);
        Limits Limits_GET(BiPrismRotationHandle handle);
        #endregion Read-Only properties

        #region Methods
        void Rotate(BiPrismRotationHandle handle, double angle);
        #endregion
    }
}
