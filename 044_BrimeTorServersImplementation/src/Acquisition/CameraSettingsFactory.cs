/*
 * Turns requested camera acquisition settings into hardware parameters: either a Camera object for
 * a named detector or flucam acquisition parameters. Both paths resolve the fixed readout area and
 * ask the size mode provider for candidate binning and area combinations. They then pick the mode
 * whose image size is nearest the request and derive a centred readout rectangle from it.
 * Requested options a detector cannot honour, such as frame combining or electron counting, are
 * rejected with ApplicationServerException.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.SharedObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Camera = Rendario.SharedObjects.Camera;
using Rectangle = System.Drawing.Rectangle;

namespace BrimeTor.Servers.Implementation.Acquisition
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

        public Camera CreateCameraSettings(CameraAcquisitionSettings settings)
        {
            // The detector must resolve to an OMP camera detector, whose name is then used to look
            // up the current camera setting; that setting's maximum readout area bounds the
            // rectangle built below.
            var cameraDetector = cameraProvider.GetCamera(settings.CameraDetector).AsOmpCameraDetector("camera acquisition");
            var cameraSetting = ompAcquisition.GetCameraSetting(cameraDetector.Name);
            var cameraReadoutArea = GetCameraReadoutArea(settings);

            var sizeModes = cameraSizeModeProvider.GetCameraSizeModes(settings.CameraDetector, cameraSetting, cameraReadoutArea);
            // Throws if the requested size lies outside the smallest and largest candidate sizes;
            // otherwise the nearest mode wins.
            var cameraSizeMode = ChooseSizeMode(sizeModes, settings, cameraReadoutArea);
            
            var camera = new Camera
            {
                Name = cameraDetector.Name,
                ExposureTime = settings.ExposureTime,
                Binning = cameraSizeMode.Binning,
                FixedReadoutArea = settings.FixedReadoutArea?.ToRendarioSharedObjectFixedReadoutArea() ?? default,
                ReadoutArea = GetReadoutAreaRectangle(cameraSizeMode, cameraSetting.AcqParams.Readout.MaxArea)
            };

            // Runs after the Camera is built but before detector-specific inputs are added, so an
            // unsupported frame combining or electron counting request fails before any specific
            // input is set.
            CheckSettingsSupport(settings, cameraDetector);

            if (cameraDetector is ICetaCameraDetector)
                camera.CameraSpecificInput.Add("CetaFramesSummed", settings.FrameCombining ?? CameraAcquisitionSettingsDefaults.FrameCombining);

            // For counting detectors electron counting takes its default when unset, and a false
            // value, explicit or defaulted, is refused when the detector has no linear mode.
            if (cameraDetector is ICounting counting)
            {
                bool electronCounting = settings.ElectronCounting ?? CameraAcquisitionSettingsDefaults.ElectronCounting;
                if (!electronCounting && !counting.IsLinearModeSupported)
                    throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Linear mode (electron counting = false) is not supported.");

                camera.CameraSpecificInput.Add("ElectronCountingEnabled", electronCounting);
            }

            return camera;
        }

        public IFlucamAcqParams CreateFlucamAcquisitionParams(CameraAcquisitionSettings settings)
        {
            // The flucam path starts from the flucam's default parameters and overwrites only
            // exposure time, binning and readout area.
            var flucam = ompAcquisition.FindFluCam();
            var flucamAcqParams = flucam.GetDefaultFluCamAcqParams();
            var cameraReadoutArea = GetCameraReadoutArea(settings);

            var sizeModes = cameraSizeModeProvider.GetCameraSizeModes(flucamAcqParams, cameraReadoutArea);
            var cameraSizeMode = ChooseSizeMode(sizeModes, settings, cameraReadoutArea);

            flucamAcqParams.Exposure.ExposureTime = settings.ExposureTime;
            flucamAcqParams.Readout.Binning = new Resolution(cameraSizeMode.Binning.X, cameraSizeMode.Binning.Y);
            flucamAcqParams.Readout.Area = GetReadoutAreaRectangle(cameraSizeMode, flucamAcqParams.Readout.MaxArea);

            // Any frame combining or electron counting value is rejected here unless the flucam
            // object also implements the matching interface.
            CheckSettingsSupport(settings, flucam);

            return flucamAcqParams;
        }

        /// <summary>
        /// A null setting means not requested and passes; a value passes only when the detector
        /// implements the matching interface.
        /// </summary>
        private void CheckSettingsSupport(CameraAcquisitionSettings settings, IDetector detector)
        {
            if (settings.FrameCombining.HasValue && detector as ICetaCameraDetector == null)
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException($"{settings.CameraDetector} doesn't support frame combining.");

            if (settings.ElectronCounting.HasValue && detector as ICounting == null)
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException($"{settings.CameraDetector} doesn't support electron counting.");
        }

        /// <summary>
        /// Works in binned pixels: the full area is divided by binning, then shrunk by the readout
        /// fraction and centred. Example: a 4096x4096 maximum area, binning 2 and a fraction value
        /// of 2 give 2048 binned, 1024 cropped, so left and top are 512 and right and bottom are
        /// 1536. Integer division drops odd remainders.
        /// </summary>
        private static Rectangle GetReadoutAreaRectangle(CameraSizeMode sizeMode, Rectangle maxReadoutArea)
        {
            var fraction = sizeMode.CameraReadoutArea.ToFraction();
            int binnedWidth = maxReadoutArea.Width / sizeMode.Binning.X;
            int binnedHeight = maxReadoutArea.Height / sizeMode.Binning.Y;
            int croppedWidth = binnedWidth / fraction;
            int croppedHeight = binnedHeight / fraction;

            int left = (binnedWidth - croppedWidth) / 2;
            int right = left + croppedWidth;
            int top = (binnedHeight - croppedHeight) / 2;
            int bottom = top + croppedHeight;
            return Rectangle.FromLTRB(left, top, right, bottom);
        }

        /// <summary>
        /// Falls back to the default fixed readout area when none is requested, so the size mode
        /// provider always gets a concrete area.
        /// </summary>
        private static CameraReadoutArea GetCameraReadoutArea(CameraAcquisitionSettings settings)
        {
            return (settings.FixedReadoutArea ?? CameraAcquisitionSettingsDefaults.FixedReadoutArea).ConvertFixedReadoutArea();
        }

        private static CameraSizeMode ChooseSizeMode(IList<CameraSizeMode> sizeModes, CameraAcquisitionSettings settings, CameraReadoutArea cameraReadoutArea)
        {
            CheckSize(settings.CameraDetector, settings.Size, sizeModes, cameraReadoutArea);
            // OrderBy is stable, so on a tie the earlier mode in the provider's order wins.
            // Example: candidates 4096, 2048 and 1024 with a request of 1500 give distances 2596,
            // 548 and 476, so 1024 is chosen.
            return sizeModes.OrderBy(sizeMode => Math.Abs(settings.Size - sizeMode.Size)).First();
        }

        private static void CheckSize(string cameraDetector, int size, IList<CameraSizeMode> sizeModes, CameraReadoutArea cameraReadoutArea)
        {
            // Min and Max throw InvalidOperationException when the provider returned no modes, for
            // example when every mode fell below a minimum size.
            var minSize = sizeModes.Min(s => s.Size);
            var maxSize = sizeModes.Max(s => s.Size);

            if (size < minSize)
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException($"{cameraDetector} detector doesn't support image size lower than {minSize} with readout area = {cameraReadoutArea}.");

            if (size > maxSize)
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException($"{cameraDetector} detector doesn't support image size greater than {maxSize} with readout area = {cameraReadoutArea}.");
        }
    }
}
