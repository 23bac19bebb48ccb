/*
 * Builds camera imaging tasks from CameraAcquisitionSettings, choosing a Flucam task or a CCD task
 * by the requested detector name. Both paths take their detector-specific parameters from
 * ICameraSettingsFactory; the CCD path also gets its task object from IAcquireImageTaskFactory and
 * fills it with an Acquisition built around that factory's Camera.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    public class TemAcquisitionFactory : ITemAcquisitionFactory
    {
        private readonly IAcquireImageTaskFactory acquireImageTaskFactory;
        private readonly ICameraSettingsFactory cameraSettingsFactory;

        public TemAcquisitionFactory(ICameraSettingsFactory cameraSettingsFactory, IAcquireImageTaskFactory acquireImageTaskFactory)
        {
            this.cameraSettingsFactory = cameraSettingsFactory;
            this.acquireImageTaskFactory = acquireImageTaskFactory;
        }

        public IImagingTask CreateImagingTask(CameraAcquisitionSettings settings)
        {
            // Exact, case-sensitive comparison: any other name, including null, falls through to
            // the CCD path.
            if(settings.CameraDetector == "Flucam")
            {
                return CreateFlucamTask(settings);
            }
            else
            {
                return CreateCcdImagingTask(settings);
            }
        }

        private IAcquireFlucamImageTask CreateFlucamTask(CameraAcquisitionSettings settings)
        {
            // Only the exposure time is copied straight from the request; all other parameters
            // come from the camera settings factory.
            return new AcquireFlucamImageTask
                       {
                           AcqParams = cameraSettingsFactory.CreateFlucamAcquisitionParams(settings),
                           ExposureTime = settings.ExposureTime
                       };
        }

        public ICcdImagingTask CreateCcdImagingTask(CameraAcquisitionSettings settings)
        {
            var imagingTask = acquireImageTaskFactory.CreateAcquireImageTask();

            // The task comes from the factory bare, and its acquisition settings are assigned
            // afterwards from the same request.
            imagingTask.AcquisitionSettings = CreateAcquisitionSettings(settings);

            return imagingTask;
        }

        /// <summary>
        /// Public so callers can get the same Acquisition object without creating a task; the CCD
        /// path reuses it.
        /// </summary>
        public Rendario.SharedObjects.Acquisition CreateAcquisitionSettings(CameraAcquisitionSettings settings)
        {
            return new Rendario.SharedObjects.Acquisition {Camera = cameraSettingsFactory.CreateCameraSettings(settings)};
        }
    }
}
