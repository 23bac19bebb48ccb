/*
 * Holds the parameters of a multi-detector STEM acquisition: detector settings with optional
 * segments, requested image size, dwell time, whether to blank the beam afterwards, and an
 * optional scan rectangle that stays null unless given. StemAcquisitionFactory turns these into
 * task and raster scan parameters.
 */
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;
using System.Drawing;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    public class StemSettings
    {
        public IReadOnlyList<StemDetectorSetting> StemDetectorSettings { get; }
        public int Size { get; }
        public bool AutoBeamBlank { get; }
        public double DwellTime { get; }
        public RectangleF? RectangleScanArea { get; }

        public StemSettings(
            IReadOnlyList<StemDetectorSetting> stemDetectorSettings,
            int size,
            double dwellTime,
            bool autoBeamBlank,
            RectangleF? rectangleScanArea = null)
        {
            StemDetectorSettings = stemDetectorSettings;
            Size = size;
            DwellTime = dwellTime;
            AutoBeamBlank = autoBeamBlank;
            RectangleScanArea = rectangleScanArea;
        }
    }
}
