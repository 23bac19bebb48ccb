/*
 * Holds one mutable calibration entry; lists of these are passed to the writer interface's
 * SetCalibrations.
 */
namespace Evbera.Calibrations.MagnificationCalibrationWriter
{
    public class MagnificationCalibration
    {
        public double NominalMagnification { get; set; }
        public double CalibratedMagnification { get; set; }
        public double CalibratedRotation { get; set; }
        public int CalibrationSource { get; set; }

        /// <summary>
        /// The parameterless constructor leaves every property at zero.
        /// </summary>
        public MagnificationCalibration()
        {

        }
    }
}
