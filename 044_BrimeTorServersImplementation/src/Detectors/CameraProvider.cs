/*
 * Presents the OMP camera detectors and pixelating detectors as ICamera wrappers, keeping only
 * those whose converted name appears in CameraType. Every public member rebuilds the wrapped
 * sequence from ompDetectors on each call, so results follow the current detector set and no
 * wrappers are cached. Lookups compare against the converted name, so callers must pass converted
 * names.
 */
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.TemCommon.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Detectors
{
    public class CameraProvider : ICameraProvider
    {
        private readonly IDetectors ompDetectors;
        private readonly IDetectorNameConverter detectorNameConverter;

        public CameraProvider(IDetectors ompDetectors, IDetectorNameConverter detectorNameConverter)
        {
            this.ompDetectors = ompDetectors;
            this.detectorNameConverter = detectorNameConverter;
        }

        public List<string> CameraNames => SupportedCameraDetectors().Select(c => c.Name).ToList();

        public ICamera GetCamera(string cameraName) => TryGetCamera(cameraName) ?? throw new System.InvalidOperationException("Camera detector '" + cameraName + "' not found.");
        public ICamera TryGetCamera(string cameraName) => SupportedCameraDetectors().FirstOrDefault(c => c.Name == cameraName);
        public bool IsCameraAvailable(string detectorName) => SupportedCameraDetectors().Any(x => x.Name == detectorName);
        public bool IsAnyCameraAvailable() => SupportedCameraDetectors().Any();

        /// <summary>
        /// The filter runs after wrapping because it tests the converted Name. Cameras come before
        /// pixelating detectors, so on a name clash TryGetCamera returns the camera detector.
        /// </summary>
        private IEnumerable<ICamera> SupportedCameraDetectors()
        {
            var cameras = ompDetectors.Cameras
                .Select(ompCamera => new Camera(ompCamera, detectorNameConverter))
                .Where(camera => CameraType.GetAllItems().Contains(camera.Name));

            var pixelatingDetectors = ompDetectors.PixelatingDetectors
                .Select(ompDetector => new Camera(ompDetector, detectorNameConverter))
                .Where(camera => CameraType.GetAllItems().Contains(camera.Name));

            return Enumerable.Empty<ICamera>()
                .AppendRange(cameras)
                .AppendRange(pixelatingDetectors);
        }
    }
}
