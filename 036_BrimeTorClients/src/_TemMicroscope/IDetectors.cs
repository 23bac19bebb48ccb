/*
 * Declares detector access through read-only lists of scanning, camera and Eds detector names,
 * plus lookups that take a name and return a detector proxy. The nested _Detectors namespace holds
 * IScreen, which has a read-only Position, Insert and Retract, and a current measurement returned
 * as a double.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    public interface IDetectors
    {
        _Detectors.IScreen Screen { get; }
        List<string> ScanningDetectors { get; }
        List<string> CameraDetectors { get; }
        List<string> EdsDetectors { get; }
        ScanningDetector GetScanningDetector(string detectorName);
        CameraDetector GetCameraDetector(string detectorName);
        EdsDetector GetEdsDetector(string detectorName);
    }
    namespace _Detectors
    {
        public interface IScreen
        {
            string Position { get; }
            void Insert();
            void Retract();
            double MeasureCurrent();
        }
    }
}
