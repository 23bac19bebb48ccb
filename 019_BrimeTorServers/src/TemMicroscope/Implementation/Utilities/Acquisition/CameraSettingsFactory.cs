/*
 * Turns a requested camera acquisition into the settings object a camera acquisition needs, and
 * into FluCam acquisition parameters. Both paths resolve the detector and map the requested fixed
 * readout area, or its default, to a CameraReadoutArea. They then ask the size mode provider for
 * the binning and readout-area combinations that area allows, pick the one whose image size is
 * closest to the request, and derive a centred readout rectangle from it. Requested options are
 * then checked against what the detector type supports, and camera-specific inputs are added for
 * Ceta and counting detectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using ShellCameraSettings = BrimeTor.Libraries.TemMicroscope._StructuresShell.CameraAcquisitionSettings;
using CameraSettings = Rendario.SharedObjects.Camera;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition
{
    public class CameraSettingsFactory : ICameraSettingsFactory
    {
        private readonly IAcquisition ompAcquisition;
        private readonly ICameraProvider cameraProvider;
        private readonly ICameraSizeModeProvider cameraSizeModeProvider;

        public CameraSettingsFactory(IAcquisition ompAcquisition, ICameraProvider cameraProvider, ICameraSizeModeProvider cameraSizeModeProvider)
        {
            this.ompAcquisition = ompAcquisition;
            this.cameraProvider = cameraProvider;
            this.cameraSizeModeProvider = cameraSizeModeProvider;
        }

        public CameraSettings CreateCameraSettings(CameraAcquisitionSettings settings)
        {
            var cameraDetector = cameraProvider.GetCamera(settings.CameraDetector).AsOmpCameraDetector("camera acquisition");
            var cameraSetting = ompAcquisition.GetCameraSetting(cameraDetector.Name);
            CameraReadoutArea cameraReadoutArea = GetCameraReadoutArea(settings);
            var availableSizeModes = cameraSizeModeProvider.GetCameraSizeModes(settings.CameraDetector, cameraSetting, cameraReadoutArea);
            // Throws before any settings object is built when the requested size lies outside the
            // sizes the modes offer for this readout area.
            var chosenSizeMode = ChooseSizeMode(availableSizeModes, settings, cameraReadoutArea);
            var cameraSettings = new CameraSettings
            {
                Name = cameraDetector.Name,
                ExposureTime = settings.ExposureTime,
                Binning = chosenSizeMode.Binning,
                ReadoutArea = GetReadoutAreaRectangle(chosenSizeMode, cameraSetting.AcqParams.Readout.MaxArea),
                FixedReadoutArea = (settings.FixedReadoutArea != null ? EnumConverter.ToRendarioSharedObjectFixedReadoutArea(settings.FixedReadoutArea) : default(Rendario.SharedObjects.FixedReadoutArea))
            };

            // Runs after the size mode is chosen, so an out-of-range size is reported before an
            // unsupported frame combining or electron counting option.
            CheckSettingsSupport(settings, cameraDetector);

            if (cameraDetector is ICetaCameraDetector)
            {
                // An unset frame combining value falls back to the shared default, so a Ceta
                // detector receives this key whether or not the caller set it.
                cameraSettings.CameraSpecificInput.Add("CetaFramesSummed", settings.FrameCombining ?? CameraAcquisitionSettingsDefaults.FrameCombining);
            }

            if (cameraDetector is ICounting ompDetector)
            {
                var electronCounting = settings.ElectronCounting ?? CameraAcquisitionSettingsDefaults.ElectronCounting;
                // A counting detector without linear mode must count, so a false value, whether
                // explicit or from the default, is refused rather than passed on.
                if (!electronCounting && !ompDetector.IsLinearModeSupported)
                    throw new ApplicationServerException("Linear mode (electron counting = false) is not supported.");
                
                cameraSettings.CameraSpecificInput.Add("ElectronCountingEnabled", electronCounting);
            }

            return cameraSettings;
        }

        public IFlucamAcqParams CreateFlucamAcquisitionParams(CameraAcquisitionSettings settings)
        {
            // Unlike the camera path, no detector name is used: the FluCam is found directly, and
            // its default parameters are edited in place and returned.
            var fluCamDetector = ompAcquisition.FindFluCam();
            var acqParams = fluCamDetector.GetDefaultFluCamAcqParams();
            var cameraReadoutArea = GetCameraReadoutArea(settings);
            var availableSizeModes = cameraSizeModeProvider.GetCameraSizeModes(acqParams, cameraReadoutArea);
            var chosenSizeMode = ChooseSizeMode(availableSizeModes, settings, cameraReadoutArea);
            acqParams.Exposure.ExposureTime = settings.ExposureTime;
            acqParams.Readout.Binning = new Resolution(chosenSizeMode.Binning.X, chosenSizeMode.Binning.Y);
            acqParams.Readout.Area = GetReadoutAreaRectangle(chosenSizeMode, acqParams.Readout.MaxArea);

            CheckSettingsSupport(settings, fluCamDetector);

            return acqParams;
        }

        private void CheckSettingsSupport(CameraAcquisitionSettings settings, IDetector detector)
        {
            // Only explicitly set values are checked; a null frame combining or electron counting
            // option is accepted for any detector.
            if (settings.FrameCombining.HasValue && !(detector is ICetaCameraDetector))
            {
                throw new ApplicationServerException(settings.CameraDetector + " doesn't support frame combining.");
            }

            if (settings.ElectronCounting.HasValue && !(detector is ICounting))
            {
                throw new ApplicationServerException(settings.CameraDetector + " doesn't support electron counting.");
            }
        }

        /// <summary>
        /// Builds a readout rectangle centred in the binned maximum area. With a 4096 x 4096
        /// maximum area, binning 2 and a fraction of 2, the binned area is 2048 wide, the readout
        /// is 1024 wide, and the rectangle runs from 512 to 1536 on each axis. Integer division
        /// truncates at each step, so an odd margin leaves the rectangle up to one pixel nearer the
        /// top left.
        /// </summary>
        private static System.Drawing.Rectangle GetReadoutAreaRectangle(CameraSizeMode sizeMode,
            System.Drawing.Rectangle maxReadoutArea)
        {
            int fraction = PhysicalConverter.ToFraction(sizeMode.CameraReadoutArea);
            int maxWidth = maxReadoutArea.Width / sizeMode.Binning.X;
            int maxHeight = maxReadoutArea.Height / sizeMode.Binning.Y;
            int readoutWidth = maxWidth/fraction;
            int readoutHeight = maxHeight / fraction;
            var newLeft = (maxWidth - readoutWidth) / 2;
            var newRight = newLeft + readoutWidth;
            var newTop = (maxHeight - readoutHeight) / 2;
            var newBottom = newTop + readoutHeight;
            return System.Drawing.Rectangle.FromLTRB(newLeft,
                newTop,
                newRight,
                newBottom);
        }

        private static CameraReadoutArea GetCameraReadoutArea(CameraAcquisitionSettings settings)
        {
            return EnumConverter.ConvertFixedReadoutArea(settings.FixedReadoutArea ??
                                                         CameraAcquisitionSettingsDefaults.FixedReadoutArea);
        }

        /// <summary>
        /// Picks the mode with the smallest distance to the requested size; OrderBy is stable, so
        /// on a tie the mode the provider listed first wins. For modes of 4096, 2048 and 1024 and a
        /// request of 1500, the distances are 2596, 548 and 476, so 1024 is chosen.
        /// </summary>
        private static CameraSizeMode ChooseSizeMode(IList<CameraSizeMode> sizeModes, CameraAcquisitionSettings settings,
            CameraReadoutArea cameraReadoutArea)
        {
            CheckSize(settings.CameraDetector, settings.Size, sizeModes, cameraReadoutArea);
            return sizeModes.OrderBy(sizeMode => Math.Abs(settings.Size - sizeMode.Size)).First();
        }

        /// <summary>
        /// Min and Max throw InvalidOperationException on an empty list, so a provider returning no
        /// modes fails here rather than with these messages.
        /// </summary>
        private static void CheckSize(string cameraDetector, int size, IList<CameraSizeMode> sizeModes,
            CameraReadoutArea cameraReadoutArea)
        {
            int min = sizeModes.Min(s => s.Size);
            int max = sizeModes.Max(s => s.Size);
            if (size < min)
            {
                throw new ApplicationServerException(
                    $"{cameraDetector} detector doesn't support image size lower than {min}" +
                    $" with readout area = {cameraReadoutArea}.");
            }

            if (size > max)
            {
                throw new ApplicationServerException(
                    $"{cameraDetector} detector doesn't support image size greater than {max}" +
                    $" with readout area = {cameraReadoutArea}.");
            }
        }
    }
}
