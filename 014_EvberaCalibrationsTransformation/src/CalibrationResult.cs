/*
 * Reports whether required calibrations exist for a transformation and lists missing ones.
 */
namespace Evbera.Calibrations.Transformations
{
    using System.Collections.Generic;

    public class CalibrationResult
    {
        public bool RequiredCalibrationsAvailable { get; set; }

        public List<Calibrations> MissingCalibrations { get; set; }
    }
}
