/*
 * Presents either a camera detector or a pixelating detector as a single camera. Each public
 * constructor sets one of the two detector fields and leaves the other null, and both chain to the
 * private constructor that checks the name converter. Name and CommercialName read from whichever
 * detector is held, and Name is passed through the name converter. The typed accessors return the
 * held detector. When the requested kind is absent, they throw NotSupportedException naming the
 * feature the caller needed.
 */
using Rendario.Applications.Common.Omp.Interface;
using System;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors
{
    public class Camera : ICamera
    {
        private readonly ICameraDetector cameraDetector;
        private readonly IPixelatingDetector pixelatingDetector;
        private readonly IDetectorNameConverter detectorNameConverter;


        /// <summary>
        /// Wraps a pixelating detector, so cameraDetector stays null and every camera-detector
        /// accessor throws.
        /// </summary>
        public Camera(IPixelatingDetector pixelatingDetector, IDetectorNameConverter detectorNameConverter)
            : this(detectorNameConverter)
        {
            this.pixelatingDetector = pixelatingDetector ?? throw new ArgumentNullException(nameof(pixelatingDetector));
        }

        /// <summary>
        /// Wraps a camera detector, so pixelatingDetector stays null and AsOmpPixelatingDetector
        /// throws.
        /// </summary>
        public Camera(ICameraDetector cameraDetector, IDetectorNameConverter detectorNameConverter)
            : this(detectorNameConverter)
        {
            this.cameraDetector = cameraDetector ?? throw new ArgumentNullException(nameof(cameraDetector));
        }

        private Camera(IDetectorNameConverter detectorNameConverter)
        {
            this.detectorNameConverter = detectorNameConverter ?? throw new ArgumentNullException(nameof(detectorNameConverter));
        }


        /// <summary>
        /// Example: a detector reporting "BM-Empad3S" is named "BM-Empad" here.
        /// </summary>
        public string Name => detectorNameConverter.ConvertCameraName(AsOmpDetector.Name);

        public string CommercialName => AsOmpDetector.CommercialName;

        /// <summary>
        /// Only one field is set by construction, so this returns whichever detector the
        /// constructor received.
        /// </summary>
        public IDetector AsOmpDetector => (IDetector)cameraDetector
            ?? (IDetector)pixelatingDetector;

        public ICameraDetector AsOmpCameraDetector(string requiredFeature)
        {
            return cameraDetector ??
                throw CreateNotSupportedException(requiredFeature);
        }

        public IFluCamCameraDetector AsOmpFlucamCameraDetector(string requiredFeature)
        {
            // The cast gives null both for a camera detector of another kind and for a wrapped
            // pixelating detector, and both cases throw.
            return cameraDetector as IFluCamCameraDetector
                ?? throw CreateNotSupportedException(requiredFeature);
        }

        public IPixelatingDetector AsOmpPixelatingDetector(string requiredFeature)
        {
            return pixelatingDetector ??
                throw CreateNotSupportedException(requiredFeature);
        }

        private NotSupportedException CreateNotSupportedException(string requiredFeature)
        {
            // The message uses the converted Name, e.g. "Camera BM-Ceta doesn't support
            // <feature>."
            return new NotSupportedException($"Camera {Name} doesn't support " +
                $"{requiredFeature}.");
        }
    }
}
