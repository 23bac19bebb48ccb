/*
 * Wraps one OMP detector, either a camera detector or a pixelating detector, behind a single
 * camera interface. Each public constructor sets one of the two detector fields and leaves the
 * other null, after chaining to the private constructor that sets the shared name converter.
 * Members check which field is non-null to decide how to behave. The typed accessors return the
 * wrapped object, or throw NotSupportedException when the wrapped kind doesn't match. Name passes
 * the wrapped detector's name through the converter, so lookups and error messages use the
 * converted name.
 */
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using Rendario.Applications.Common.Omp.Interface;
using System;

namespace BrimeTor.Servers.Implementation.Detectors
{
    public class Camera : ICamera
    {
        private readonly ICameraDetector cameraDetector;
        private readonly IPixelatingDetector pixelatingDetector;
        private readonly IDetectorNameConverter detectorNameConverter;

        #region Constructors

        /// <summary>
        /// The chained private constructor runs first, so a null converter is rejected before the
        /// detector argument is checked.
        /// </summary>
        public Camera(IPixelatingDetector pixelatingDetector, IDetectorNameConverter detectorNameConverter)
            : this(detectorNameConverter)
        {
            this.pixelatingDetector = pixelatingDetector ?? throw new ArgumentNullException(nameof(pixelatingDetector));
        }

        public Camera(ICameraDetector cameraDetector, IDetectorNameConverter detectorNameConverter)
            : this(detectorNameConverter)
        {
            this.cameraDetector = cameraDetector ?? throw new ArgumentNullException(nameof(cameraDetector));
        }

        private Camera(IDetectorNameConverter detectorNameConverter)
        {
            this.detectorNameConverter = detectorNameConverter ?? throw new ArgumentNullException(nameof(detectorNameConverter));
        }

        #endregion

        public string Name => detectorNameConverter.ConvertCameraName(AsOmpDetector.Name);

        public string CommercialName => AsOmpDetector.CommercialName;

        public bool Operational
        {
            get
            {
                // A camera detector counts as operational only in the Ready state, while a
                // pixelating detector reports its own flag.
                if (cameraDetector != null) return cameraDetector.State == CameraState.Ready;
                if (pixelatingDetector != null) return pixelatingDetector.Operational;
                throw CreateNotSupportedException("is_operational");
            }
        }

        /// <summary>
        /// The cast gives both operands of ?? the common IDetector type, so whichever field is set
        /// is returned.
        /// </summary>
        public IDetector AsOmpDetector => (IDetector)cameraDetector ?? pixelatingDetector;
        public ICameraDetector AsOmpCameraDetector() => cameraDetector ?? throw CreateNotSupportedException();
        public ICameraDetector AsOmpCameraDetector(string requiredFeature) => cameraDetector ?? throw CreateNotSupportedException(requiredFeature);

        /// <summary>
        /// Succeeds only when the wrapped camera detector also implements the FluCam interface; a
        /// plain camera detector or a pixelating wrapper throws.
        /// </summary>
        public IFluCamCameraDetector AsOmpFlucamCameraDetector() =>
            cameraDetector as IFluCamCameraDetector ?? throw CreateNotSupportedException();

        public IFluCamCameraDetector AsOmpFlucamCameraDetector(string requiredFeature) =>
            cameraDetector as IFluCamCameraDetector ?? throw CreateNotSupportedException(requiredFeature);

        public IPixelatingDetector AsOmpPixelatingDetector() => pixelatingDetector ?? throw CreateNotSupportedException();
        public IPixelatingDetector AsOmpPixelatingDetector(string requiredFeature) => pixelatingDetector ?? throw CreateNotSupportedException(requiredFeature);

        /// <summary>
        /// A null requiredFeature gives the generic message; otherwise the feature is named, e.g.
        /// AsOmpPixelatingDetector("x") on a camera wrapper throws "Camera &lt;Name&gt; doesn't
        /// support x.".
        /// </summary>
        private NotSupportedException CreateNotSupportedException(string requiredFeature = null) =>
            requiredFeature == null
                ? new NotSupportedException($"Camera {Name} is not supported.")
                : new NotSupportedException($"Camera {Name} doesn't support {requiredFeature}.");
    }
}
