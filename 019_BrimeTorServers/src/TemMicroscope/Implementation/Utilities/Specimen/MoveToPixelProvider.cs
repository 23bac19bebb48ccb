/*
 * Converts a pixel position in an image from a camera or scanning detector into either a stage
 * move or a change of one deflector, chosen by the requested method. MoveToPixel first resolves
 * the detector name, image size and scale factor from the detector and the optional settings, then
 * hands them to the pixel transformations. Optics moves add the transformed offset to the current
 * logical image shift, beam shift or image tilt, picked by column and projector mode, and apply it
 * only inside fixed logical limits. Stage moves convert the transformed shift to a stage position
 * and pass it to the caller's action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.SharedObjects;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.EdsAcquisition.Scan;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Libraries.TemMicroscope;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using BrimeTor.Upc.Interfaces;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Specimen
{
// suppression: Class relies on multiple external dependencies.
#pragma warning disable CsDependsOn
    public class MoveToPixelProvider : IMoveToPixelProvider
    {
        private readonly IScanWrapper scanWrapper;
        private readonly IAcquisition ompAcquisition;
        private readonly IColumn ompColumn;
        private readonly IDeflectors upcDeflectors;
        private readonly IPixelTransformations upcPixelTransformations;
        private readonly ICameraProvider cameraProvider;
        private readonly IScanningDetectorProvider scanningDetectorProvider;
        private readonly ICameraSizeModeProvider cameraSizeModeProvider;
        /// <summary>
        /// Allowed range, in logical deflector units, for the resulting image shift, beam shift or
        /// image tilt; a target outside it is not applied.
        /// </summary>
        private readonly Limits logicalLimits = new Limits(-1, 1);

        public MoveToPixelProvider(
            IScanWrapper scanWrapper,
            IAcquisition ompAcquisition,
            IColumn ompColumn,
            IDeflectors upcDeflectors,
            IPixelTransformations upcPixelTransformations,
            ICameraProvider cameraProvider,
            IScanningDetectorProvider scanningDetectorProvider,
            ICameraSizeModeProvider cameraSizeModeProvider)
        {
            this.scanWrapper = scanWrapper;
            this.ompAcquisition = ompAcquisition;
            this.ompColumn = ompColumn;
            this.upcDeflectors = upcDeflectors;
            this.upcPixelTransformations = upcPixelTransformations;
            this.cameraProvider = cameraProvider;
            this.scanningDetectorProvider = scanningDetectorProvider;
            this.cameraSizeModeProvider = cameraSizeModeProvider;
        }

        public void MoveToPixel(Action<StagePosition> stageMoveAction, Point imagePoint, string detector,
            MoveToPixelSettings settings = null)
        {

            // Without settings or a method, the move goes to the stage. The method string is
            // matched exactly, so letter case matters.
            var method = settings?.Method ?? "Stage";
            // Resolved before the method is chosen, so an unknown detector or an unsupported size
            // fails even for a stage move.
            var (detectorName, imageSize, scaleFactor) = GetDetectorData(detector, settings?.ImageSize, settings?.FixedReadoutArea);

            switch (method)
            {
                // Tries the optics first and falls back to the stage only when the target is out
                // of limits; an unsupported column mode throws from the optics attempt instead of
                // falling back.
                case "Any":

                    if (TryMoveOpticsToPoint(imagePoint, detectorName, imageSize, scaleFactor, out _, out _))
                    {
                        return;
                    }

                    MoveStageToPixel(stageMoveAction, imagePoint, detectorName, imageSize, scaleFactor);
                    break;

                case "Optics":

                    // On failure, the computed target and the deflector kind are reported, and
                    // nothing is moved.
                    if (!TryMoveOpticsToPoint(imagePoint, detectorName, imageSize, scaleFactor, out var opticsShift, out var opticsMoveType))
                    {
                        throw new ApplicationServerException(
                            $"{opticsMoveType} move is out of limits " + 
                            $"(logical value = {opticsShift}, limits = {logicalLimits}).");
                    }

                    break;

                case "Stage":

                    MoveStageToPixel(stageMoveAction, imagePoint, detectorName, imageSize, scaleFactor);
                    break;
                default:
                    throw new NotSupportedException($"Move to pixel method '{method}' is not supported.");
            }
        }

        private (string detectorName, int imageSize, int scaleFactor) GetDetectorData(string detectorType, int? givenImageSize, string fixedReadoutArea)
        {
            // Camera lookup wins; only when it finds nothing is the name treated as a scanning
            // detector.
            var camera = cameraProvider.TryGetCamera(detectorType);
            return camera != null ? GetCameraDetectorData(camera, givenImageSize, fixedReadoutArea) :
                GetScanningDetectorData(detectorType, givenImageSize, fixedReadoutArea);
        }

        private (string detectorName, int imageSize, int scaleFactor) GetCameraDetectorData(
            ICamera camera, int? givenImageSize, string fixedReadoutArea)
        {
            var ompCameraDetector = camera.AsOmpCameraDetector("move to pixel");
            // No readout area means the full one.
            var cameraReadoutArea = EnumConverter.ConvertFixedReadoutArea(fixedReadoutArea ?? "Full");

            var cameraModes = GetCameraSizeModes(camera, ompCameraDetector, cameraReadoutArea);

            // Without a requested size, the largest mode size is used. E.g. with modes 4096 at
            // binning 1 and 1024 at binning 4, no size gives 4096 and scale factor 1, while 1024
            // gives scale factor 4. With no modes and no given size, Max throws
            // InvalidOperationException.
            var imageSize = givenImageSize ?? cameraModes.Max(s => s.Size);
            var requestedMode = cameraModes.FirstOrDefault(a => a.Size == imageSize);
            if (requestedMode == null)
            {
                var sizes = cameraModes.Select(s => s.Size).Distinct().OrderBy(s => s);
                throw new ApplicationServerException(
                    $"Size is not supported, acceptable sizes for this readout area are: " +
                    $"{string.Join(", ", sizes)}.");
            }

            // Only the X binning is used as the scale factor.
            var scaleFactor = requestedMode.Binning.X;

            // The returned name is the detector's own name, not the string the caller passed.
            return (camera.AsOmpDetector.Name, imageSize, scaleFactor);
        }

        private (string detectorName, int imageSize, int scaleFactor) GetScanningDetectorData(string detectorType, int? givenImageSize, string fixedReadoutArea)
        {
            IStemDetector scanningDetector = scanningDetectorProvider.TryGetScanningDetector(detectorType) ??
                throw new ApplicationServerException($"Detector '{detectorType}' not found.");
            // Scanning detectors have no readout area setting, so any given area is rejected.
            if (fixedReadoutArea != null)
            {
                throw new ApplicationServerException("Fixed readout area is not supported with STEM detectors.");
            }

            var scanningResolutions = scanWrapper.Scan.GetSupportedScanningResolutions();
            // Sizes are the X resolutions the scan supports; the scale factor for scanning
            // detectors is always 1.
            var sizes = scanningResolutions.Select(s => (int)s.X).ToList();
            var imageSize = givenImageSize ?? sizes.Max();
            if(!sizes.Contains(imageSize))
            {
                throw new ApplicationServerException(
                    $"Size is not supported, acceptable sizes are: " +
                    $"{string.Join(", ", sizes)}.");
            }

            return (scanningDetector.Name, imageSize, 1);
        }

        /// <summary>
        /// Picks the parameters that list the size modes: a camera named exactly "Flucam" uses the
        /// default parameters of the camera returned by FindFluCam, and any other camera uses the
        /// setting stored for its detector name.
        /// </summary>
        private IList<CameraSizeMode> GetCameraSizeModes(ICamera camera,
            IDetector detector, CameraReadoutArea cameraReadoutArea)
        {
            // suppression: GetCameraSetting member may return null value.
#pragma warning disable CsNullableReferenceUsage
            if (camera.Name == "Flucam")
            {
                var fluCam = ompAcquisition.FindFluCam();
                return cameraSizeModeProvider.GetCameraSizeModes(fluCam.GetDefaultFluCamAcqParams(), cameraReadoutArea);
            }
            else
            {
                var cameraSetting = ompAcquisition.GetCameraSetting(detector.Name);
                return cameraSizeModeProvider.GetCameraSizeModes(camera.Name, cameraSetting, cameraReadoutArea);
            }
#pragma warning restore CsNullableReferenceUsage
        }

        private void MoveStageToPixel(Action<StagePosition> stageMoveAction, Point imagePoint, string detectorName, int imageSize, int scaleFactor)
        {
            // Stage moves are allowed in the same three mode combinations as optics moves; the
            // stage position comes from the pixel transformation, and the caller's action performs
            // the move.
            if (TemImaging || StemDiffraction || TemDiffraction)
            {
                var stagePosition = StageConverter.ToStagePosition(
                    upcPixelTransformations.TransformToStageShift(
                        imagePoint.ToUpcPoint(), detectorName, imageSize, scaleFactor));

                stageMoveAction(stagePosition);
                return;
            }

            throw CreateInvalidModeException();
        }

        private bool TryMoveOpticsToPoint(Point imagePoint, string detectorName,
            int imageSize, int scaleFactor, out Point opticsShift, out string opticsMoveType)
        {
            // Column and projector mode pick the deflector: TEM imaging uses image shift, STEM
            // diffraction uses beam shift, and TEM diffraction uses image tilt.
            if (TemImaging)
            {
                opticsMoveType = "Image shift";
                return TryMoveImageShiftToPoint(imagePoint, detectorName, imageSize, scaleFactor, out opticsShift);
            }

            if (StemDiffraction)
            {
                opticsMoveType = "Beam shift";
                return TryMoveBeamShiftToPoint(imagePoint, detectorName, imageSize, scaleFactor, out opticsShift);
            }

            if (TemDiffraction)
            {
                opticsMoveType = "Image tilt";
                return TryMoveImageTiltToPoint(imagePoint, detectorName, imageSize, scaleFactor, out opticsShift);
            }

            throw CreateInvalidModeException();
        }

        private bool TryMoveImageShiftToPoint(Point imagePoint, string detectorName,
            int imageSize, int scaleFactor, out Point imageShift)
        {
            imageShift = CalculateImageShift(imagePoint, detectorName, imageSize, scaleFactor);

            // Only a target inside the limits is written; otherwise the deflector keeps its value
            // and the caller decides whether to fall back or fail.
            if (logicalLimits.IsPointInsideLimits(imageShift))
            {
                upcDeflectors.ImageShiftLogical = imageShift.ToUpcPoint();
                return true;
            }

            return false;
        }

        private bool TryMoveBeamShiftToPoint(Point imagePoint, string detectorName,
            int imageSize, int scaleFactor, out Point beamShift)
        {
            beamShift = CalculateBeamShift(imagePoint, detectorName, imageSize, scaleFactor);

            if (logicalLimits.IsPointInsideLimits(beamShift))
            {
                upcDeflectors.BeamShiftLogical = beamShift.ToUpcPoint();
                return true;
            }
            
            return false;
        }

        private bool TryMoveImageTiltToPoint(Point imagePoint, string detectorName,
            int imageSize, int scaleFactor, out Point imageTilt)
        {
            imageTilt = CalculateImageTilt(imagePoint, detectorName, imageSize, scaleFactor);
            
            if (logicalLimits.IsPointInsideLimits(imageTilt))
            {
                upcDeflectors.ImageTiltLogical = imageTilt.ToUpcPoint();
                return true;
            }

            return false;
        }

        private Point CalculateImageShift(Point imagePoint, string detectorName, int imageSize, int scaleFactor)
        {
            var transformShift = upcPixelTransformations.TransformToImageShift(
                imagePoint.ToUpcPoint(), detectorName, imageSize, scaleFactor).ToPoint();

            // The target is the current logical image shift plus the transformed pixel offset.
            // E.g. current (0.2, -0.1) plus (0.5, 0.3) gives (0.7, 0.2), while plus (0.9, 0) gives
            // (1.1, -0.1), past the upper limit of 1.
            return upcDeflectors.ImageShiftLogical.ToPoint() + transformShift;
        }

        private Point CalculateBeamShift(Point imagePoint, string detectorName, int imageSize, int scaleFactor)
        {
            var transformShift = upcPixelTransformations.TransformToBeamShift(
                imagePoint.ToUpcPoint(), detectorName, imageSize, scaleFactor).ToPoint();

            // Same relative scheme as image shift, starting from the current logical beam shift.
            return upcDeflectors.BeamShiftLogical.ToPoint() + transformShift;
        }

        private Point CalculateImageTilt(Point imagePoint, string detectorName, int imageSize, int scaleFactor)
        {
            var transformShift = upcPixelTransformations.TransformToImageTilt(
                imagePoint.ToUpcPoint(), detectorName, imageSize, scaleFactor).ToPoint();

            // Same relative scheme again, starting from the current logical image tilt.
            return upcDeflectors.ImageTiltLogical.ToPoint() + transformShift;
        }

        /// <summary>
        /// Each of these properties reads the column mode afresh, so the mode checks in one call
        /// can see different modes if the column changes between them.
        /// </summary>
        private ColumnOperatingMode ColumnOperatingMode => ompColumn.Mode.ColumnOperatingMode;

        private ProjectorMode ProjectorMode => ompColumn.Mode.ProjectorMode;

        private bool TemImaging =>
            ColumnOperatingMode == ColumnOperatingMode.Tem
            && ProjectorMode == ProjectorMode.Imaging;

        private bool StemDiffraction =>
            ColumnOperatingMode == ColumnOperatingMode.Stem
            && ProjectorMode == ProjectorMode.Diffraction;

        private bool TemDiffraction =>
            ColumnOperatingMode == ColumnOperatingMode.Tem
            && ProjectorMode == ProjectorMode.Diffraction;
        /// <summary>
        /// Returned rather than thrown, so callers write the throw themselves; the message names
        /// the current mode pair.
        /// </summary>
        private Exception CreateInvalidModeException()
        {
            return new InvalidOperationException(
                $"'{ColumnOperatingMode}' optical mode and '{ProjectorMode}' projector mode " +
                "combination is not supported for move to pixel.");
        }
    }
#pragma warning restore CsDependsOn
}
