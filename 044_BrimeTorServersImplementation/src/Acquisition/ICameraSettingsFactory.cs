/*
 * Builds the camera description for CCD-style acquisition and the Flucam acquisition parameters,
 * both from one CameraAcquisitionSettings request.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    public interface ICameraSettingsFactory
    {
        Camera CreateCameraSettings(CameraAcquisitionSettings settings);
        IFlucamAcqParams CreateFlucamAcquisitionParams(CameraAcquisitionSettings settings);
    }
}
