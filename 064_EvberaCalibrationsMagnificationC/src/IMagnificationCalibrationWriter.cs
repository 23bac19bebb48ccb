/*
 * Defines a contract for applying a list of magnification calibrations to given microscope
 * settings and for reporting a software version.
 */
using System;
using System.Collections.Generic;

namespace Evbera.Calibrations.MagnificationCalibrationWriter
{
    public interface IMagnificationCalibrationWriter
    {
        void SetCalibrations(Common.MicroscopeSettings settings, List<MagnificationCalibration> calibrations);
        Common.Version GetSoftwareVersion();
    }
}
