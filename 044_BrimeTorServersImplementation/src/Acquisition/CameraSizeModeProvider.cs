/*
 * Enumerates the image sizes a camera can deliver by pairing each square binning it supports with
 * one or every fixed readout area. Both public overloads read the maximum readout width and
 * supported binnings from their settings object and share one builder. Camera types listed in
 * MinimumSizes then lose modes smaller than their minimum.
 */
using BrimeTor.Servers.Implementation.Converters;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    public class CameraSizeModeProvider : ICameraSizeModeProvider
    {
        private static readonly Dictionary<string, int> MinimumSizes = new Dictionary<string, int>
        {
            { "BM-Ceta", 256 },
            { "BM-Falcon", 256 },
            { "EF-Falcon", 256 }
        };

        public IList<CameraSizeMode> GetCameraSizeModes(string cameraType, ICameraSetting cameraSetting, CameraReadoutArea? cameraReadoutArea = null)
        {
            int maxReadoutAreaSize = cameraSetting.AcqParams.Readout.MaxArea.Width;
            var supportedBinnings = cameraSetting.AcqParams.Readout.SupportedBinnings;
            return GetCameraSizeModes(cameraType, maxReadoutAreaSize, supportedBinnings, cameraReadoutArea);
        }

        public IList<CameraSizeMode> GetCameraSizeModes(IFlucamAcqParams flucamAcqParams, CameraReadoutArea? cameraReadoutArea = null)
        {
            int maxReadoutAreaSize = flucamAcqParams.Readout.MaxArea.Width;
            var supportedBinnings = flucamAcqParams.Readout.SupportedBinnings;
            return GetCameraSizeModes("Flucam", maxReadoutAreaSize, supportedBinnings, cameraReadoutArea);
        }

        private IList<CameraSizeMode> GetCameraSizeModes(string cameraType, int maxReadoutAreaSize, IList<IResolution> supportedBinnings, CameraReadoutArea? cameraReadoutArea)
        {
            // Non-square binnings are dropped because a size mode uses one binning factor for both
            // axes.
            var binnings = supportedBinnings.Where(b => b.X == b.Y).Select(b => (int)b.X);

            // A null area offers every value of the enum, multiplying the candidate count by the
            // number of areas.
            var readoutAreas = cameraReadoutArea == null ?
                ((CameraReadoutArea[])Enum.GetValues(typeof(CameraReadoutArea))) :
                new[] { cameraReadoutArea.Value };

            var cameraSizeModes = binnings
                .SelectMany(squareBinning => readoutAreas.Select((fixedReadoutArea) => (squareBinning, fixedReadoutArea)))
                .Select(t => new CameraSizeMode(t.squareBinning, t.fixedReadoutArea, maxReadoutAreaSize));

            // Types not in the table, including the flucam, keep all modes. Example: a width of
            // 4096 with a fraction value of 1 and binning 32 gives 128, which a minimum of 256
            // removes.
            if (MinimumSizes.TryGetValue(cameraType, out int minimumSize))
                return cameraSizeModes.Where(s => s.Size >= minimumSize).ToList();

            return cameraSizeModes.ToList();
        }
    }
}
