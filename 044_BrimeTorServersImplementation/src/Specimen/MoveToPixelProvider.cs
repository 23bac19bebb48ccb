/*
 * Moves the microscope toward a given image pixel, either by driving one deflector (image shift,
 * beam shift or image tilt, chosen by the current column and projector mode) or by handing a stage
 * position to a caller-supplied action. MoveToPixel first resolves the detector into a name, image
 * size and scale factor, then picks the method from the settings. The pixel transformation service
 * turns the pixel into a shift; optics moves add it to the current deflector value and write it
 * only if the result stays within the logical limits. The Any method falls back to the stage when
 * the optics target is out of limits.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.SharedObjects;
using BrimeTor.Servers.Implementation.Acquisition;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Upc.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using ProjectorMode = Rendario.SharedObjects.ProjectorMode;
using StagePosition = BrimeTor.Libraries.TemMicroscope.Structures.StagePosition;

namespace BrimeTor.Servers.Implementation.Specimen
{
    public class MoveToPixelProvider : IMoveToPixelProvider
    {
        private readonly IScan scan;
        private readonly IAcquisition ompAcquisition;
        private readonly IColumn ompColumn;
        private readonly IDeflectors upcDeflectors;
        private readonly IPixelTransformations upcPixelTransformations;
        private readonly ICameraProvider cameraProvider;
        private readonly IScanningDetectorProvider scanningDetectorProvider;
        private readonly ICameraSizeModeProvider cameraSizeModeProvider;
        /// <summary>
        /// Logical deflector range that every optics target is checked against; a rejected target
        /// leaves the deflector untouched and is reported in the Optics error message.
        /// </summary>
        private readonly Limits logicalLimits = new Limits(-1, 1);


        public MoveToPixelProvider(IScan scan, IAcquisition ompAcquisition, IColumn ompColumn, IDeflectors upcDeflectors,
            IPixelTransformations upcPixelTransformations, ICameraProvider cameraProvider, IScanningDetectorProvider scanningDetectorProvider,
            ICameraSizeModeProvider cameraSizeModeProvider)
        {
            this.scan = scan;
            this.ompAcquisition = ompAcquisition;
            this.ompColumn = ompColumn;
            this.upcDeflectors = upcDeflectors;
            this.upcPixelTransformations = upcPixelTransformations;
            this.cameraProvider = cameraProvider;
            this.scanningDetectorProvider = scanningDetectorProvider;
            this.cameraSizeModeProvider = cameraSizeModeProvider;
        }


        /// <summary>
        /// The tuple from GetDetectorData carries the detector name, image size and scale factor,
        /// in that order, and feeds every move path unchanged.
        /// </summary>
        public void MoveToPixel(Action<StagePosition> stageMoveAction, Point imagePoint, string detector, MoveToPixelSettings settings = null)
        {
            // With no settings or no method given, the stage is moved.
            string method = settings?.Method ?? MoveToPixelMethod.Stage;
            Tuple<string, int, int> detectorData = GetDetectorData(detector, settings?.ImageSize, settings?.FixedReadoutArea);

            switch (method)
            {
                // Optics is tried first and the stage is used only when the computed target is
                // outside the limits; an unsupported column mode still throws rather than falling
                // back.
                case MoveToPixelMethod.Any:
                    if (!TryMoveOpticsToPoint(imagePoint, detectorData.Item1, detectorData.Item2, detectorData.Item3, out _, out _))
                    {
                        MoveStageToPixel(stageMoveAction, imagePoint, detectorData.Item1, detectorData.Item2, detectorData.Item3);
                    }
                    break;
                // Here an out-of-limits target is an error: the message names the deflector kind
                // and the rejected logical value, and nothing is moved.
                case MoveToPixelMethod.Optics:
                    if (!TryMoveOpticsToPoint(imagePoint, detectorData.Item1, detectorData.Item2, detectorData.Item3, out var opticsShift, out var moveType))
                    {
                        throw new ApplicationServerException(moveType + " move is out of limits " +
                                                             $"(logical value = {opticsShift}, limits = {logicalLimits}).");
                    }
                    break;
                case MoveToPixelMethod.Stage:
                    MoveStageToPixel(stageMoveAction, imagePoint, detectorData.Item1, detectorData.Item2, detectorData.Item3);
                    break;
                // Method is a free string, so any value other than the three constants ends here.
                default:
                    throw new NotSupportedException("Move to pixel method '" + method + "' is not supported.");
            }
        }


        /// <summary>
        /// A detector name is first looked up as a camera; only if no camera matches is it treated
        /// as a scanning detector, which throws when that lookup fails too.
        /// </summary>
        private Tuple<string, int, int> GetDetectorData(string detectorType, int? givenImageSize, string fixedReadoutArea)
        {
            ICamera camera = cameraProvider.TryGetCamera(detectorType);
            if (camera != null)
            {
                return GetCameraDetectorData(camera, givenImageSize, fixedReadoutArea);
            }
            return GetScanningDetectorData(detectorType, givenImageSize, fixedReadoutArea);
        }

        private Tuple<string, int, int> GetCameraDetectorData(ICamera camera, int? givenImageSize, string fixedReadoutArea)
        {
            ICameraDetector ompCamera = camera.AsOmpCameraDetector("move to pixel");
            // A null readout area is taken as "Full".
            CameraReadoutArea cameraReadoutArea = EnumConverter.ConvertFixedReadoutArea(fixedReadoutArea ?? "Full");

            IList<CameraSizeMode> sizeModes = GetCameraSizeModes(camera, ompCamera, cameraReadoutArea);
            // Without a requested size the largest size mode is used; Max throws
            // InvalidOperationException if the readout area has no size modes.
            int imageSize = givenImageSize ?? sizeModes.Max(s => s.Size);
            CameraSizeMode sizeMode = sizeModes.FirstOrDefault(a => a.Size == imageSize);
            if (sizeMode == null)
            {
                // The error lists each supported size once, in ascending order; modes of 4096,
                // 2048, 2048 and 1024 are shown as "1024, 2048, 4096".
                var acceptedSizes = sizeModes.Select(s => s.Size).Distinct().OrderBy(s => s);
                throw new ApplicationServerException(
                    "Size is not supported, acceptable sizes for this readout area are: " + string.Join(", ", acceptedSizes) + ".");
            }
            // The X binning of the matching mode becomes the scale factor, so a 2048 mode with
            // binning 2 gives 2; only the first mode with that size counts.
            int scaleFactor = sizeMode.Binning.X;

            return new Tuple<string, int, int>(camera.AsOmpDetector.Name, imageSize, scaleFactor);
        }

        private Tuple<string, int, int> GetScanningDetectorData(string detectorType, int? givenImageSize, string fixedReadoutArea)
        {
            IStemDetector scanningDetector = scanningDetectorProvider.TryGetScanningDetector(detectorType) ??
                                             throw new ApplicationServerException("Detector '" + detectorType + "' not found.");
            // Scanning detectors reject any fixed readout area, even "Full".
            if (fixedReadoutArea != null)
            {
                throw new ApplicationServerException("Fixed readout area is not supported with STEM detectors.");
            }
            IEnumerable<IResolution> resolutions = scan.GetSupportedScanningResolutions();
            // Image sizes are the X values of the supported scan resolutions, truncated to int;
            // the error lists them in the order the scan returns them, duplicates included.
            var imageSizes = resolutions.Select(s => (int)s.X).ToList();
            int imageSize = givenImageSize ?? imageSizes.Max();
            if (!imageSizes.Contains(imageSize))
            {
                throw new ApplicationServerException("Size is not supported, acceptable sizes are: " + string.Join(", ", imageSizes) + ".");
            }
            // Scanning images are not binned here, so the scale factor is always 1.
            int scaleFactor = 1;

            return new Tuple<string, int, int>(((IDetector)scanningDetector).Name, imageSize, scaleFactor);
        }

        private IList<CameraSizeMode> GetCameraSizeModes(ICamera camera, IDetector detector, CameraReadoutArea cameraReadoutArea)
        {
            // The camera named Flucam takes its size modes from the acquisition's default FluCam
            // parameters; every other camera uses the camera setting found by its detector name.
            if (camera.Name == "Flucam")
            {
                var flucam = ompAcquisition.FindFluCam();
                return cameraSizeModeProvider.GetCameraSizeModes(flucam.GetDefaultFluCamAcqParams(), cameraReadoutArea);
            }
            ICameraSetting ompCameraSetting = ompAcquisition.GetCameraSetting(detector.Name);
            return cameraSizeModeProvider.GetCameraSizeModes(camera.Name, ompCameraSetting, cameraReadoutArea);
        }

        /// <summary>
        /// The pixel is turned into a stage shift for the given detector, size and scale factor,
        /// and the action decides how the position is applied. Modes other than the three supported
        /// ones throw InvalidOperationException before any transform.
        /// </summary>
        private void MoveStageToPixel(Action<StagePosition> stageMoveAction, Point imagePoint, string detectorName, int imageSize, int scaleFactor)
        {
            if (TemImaging || StemDiffraction || TemDiffraction)
            {
                StagePosition position = StageConverter.ToStagePosition(
                    upcPixelTransformations.TransformToStageShift(PhysicalConverter.ToTemCommonPoint(imagePoint), detectorName, imageSize, scaleFactor));
                stageMoveAction(position);
            }
            else
            {
                throw CreateInvalidModeException();
            }
        }

        /// <summary>
        /// The column and projector mode pick exactly one deflector: TEM imaging uses image shift,
        /// STEM diffraction beam shift and TEM diffraction image tilt. opticsMoveType is set only
        /// on those paths and feeds the Optics error message.
        /// </summary>
        private bool TryMoveOpticsToPoint(Point imagePoint, string detectorName, int imageSize, int scaleFactor,
                                          out Point opticsShift, out string opticsMoveType)
        {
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

        /// <summary>
        /// Each TryMove method writes its deflector only when the target is inside logicalLimits;
        /// otherwise it returns false with the computed target in the out value and changes
        /// nothing.
        /// </summary>
        private bool TryMoveImageShiftToPoint(Point imagePoint, string detectorName, int imageSize, int scaleFactor, out Point imageShift)
        {
            imageShift = CalculateImageShift(imagePoint, detectorName, imageSize, scaleFactor);
            if (logicalLimits.IsPointInsideLimits(imageShift))
            {
                upcDeflectors.ImageShiftLogical = PhysicalConverter.ToTemCommonPoint(imageShift);
                return true;
            }
            return false;
        }

        private bool TryMoveBeamShiftToPoint(Point imagePoint, string detectorName, int imageSize, int scaleFactor, out Point beamShift)
        {
            beamShift = CalculateBeamShift(imagePoint, detectorName, imageSize, scaleFactor);
            if (logicalLimits.IsPointInsideLimits(beamShift))
            {
                upcDeflectors.BeamShiftLogical = PhysicalConverter.ToTemCommonPoint(beamShift);
                return true;
            }
            return false;
        }

        private bool TryMoveImageTiltToPoint(Point imagePoint, string detectorName, int imageSize, int scaleFactor, out Point imageTilt)
        {
            imageTilt = CalculateImageTilt(imagePoint, detectorName, imageSize, scaleFactor);
            if (logicalLimits.IsPointInsideLimits(imageTilt))
            {
                upcDeflectors.ImageTiltLogical = PhysicalConverter.ToTemCommonPoint(imageTilt);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Targets are absolute: the pixel's transformed shift is added to the current logical
        /// setting. Current (0.2, -0.1) plus shift (0.5, 0.3) gives (0.7, 0.2), which is written,
        /// while a shift of (0.9, 0) gives (1.1, -0.1), which exceeds the limit of 1 and is
        /// rejected.
        /// </summary>
        private Point CalculateImageShift(Point imagePoint, string detectorName, int imageSize, int scaleFactor)
        {
            var imageShiftShift = PhysicalConverter.ToPoint(upcPixelTransformations.TransformToImageShift(PhysicalConverter.ToTemCommonPoint(imagePoint), detectorName, imageSize, scaleFactor));
            var currentImageShiftLogical = PhysicalConverter.ToPoint(upcDeflectors.ImageShiftLogical);
            var movedImageShiftLogical = currentImageShiftLogical + imageShiftShift;
            return movedImageShiftLogical;
        }

        /// <summary>
        /// Same composition as the image shift, using the beam shift deflector's current value and
        /// transform.
        /// </summary>
        private Point CalculateBeamShift(Point imagePoint, string detectorName, int imageSize, int scaleFactor)
        {
            var beamShiftShift = PhysicalConverter.ToPoint(upcPixelTransformations.TransformToBeamShift(PhysicalConverter.ToTemCommonPoint(imagePoint), detectorName, imageSize, scaleFactor));
            var currentBeamShiftLogical = PhysicalConverter.ToPoint(upcDeflectors.BeamShiftLogical);
            var movedBeamShiftLogical = currentBeamShiftLogical + beamShiftShift;
            return movedBeamShiftLogical;
        }

        private Point CalculateImageTilt(Point imagePoint, string detectorName, int imageSize, int scaleFactor)
        {
            Point imageTiltShift = PhysicalConverter.ToPoint(upcPixelTransformations.TransformToImageTilt(PhysicalConverter.ToTemCommonPoint(imagePoint), detectorName, imageSize, scaleFactor));
            Point currentImageTiltLogical = PhysicalConverter.ToPoint(upcDeflectors.ImageTiltLogical);
            Point movedImageTiltLogical = currentImageTiltLogical + imageTiltShift;
            return movedImageTiltLogical;
        }

        /// <summary>
        /// These mode properties query the column on every access, so each check and the error
        /// message see the mode current at that moment.
        /// </summary>
        private ColumnOperatingMode ColumnOperatingMode => ompColumn.Mode.ColumnOperatingMode;

        private ProjectorMode ProjectorMode => ompColumn.Mode.ProjectorMode;

        private bool TemImaging => ColumnOperatingMode == ColumnOperatingMode.Tem && ProjectorMode == ProjectorMode.Imaging;

        private bool StemDiffraction => ColumnOperatingMode == ColumnOperatingMode.Stem && ProjectorMode == ProjectorMode.Diffraction;

        private bool TemDiffraction => ColumnOperatingMode == ColumnOperatingMode.Tem && ProjectorMode == ProjectorMode.Diffraction;

        /// <summary>
        /// Built here and thrown by callers, so a throw statement can end TryMoveOpticsToPoint
        /// without a return value; the message reports the current modes.
        /// </summary>
        private Exception CreateInvalidModeException()
        {
            return new InvalidOperationException($"'{ColumnOperatingMode}' optical mode and '{ProjectorMode}' projector mode " +
                "combination is not supported for move to pixel.");
        }
    }
}
