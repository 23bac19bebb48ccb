namespace Evbera.Calibrations.CustomMagnificationCalibration
{
    /// <summary>
    /// The user's own correction of the magnification calibration.
    /// </summary>
    public interface ICustomMagnificationCalibration_2
    {
        void AdjustCustomMagnificationCalibration(double correctionFactor);
        void DeleteCustomMagnificationCalibration();
        void ResetCustomMagnificationCalibration();
        void RestoreCustomMagnificationCalibration();
    }
}
