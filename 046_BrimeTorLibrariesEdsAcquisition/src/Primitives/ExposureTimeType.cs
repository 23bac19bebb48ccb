/*
 * Chooses whether the exposure time fills RealTime or LiveTime.
 */
namespace BrimeTor.Libraries.EdsAcquisition.Primitives
{
    public enum ExposureTimeType
    {
        RealTime,
        LiveTime
    }
}
