/*
 * Converts a pixel position in an image into a stage, image, beam or diffraction shift, using the
 * calibrations service. Each transform builds a new CalibrationsFactory and takes the current
 * microscope settings with the camera set to the given detector. It then turns the pixel into an
 * offset from the image centre scaled by scalingFactor, checks that the needed calibrations exist,
 * and only then transforms, logging the input and the result. Availability is decided first by
 * service discovery and then by whether the transformations interface can be obtained.
 */
using Evbera.Calibrations;
using Evbera.Calibrations.Common;
using Evbera.Calibrations.Exceptions;
using Evbera.Calibrations.Transformations;
using BrimeTor.Common.CSharp;
using BrimeTor.TemCommon.Primitives;
using BrimeTor.Upc.Implementation.Extensions;
using BrimeTor.Upc.Sky;
using BrimeTor.Upc.Interface;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using System;
using Vector2D = Evbera.Calibrations.Common.Vector2D;

namespace BrimeTor.Upc.Implementation
{
    /// <inheritdoc/>
    public class PixelTransformations : IPixelTransformations
    {
        /// <summary>
        /// Only Available uses this, to check that the calibrations service host is registered
        /// before any factory is built.
        /// </summary>
        private readonly IServiceDiscovery serviceDiscovery;

        private readonly ILogger logger;

        /// <inheritdoc/>
        public PixelTransformations(IServiceDiscovery serviceDiscovery, ILogger logger)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.serviceDiscovery = serviceDiscovery ?? throw new ArgumentNullException(nameof(serviceDiscovery));
        }

        /// <inheritdoc/>
        public bool Available => serviceDiscovery.IsServiceAvailable("CalibrationsServiceHost") &&
                                 CheckInterfaceAvailability();

        /// <summary>
        /// Building the factory and requesting the transformations interface is the whole probe. An
        /// InfrastructureException means unavailable; any other exception propagates out of
        /// Available.
        /// </summary>
        private static bool CheckInterfaceAvailability()
        {
            try
            {
                var factory = new CalibrationsFactory(null);
                var trfSettings = factory.GetTransformations_2();
            }
            catch (InfrastructureException)
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc/>
        public Point TransformToStageShift(Point pixelPosition, string detector, int imageSize, int scalingFactor)
        {
            return Transform(pixelPosition, detector, imageSize, scalingFactor,
                CoordinateSystemType.StageShift);
        }

        /// <inheritdoc/>
        public Point TransformToImageShift(Point pixelPosition, string detector, int imageSize, int scalingFactor)
        {
            return Transform(pixelPosition, detector, imageSize, scalingFactor,
                CoordinateSystemType.ImageShiftLogical);
        }

        /// <inheritdoc/>
        public Point TransformToBeamShift(Point pixelPosition, string detector, int imageSize, int scalingFactor)
        {
            return Transform(pixelPosition, detector, imageSize, scalingFactor,
                CoordinateSystemType.BeamShiftLogical);
        }

        /// <inheritdoc/>
        public Point TransformToImageTilt(Point pixelPosition, string detector, int imageSize, int scalingFactor)
        {
            // Image tilt is served by the diffraction-shift logical coordinate system.
            return Transform(pixelPosition, detector, imageSize, scalingFactor,
                CoordinateSystemType.DiffractionShiftLogical);
        }

        /// <summary>
        /// All four public transforms end here and differ only in the target coordinate system; the
        /// source is always Pixel.
        /// </summary>
        private Point Transform(Point pixelPosition, string detector, int imageSize, int scalingFactor,
            CoordinateSystemType transformationTo)
        {
            try
            {
                var factory = new CalibrationsFactory(null);
                var transformations = factory.GetTransformations_2();
                var transformationSettings = CreateTransformationSettings(detector, factory);
                var pixelShift = TransformToPixelShift(pixelPosition, imageSize, scalingFactor);
                var transformed = TransformWithLogging(transformations,
                    CoordinateSystemType.Pixel,
                    transformationTo,
                    pixelShift,
                    transformationSettings);
                return transformed.ToPoint();
            }
            catch (InfrastructureException infrastructureException)
            {
                // Only infrastructure failures and unimplemented transformations are translated.
                // The InvalidOperationException from CheckCalibrations is not among the caught
                // types, so it reaches the caller with its own message.
                throw new InvalidOperationException("Move to pixel is not supported on this system.",
                    infrastructureException);
            }
            catch (NotImplemented notImplemented)
            {
                throw new InvalidOperationException("Required coordinate transformation is not supported " +
                                                    "on this system.", notImplemented);
            }
        }

        private Vector2D TransformWithLogging(ITransformations_2 transformations,
                                              CoordinateSystemType from,
                                              CoordinateSystemType to,
                                              Vector2D vector,
                                              MicroscopeSettings settings)
        {
            // The parameters are logged before the calibration check, so a failed check still
            // leaves its inputs in the log.
            logger.LogNotification("Pixel transformation parameters: " +
                                   $"from = {from}, " +
                                   $"to = {to}, " +
                                   $"vector = {vector.ToLogString()}, " +
                                   $"settings = {settings.ToLogString()}.");
            CheckCalibrations(transformations, from, to, settings);
            
            var result = transformations.Transform(from, to, vector, settings);
            logger.LogNotification("Pixel transformation result: " + result.ToLogString());
            
            return result;
        }

        private static void CheckCalibrations(ITransformations_2 transformations,
                                              CoordinateSystemType from,
                                              CoordinateSystemType to,
                                              MicroscopeSettings transformationSettings)
        {
            // The transformation needs the calibrations between from and to under these settings.
            // When any are missing, their names are joined with ", " into the exception and no
            // transform is attempted.
            var calibrationResult = transformations.IsTransformationCalibrated(from, to, transformationSettings);
            if (!calibrationResult.RequiredCalibrationsAvailable)
            {
                var missingCalibrations = string.Join(", ", calibrationResult.MissingCalibrations);
                throw new InvalidOperationException("Coordinate transformation is not possible. " +
                                                    "Missing calibrations: " + missingCalibrations);
            }
        }

        /// <summary>
        /// Gives the pixel's offset from the image centre, multiplied by scalingFactor, with the
        /// image taken as square at imageSize on both axes. For pixel (300, 100), imageSize 512 and
        /// scalingFactor 2, the centre is (256, 256), the offset is (44, -156) and the result is
        /// (88, -312).
        /// </summary>
        private static Vector2D TransformToPixelShift(Point pixelPosition, int imageSize, int scalingFactor)
        {
            var vector = pixelPosition.ToVector();
            var halfPictureSize = new Vector2D {X = imageSize, Y = imageSize}.Divide(2);
            return vector.Subtract(halfPictureSize).Multiply(scalingFactor);
        }

        private static MicroscopeSettings CreateTransformationSettings(string detector,
            ICalibrationsFactory calibrationsFactory)
        {
            var calibrationUtilities = calibrationsFactory.GetCalibrationUtilities();
            var microscopeSettings = calibrationUtilities.GetCurrentMicroscopeSettings();
            // The settings describe the current microscope state, but the camera is replaced by
            // the caller's detector so that calibrations are looked up for that detector.
            microscopeSettings.CameraIdentification = detector;
            return microscopeSettings;
        }
    }
}
