/*
 * Declares two contracts for converting a 2D vector between coordinate systems under given
 * microscope settings, and for checking whether the calibrations that conversion needs are
 * present. The second contract takes the Common vector and settings types and also reports a
 * software version.
 */
using Evbera.Calibrations.Common;

namespace Evbera.Calibrations.Transformations
{
    using Version = Evbera.Calibrations.Common.Version;

    /// <summary>
    /// Calibration kinds that CalibrationResult.MissingCalibrations can report.
    /// </summary>
    public enum Calibrations
    {
        HmNanoProbeTEM,
        LmTEM,
        LorentzTEM,
        HmMicroProbeSTEM,
        HmNanoProbeSTEM,
        LmSTEM,
        LorentzSTEM,
        Diffraction,
        BeamShift,
        BeamTiltAzimuth,
        CameraToCamera,
        CountsToElectron,
        BeamTiltAmpiltude,
        STEMFocus,
        FocusStigmator
    }

    public interface ITransformations
    {
        /// <summary>
        /// Inside this namespace, the unqualified Vector2D binds to the local class rather than the
        /// one imported from Common.
        /// </summary>
        Vector2D Transform(CoordinateSystemType from, CoordinateSystemType to, Vector2D v, TransformationMicroscopeSettings settings);
        
        CalibrationResult IsTransformationCalibrated(CoordinateSystemType from, CoordinateSystemType to, TransformationMicroscopeSettings settings);
    }

    public interface ITransformations_2
    {
        Evbera.Calibrations.Common.Vector2D Transform(CoordinateSystemType from, CoordinateSystemType to, Evbera.Calibrations.Common.Vector2D v, MicroscopeSettings settings);

        CalibrationResult IsTransformationCalibrated(CoordinateSystemType from, CoordinateSystemType to, MicroscopeSettings settings);
        Version GetSoftwareVersion();
    }
}
