/*
 * Converts a pixel position in an image into a shift in another coordinate system (stage, image,
 * beam or diffraction shift) through the calibrations service. Each public call goes through
 * Transform. Transform creates a fresh calibrations factory and takes the current microscope
 * settings with the detector as camera identification. It then centres and scales the pixel
 * position, checks that the needed calibrations exist, and logs around the transformation.
 * Availability needs both a running service process and a factory call that succeeds.
 * Infrastructure and unsupported-transformation failures reach callers as
 * InvalidOperationException.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Structures;
using BrimeTor.Upc.Sky;
using Evbera.Calibrations;
using Evbera.Calibrations.CalibrationUtilities;
using Evbera.Calibrations.Common;
using Evbera.Calibrations.Exceptions;
using Evbera.Calibrations.Transformations;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using Point = BrimeTor.Upc.Interfaces.Structures.Point;
using Vector2D = Evbera.Calibrations.Common.Vector2D;


namespace BrimeTor.Upc
{
    public class PixelTransformations : IPixelTransformations
    {
        private readonly IServiceDiscovery serviceDiscovery;
        private readonly ILogger logger;


        public PixelTransformations(IServiceDiscovery serviceDiscovery, ILogger logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            if (serviceDiscovery == null)
            {
                throw new ArgumentNullException(nameof(serviceDiscovery));
            }

            this.logger = logger;
            this.serviceDiscovery = serviceDiscovery;
        }
        
        /// <summary>
        /// True only when the service process is found and a transformations object can be
        /// obtained. The process check is done by the injected discovery object, and
        /// ServiceDiscovery caches its answer after the first lookup. The factory probe runs on
        /// every get.
        /// </summary>
        public bool Available =>
            serviceDiscovery.IsServiceAvailable("CalibrationsServiceHost") &&
            CheckInterfaceAvailability();

        /// <summary>
        /// Probes the calibrations interface by requesting a transformations object and discarding
        /// it. Only InfrastructureException counts as unavailable; any other exception propagates
        /// to the caller of Available.
        /// </summary>
        private static bool CheckInterfaceAvailability()
        {
            try
            {
                var factory = new CalibrationsFactory();
                factory.GetTransformations_2();
            }
            catch (InfrastructureException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both axes of the image centre are taken from imageSize, so the image is treated as
        /// square; scalingFactor multiplies the centred offset (see TransformToPixelShift).
        /// </summary>
        public Point TransformToStageShift(Point pixelPosition, string detector, int imageSize, int scalingFactor)
        {
            return Transform(pixelPosition, detector, imageSize, scalingFactor, CoordinateSystemType.StageShift);
        }

        public Point TransformToImageShift(Point pixelPosition, string detector, int imageSize, int scalingFactor)
        {
            return Transform(pixelPosition, detector, imageSize, scalingFactor, CoordinateSystemType.ImageShiftLogical);
        }

        public Point TransformToBeamShift(Point pixelPosition, string detector, int imageSize, int scalingFactor)
        {
            return Transform(pixelPosition, detector, imageSize, scalingFactor, CoordinateSystemType.BeamShiftLogical);
        }

        /// <summary>
        /// Despite the tilt name, this targets the DiffractionShiftLogical coordinate system.
        /// </summary>
        public Point TransformToImageTilt(Point pixelPosition, string detector, int imageSize, int scalingFactor)
        {
            return Transform(pixelPosition, detector, imageSize, scalingFactor, CoordinateSystemType.DiffractionShiftLogical);
        }

        /// <summary>
        /// The calibration check inside TransformWithLogging throws InvalidOperationException,
        /// which these catch clauses do not handle, so it reaches the caller unchanged.
        /// </summary>
        private Point Transform(Point pixelPosition, string detector, int imageSize, int scalingFactor, 
            CoordinateSystemType transformationTo)
        {
            try
            {
                // A new factory is created per call, and both the transformations object and the
                // microscope settings come from it; nothing is kept between calls.
                var factory = new CalibrationsFactory();
                var transformations = factory.GetTransformations_2();
                var transformationSettings = CreateTransformationSettings(detector, factory);
                var translatedVector = TransformToPixelShift(pixelPosition, imageSize, scalingFactor);

                var result = TransformWithLogging(
                    transformations,
                    CoordinateSystemType.Pixel,
                    transformationTo,
                    translatedVector,
                    transformationSettings);

                return result.ToPoint();
            }
            catch (InfrastructureException e)
            {
                // Both service-level failures are rethrown as InvalidOperationException with the
                // original as inner exception. Together with the calibration check, this means
                // callers see InvalidOperationException for every handled failure.
                throw new InvalidOperationException("Move to pixel is not supported on this system.", e);
            }
            catch (NotImplemented e)
            {
                throw new InvalidOperationException("Required coordinate transformation is not supported on this system.", e);
            }
        }

        /// <summary>
        /// The inputs are logged before the calibration check, so a failed check still leaves the
        /// parameters in the log; the result is logged only after a successful transform.
        /// </summary>
        private Vector2D TransformWithLogging(
            ITransformations_2 transformations,
            CoordinateSystemType from,
            CoordinateSystemType to,
            Vector2D vector,
            MicroscopeSettings settings)
        {
            logger.LogNotification("Pixel transformation parameters: " +
                                   $"from = {from}, " +
                                   $"to = {to}, " +
                                   "vector = " + vector.ToLogString() + ", " +
                                   "settings = " + settings.ToLogString() + ".");

            CheckCalibrations(transformations, from, to, settings);

            var result = transformations.Transform(from, to, vector, settings);

            logger.LogNotification("Pixel transformation result: " + result.ToLogString());

            return result;
        }

        /// <summary>
        /// Asks the service whether every calibration needed for this from/to pair under the given
        /// settings exists, and throws with the comma-joined names of the missing ones. For
        /// example, if A and B are missing, the message ends with "Missing calibrations: A, B".
        /// </summary>
        private void CheckCalibrations(ITransformations_2 transformations, CoordinateSystemType from,
            CoordinateSystemType to, MicroscopeSettings transformationSettings)
        {
            var calibrationResult = transformations.IsTransformationCalibrated(from, to, transformationSettings);
            if (!calibrationResult.RequiredCalibrationsAvailable)
            {
                string missingCalibrations = string.Join(", ", calibrationResult.MissingCalibrations);
                throw new InvalidOperationException("Coordinate transformation is not possible. "
                                                    + "Missing calibrations: " + missingCalibrations);
            }
        }

        /// <summary>
        /// Moves the origin from the image corner to the image centre, then multiplies the offset
        /// by scalingFactor. Example: imageSize 1024, scalingFactor 4, pixel (512, 0). The centre
        /// is (1024, 1024) / 2 = (512, 512), the offset is (0, -512), and the result is (0, -2048).
        /// </summary>
        private static Vector2D TransformToPixelShift(Point pixelPosition, int imageSize, int scalingFactor)
        {
            // Units in subpixels
            var transformationVector = pixelPosition.ToVector();
            var imageMiddle = new Vector2D {X = imageSize, Y = imageSize};

            var shouldBeShifted = transformationVector.Subtract(imageMiddle.Divide(2));
            var result = shouldBeShifted.Multiply(scalingFactor);
            
            return result;
        }

        /// <summary>
        /// Starts from the live microscope settings and overrides only the camera identification.
        /// The detector passed by the caller replaces whatever camera the current settings name,
        /// and all other current values are kept.
        /// </summary>
        private MicroscopeSettings CreateTransformationSettings(string detector,
            ICalibrationsFactory calibrationsFactory)
        {
            var currentSettings = calibrationsFactory.GetCalibrationUtilities().GetCurrentMicroscopeSettings();
            currentSettings.CameraIdentification = detector;
            return currentSettings;
        }
    }
}
