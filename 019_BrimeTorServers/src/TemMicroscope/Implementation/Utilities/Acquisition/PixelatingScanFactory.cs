/*
 * Resolves a named camera as a pixelating detector for a pixelating scan. Only in offline mode,
 * and only for the two listed detector names, it rejects an image width or dwell time outside
 * fixed bounds before the detector is returned.
 */
using System.Linq;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Offline;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition
{
    public class PixelatingScanFactory : IPixelatingScanFactory
    {
        private readonly string[] empadDetectors = { "BM-Empad", "SH-Empad" };
        private readonly Limits empadImageSizeLimits = new Limits(4, 512);
        private readonly Limits empadDwellTimeLimits = new Limits(0.00097, 1.00087);

        private readonly IOfflineProvider offlineProvider;
        private readonly ICameraProvider cameraProvider;

        public PixelatingScanFactory(IOfflineProvider offlineProvider, ICameraProvider cameraProvider)
        {
            this.offlineProvider = offlineProvider;
            this.cameraProvider = cameraProvider;
        }

        public IPixelatingDetector CreatePixelatingDetector(string pixelatingDetector, int size, double dwellTime)
        {
            var camera = cameraProvider.GetCamera(pixelatingDetector);
            var ompPixelatingDetector = camera.AsOmpPixelatingDetector("pixelating scan");
            // The name check uses the camera from the provider, while error messages use the OMP
            // detector's name; outside offline mode any size and dwell time pass through
            // unchecked.
            if (offlineProvider.InOfflineMode && empadDetectors.Contains(camera.Name))
            {
                CheckEmpadValueIsInsideLimits(ompPixelatingDetector, "Image width", size, empadImageSizeLimits);
                CheckEmpadValueIsInsideLimits(ompPixelatingDetector, "Acquisition dwell time", dwellTime, empadDwellTimeLimits);
            }

            return ompPixelatingDetector;
        }

        private void CheckEmpadValueIsInsideLimits(IPixelatingDetector pixelatingDetector, string valueName,
            double value, Limits limits)
        {
            // The message reports the bounds and the rejected value, for example an image width of
            // 1024 against [4, 512].
            if (!limits.IsValueInsideLimits(value))
                throw new ApplicationServerException($"ThirdPartyStemDetector ({pixelatingDetector.Name}): " +
                    $"{valueName} is out of boundaries. " +
                    $"Expected it to be within [{limits.Min}, {limits.Max}]. Got {value}");
        }
    }
}
