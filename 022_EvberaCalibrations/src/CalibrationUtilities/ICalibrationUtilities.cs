using Evbera.Calibrations.Common;

namespace Evbera.Calibrations.CalibrationUtilities
{
    /// <summary>
    /// Helpers of the calibrations service around the microscope's current state.
    /// </summary>
    public interface ICalibrationUtilities
    {
        MicroscopeSettings GetCurrentMicroscopeSettings();

        /// <summary>
        /// The size of one pixel in the specimen plane under the given settings.
        /// </summary>
        Vector2D GetPhysicalPixelSize(MicroscopeSettings settings);

        Version GetSoftwareVersion();
    }
}
