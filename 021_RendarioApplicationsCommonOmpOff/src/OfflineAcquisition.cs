/*
 * Simulates acquisition for the offline instrument. Camera and STEM requests are checked by name
 * against the detectors passed in at construction, and AcquisitionHelper.CreateFakeImage then
 * produces a frame of the resolved size. Camera frames use the readout area's size or fall back to
 * the binned 4096-square sensor. STEM frames need an inserted detector and a positive size. Each
 * public call starts with CheckIfDisposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Acquires fake frames from AcquisitionHelper for the offline cameras and STEM detectors.
    /// </summary>
    internal class OfflineAcquisition : OmpBaseOffline, IAcquisition, IDisposable
    {
        /// <summary>
        /// Full sensor size of the offline cameras in unbinned pixels.
        /// </summary>
        private const int CameraSensorSize = 4096;
        /// <summary>
        /// Only detector names are matched against this set, so a request for any camera or STEM
        /// detector not listed here is rejected with OmpException.
        /// </summary>
        private readonly IDetectors _detectors;
        /// <summary>
        /// One helper per instance, reused by every acquisition.
        /// </summary>
        private readonly AcquisitionHelper _acquisitionHelper = new AcquisitionHelper();

        public OfflineAcquisition(IDetectors detectors)
        {
            _detectors = detectors;
        }

        public ICameraSetting GetCameraSetting(string cameraName)
        {
            CheckIfDisposed();
            // The check is a name match only; the returned setting is the same for every camera.
            if (!_detectors.Cameras.Any(c => c.Name == cameraName))
                throw new OmpException($"Camera '{cameraName}' is not available.");
            // A new object is made on each call, so changes to one returned setting are not seen
            // by later calls.
            return new CameraSetting();
        }

        /// <summary>
        /// The offline instrument has no FluCam.
        /// </summary>
        public IFluCamCameraDetector FindFluCam()
        {
            CheckIfDisposed();
            return null;
        }

        /// <summary>
        /// The frame has the readout area's size; without a readout area it is the binned full
        /// sensor.
        /// </summary>
        public RawImage AcquireImage(Acquisition acquisition)
        {
            CheckIfDisposed();
            // A null acquisition and a null camera both end in ArgumentException.
            var camera = acquisition?.Camera ?? throw new ArgumentException("No camera settings given.");
            if (!_detectors.Cameras.Any(c => c.Name == camera.Name))
                throw new OmpException($"Camera '{camera.Name}' is not available.");
            Size size = camera.ReadoutArea.Size;
            // Example: an empty readout area with binning 2 by 4 gives 4096/2 by 4096/4 = 2048 by
            // 1024. Math.Max treats a zero or negative binning as 1, so it never divides by zero.
            if (size.IsEmpty)
                size = new Size(CameraSensorSize / Math.Max(1, camera.Binning.X), CameraSensorSize / Math.Max(1, camera.Binning.Y));
            return _acquisitionHelper.CreateFakeImage(size);
        }

        public RawImage AcquireStemImage(ScanningDetector scanningDetector, Size size, double dwellTime)
        {
            CheckIfDisposed();
            // A null scanningDetector is compared by a null name instead of throwing at once. Any
            // name without a match ends in the not-available OmpException.
            var detector = _detectors.StemDetectors.FirstOrDefault(d => d.Name == scanningDetector?.Name)
                ?? throw new OmpException($"Scanning detector '{scanningDetector?.Name}' is not available.");
            // Only the Inserted state passes; a retracted detector has to be inserted before it
            // can scan.
            if (detector.InsertionState != DetectorInsertionState.Inserted)
                throw new OmpException($"Scanning detector '{detector.Name}' is not inserted.");
            // Zero or negative in either dimension is rejected, whereas the camera path replaces
            // an empty size with the sensor size.
            if (size.Width <= 0 || size.Height <= 0)
                throw new ArgumentOutOfRangeException(nameof(size), size, "Image size must be positive.");
            return _acquisitionHelper.CreateFakeImage(size);
        }

        /// <summary>
        /// Calls the inherited Dispose(bool) and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Full sensor with square binnings 1, 2, 4 and 8.
        /// </summary>
        private class CameraSetting : ICameraSetting, IAcqParams, IReadoutParams
        {
            /// <summary>
            /// AcqParams and Readout both return this same object, so a Binning or Area set through
            /// either view is seen through the other.
            /// </summary>
            public IAcqParams AcqParams => this;

            public IReadoutParams Readout => this;

            public Rectangle MaxArea => new Rectangle(0, 0, CameraSensorSize, CameraSensorSize);

            /// <summary>
            /// Only square binnings are listed, and the list is created once per setting object.
            /// </summary>
            public IList<IResolution> SupportedBinnings { get; } = new IResolution[] { new Resolution(1, 1), new Resolution(2, 2), new Resolution(4, 4), new Resolution(8, 8) };

            public IResolution Binning { get; set; } = new Resolution(1, 1);

            /// <summary>
            /// Defaults to the full 4096 by 4096 sensor, the same rectangle as MaxArea.
            /// </summary>
            public Rectangle Area { get; set; } = new Rectangle(0, 0, CameraSensorSize, CameraSensorSize);
        }
    }
}
