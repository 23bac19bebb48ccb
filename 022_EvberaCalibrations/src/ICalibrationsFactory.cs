/*
 * Declares one disposable access point for the calibration service interfaces, with one getter per
 * interface; the _2 getters sit beside the originals for transformations and custom magnification
 * calibrations.
 */
using System;
using Evbera.Calibrations.CustomMagnificationCalibration;
using Evbera.Calibrations.MagnificationCalibrationWriter;
using Evbera.Calibrations.Transformations;
using Evbera.Calibrations.Magnifications;
using Evbera.Calibrations.CalibrationUtilities;

namespace Evbera.Calibrations
{
    public interface ICalibrationsFactory : IDisposable
    {
        ICustomMagnificationCalibration GetCustomMagnificationCalibrations();
        ICustomMagnificationCalibration_2 GetCustomMagnificationCalibrations_2();
        IMagnificationCalibrationWriter GetMagnificationCalibrationWriter();
        ITransformations GetTransformations();
        ITransformations_2 GetTransformations_2();
        IMagnifications GetMagnifications();
        ICalibrationUtilities GetCalibrationUtilities();
    }
}
