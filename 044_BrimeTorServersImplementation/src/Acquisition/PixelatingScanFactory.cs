/*
 * Resolves a named camera as an OMP pixelating detector for a pixelating scan. In offline mode,
 * detectors whose name is in empadDetectors also have the requested image width and dwell time
 * checked against fixed limits. A value outside those limits raises ApplicationServerException.
 * Online, or for other detectors, no range check happens here.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Offline;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    public class PixelatingScanFactory : IPixelatingScanFactory
    {
        private readonly IOfflineProvider offlineProvider;
        private readonly ICameraProvider cameraProvider;

        private readonly string[] empadDetectors = { "BM-Empad", "SH-Empad" };

        private readonly Limits empadImageSizeLimits = new Limits(min: 4, max: 512);
        private readonly Limits empadDwellTimeLimits = new Limits(min: 0.00097d, max: 1.00087d);

        public PixelatingScanFactory(IOfflineProvider offlineProvider, ICameraProvider cameraProvider)
        {
            this.offlineProvider = offlineProvider;
            this.cameraProvider = cameraProvider;
        }

        public IPixelatingDetector CreatePixelatingDetector(string pixelatingDetector, int size, double dwellTime)
        {
            var camera = cameraProvider.GetCamera(pixelatingDetector);
            var pixelatingDetectorOmp = camera.AsOmpPixelatingDetector("pixelating scan");

            // The match uses the camera's reported Name, not the requested string, so the listed
            // names must equal what the provider reports.
            if (offlineProvider.InOfflineMode && empadDetectors.Contains(camera.Name))
            {
                CheckEmpadValueIsInsideLimits(pixelatingDetectorOmp, "Image width", size, empadImageSizeLimits);
                CheckEmpadValueIsInsideLimits(pixelatingDetectorOmp, "Acquisition dwell time", dwellTime, empadDwellTimeLimits);
            }

            return pixelatingDetectorOmp;
        }

        /// <summary>
        /// The message reports the detector name, the value's label, the allowed range and the
        /// rejected value.
        /// </summary>
        private void CheckEmpadValueIsInsideLimits(IPixelatingDetector pixelatingDetector, string valueName, double value, Limits limits)
        {
            if (!limits.IsValueInsideLimits(value))
                throw new ApplicationServerException($"ThirdPartyStemDetector ({pixelatingDetector.Name}): {valueName} is out of boundaries. " +
                    $"Expected it to be within [{limits.Min}, {limits.Max}]. Got {value}");
        }
    }
}
