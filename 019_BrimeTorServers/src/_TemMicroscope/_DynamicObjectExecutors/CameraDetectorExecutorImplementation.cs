/*
 * Answers queries and insert or retract commands for a camera detector looked up by handle Id
 * through ICameraProvider. Basic members read the ICamera directly. Detector properties, insertion
 * state and the movement commands go through AsOmpCameraDetector, and exposure limits go through
 * AsOmpFlucamCameraDetector; each conversion call receives its own string argument.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.TemMicroscope;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal class CameraDetectorExecutorImplementation : ImplementationBase, ICameraDetectorExecutor
    {
        public string Name_GET(CameraDetectorHandle handle)
        {
            var camera = GetCamera(handle);
            return camera.Name;
        }

        /// <summary>
        /// Returns the camera's CommercialName rather than its Name.
        /// </summary>
        public string DisplayName_GET(CameraDetectorHandle handle)
        {
            var camera = GetCamera(handle);
            return camera.CommercialName;
        }

        public bool IsInsertable_GET(CameraDetectorHandle handle)
        {
            var camera = GetCamera(handle);
            return camera.AsOmpCameraDetector("is_insertable").Properties.Insertable;
        }

        public bool IsDoseSensitive_GET(CameraDetectorHandle handle)
        {
            var camera = GetCamera(handle);

            return camera.AsOmpCameraDetector("is_dose_sensitive").Properties.DoseSensitive;
        }

        public bool IsOperational_GET(CameraDetectorHandle handle)
        {
            var camera = GetCamera(handle);
            return camera.Operational;
        }

        public Point PixelSize_GET(CameraDetectorHandle handle)
        {
            var camera = GetCamera(handle);

            return PhysicalConverter.ToPoint(camera.AsOmpCameraDetector("pixel_size").Properties.PixelSize);
        }

        public Limits ExposureTimeLimits_GET(CameraDetectorHandle handle)
        {
            var camera = GetCamera(handle);

            var omp = camera.AsOmpFlucamCameraDetector("exposure_time_limits");

            // The minimum and maximum exposure times come straight from the converted detector and
            // are wrapped in a Limits structure.
            return new Limits(omp.ExposureTimeMin, omp.ExposureTimeMax);
        }

        public string InsertionState_GET(CameraDetectorHandle handle)
        {
            var camera = GetCamera(handle);

            var camDetector = camera.AsOmpCameraDetector("insertion_state");

            return EnumConverter.ConvertDetectorInsertionState(camDetector.InsertionState);
        }

        /// <summary>
        /// Insertability is checked before Insert is issued; this method does not wait on the
        /// insertion state afterwards.
        /// </summary>
        public void Insert(CameraDetectorHandle handle)
        {
            var camera = GetCamera(handle).AsOmpCameraDetector("insert");

            CheckIsInsertable(camera);

            camera.Insert();
        }

        /// <summary>
        /// Follows the same rule as Insert: a camera that is not insertable throws before Retract
        /// is called.
        /// </summary>
        public void Retract(CameraDetectorHandle handle)
        {
            var camera = GetCamera(handle).AsOmpCameraDetector("retract");

            CheckIsInsertable(camera);

            camera.Retract();
        }

        private void CheckIsInsertable(ICameraDetector camera)
        {
            if (!camera.Properties.Insertable)
            {
                throw new Orc.Interfaces.CSharp.Exceptions.ApplicationServerException("Camera is not insertable.");
            }
        }

        /// <summary>
        /// Fetches the provider from ServerContext on each call and asks it for the camera with the
        /// handle's Id.
        /// </summary>
        private ICamera GetCamera(CameraDetectorHandle handle)
        {
            var cameraProvider = ServerContext.GetDependency<ICameraProvider>();
            return cameraProvider.GetCamera(handle.Id);
        }
    }
}
