/*
 * Holds the inputs for a multi-detector STEM acquisition. StemAcquisitionFactory turns Size into
 * binning against the maximum scanning resolution, DwellTime and RectangleScanArea into raster
 * scan parameters, and AutoBeamBlank into blanking the beam after acquisition.
 */
using System.Collections.Generic;
using System.Drawing;
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.Imaging.gen.Scanning;
using ScanningDetector = Rendario.SharedObjects.ScanningDetector;
using StemDetectorSetting = BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition.StemDetectorSetting;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition
{
    public class StemSettings
    {
        public IReadOnlyList<StemDetectorSetting> StemDetectorSettings { get; }
        public int Size { get; }
        public bool AutoBeamBlank { get; }
        public double DwellTime { get; }
        /// <summary>
        /// Null passes no scan rectangle on to the raster scan parameters.
        /// </summary>
        public RectangleF? RectangleScanArea { get; }

        public StemSettings(IReadOnlyList<StemDetectorSetting> stemDetectorSettings,
            int size, double dwellTime, bool autoBeamBlank, RectangleF? rectangleScanArea = null)
        {
            StemDetectorSettings = stemDetectorSettings;
            Size = size;
            DwellTime = dwellTime;
            AutoBeamBlank = autoBeamBlank;
            RectangleScanArea = rectangleScanArea;
        }
    }
}
