/*
 * Lists the image size modes a camera can offer. Each square binning from its readout parameters
 * is paired either with one requested readout area or with every CameraReadoutArea value. Both
 * public overloads take the maximum area's width as the full size that each mode divides down. The
 * result is then trimmed by a per-camera-type minimum, and it is the list from which
 * CameraSettingsFactory range-checks and chooses a size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition
{
    public class CameraSizeModeProvider : ICameraSizeModeProvider
    {
        /// <summary>
        /// Keys are matched exactly against the camera type string; types not listed, including the
        /// "Flucam" name used below, get no minimum and keep every mode.
        /// </summary>
        private static readonly IDictionary<string, int> MinimumSizes = new Dictionary<string, int>
        {
            { "BM-Ceta", 256 },
            { "BM-Falcon", 256 },
            { "EF-Falcon", 256 }
        };

        public IList<CameraSizeMode> GetCameraSizeModes(string cameraType, ICameraSetting cameraSetting,
            CameraReadoutArea? cameraReadoutArea = null)
        {
            var maxReadoutAreaSize = cameraSetting.AcqParams.Readout.MaxArea.Width;
            var supportedBinnings = cameraSetting.AcqParams.Readout.SupportedBinnings;
            return GetCameraSizeModes(cameraType, maxReadoutAreaSize, supportedBinnings, cameraReadoutArea);
        }

        public IList<CameraSizeMode> GetCameraSizeModes(IFlucamAcqParams flucamAcqParams,
            CameraReadoutArea? cameraReadoutArea = null)
        {
            var maxReadoutAreaSize = flucamAcqParams.Readout.MaxArea.Width;
            var supportedBinnings = flucamAcqParams.Readout.SupportedBinnings;
            return GetCameraSizeModes("Flucam", maxReadoutAreaSize, supportedBinnings, cameraReadoutArea);
        }

        private IList<CameraSizeMode> GetCameraSizeModes(string cameraType, int maxReadoutAreaSize,
            IList<IResolution> supportedBinnings, CameraReadoutArea? cameraReadoutArea)
        {
            // Non-square binnings are dropped, because CameraSizeMode applies one value to both
            // axes.
            var squareBinnings = supportedBinnings.Where(b => b.X == b.Y).Select(b => (int)b.X);
            var readoutAreas = cameraReadoutArea != null
                ? new[] { cameraReadoutArea.Value }
                : (CameraReadoutArea[])Enum.GetValues(typeof(CameraReadoutArea));
            var cameraSizeModes = squareBinnings.SelectMany(squareBinning =>
                    readoutAreas.Select(fixedReadoutArea => (squareBinning, fixedReadoutArea)))
                .Select(t => new CameraSizeMode(t.squareBinning, t.fixedReadoutArea, maxReadoutAreaSize));

            if (MinimumSizes.TryGetValue(cameraType, out var minimumSize))
            {
                cameraSizeModes = cameraSizeModes.Where(s => s.Size >= minimumSize);
            }

            // The query stays lazy until here; the list is empty when no square binning exists or
            // when every size falls under the minimum.
            return cameraSizeModes.ToList();
        }
    }
}
