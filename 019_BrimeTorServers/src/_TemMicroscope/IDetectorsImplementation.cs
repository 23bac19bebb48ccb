/*
 * Lists detector names per kind (scanning, camera and EDS) and turns a name into a handle of the
 * matching kind's type.
 */
using System.Collections.Generic;

using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope
{
    internal interface IDetectorsImplementation
    {
        #region Public interface
        List<string> ScanningDetectors { get; }
        List<string> CameraDetectors { get; }
        List<string> EdsDetectors { get; }

        ScanningDetectorHandle GetScanningDetector(string detectorName);
        CameraDetectorHandle GetCameraDetector(string detectorName);
        EdsDetectorHandle GetEdsDetector(string detectorName);
        #endregion Public interface
    }
}
