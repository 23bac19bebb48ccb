/*
 * Exposes cameras from both the camera list and the pixelating-detector list of the detector set.
 * Each detector is wrapped in a Camera and kept only if its converted name is among the CameraType
 * items. Every member recomputes that filtered sequence on each call, and lookups compare against
 * converted names.
 */
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors
{
    public class CameraProvider : ICameraProvider
    {
        private readonly IDetectors ompDetectors;
        private readonly IDetectorNameConverter detectorNameConverter;


        public CameraProvider(
            IDetectors ompDetectors,
            IDetectorNameConverter detectorNameConverter)
        {
            this.ompDetectors = ompDetectors;
            this.detectorNameConverter = detectorNameConverter;
        }


        public List<string> CameraNames => SupportedCameraDetectors()
            .Select(c => c.Name).ToList();

        public ICamera GetCamera(string cameraName)
        {
            // A null from TryGetCamera becomes an InvalidOperationException carrying the requested
            // name.
            return TryGetCamera(cameraName) ??
                throw new System.InvalidOperationException($"Camera detector '{cameraName}' not found.");
        }

        /// <summary>
        /// Returns null when no supported camera has exactly this converted name. The string
        /// comparison is case-sensitive.
        /// </summary>
        public ICamera TryGetCamera(string cameraName)
        {
            return SupportedCameraDetectors()
                .FirstOrDefault(c => c.Name == cameraName);
        }

        public bool IsCameraAvailable(string detectorName)
        {
            return SupportedCameraDetectors().Any(x => x.Name == detectorName);
        }

        public bool IsAnyCameraAvailable()
        {
            return SupportedCameraDetectors().Any();
        }

        /// <summary>
        /// The query is lazy, so each enumeration builds new Camera wrappers. Camera detectors are
        /// concatenated before pixelating ones, so FirstOrDefault prefers a camera detector when
        /// both share a name.
        /// </summary>
        private IEnumerable<ICamera> SupportedCameraDetectors()
        {
            var cameraDetectors = ompDetectors.Cameras
                .Select(c => new Camera(c, detectorNameConverter))
                .Where(d => CameraType.GetAllItems().Contains(d.Name));

            var pixelatingDetectors = ompDetectors.PixelatingDetectors
                .Select(p => new Camera(p, detectorNameConverter))
                .Where(d => CameraType.GetAllItems().Contains(d.Name));

            return cameraDetectors.Concat(pixelatingDetectors);
        }
    }
}
