/*
 * Contract for building camera imaging tasks and the Rendario Acquisition settings object from one
 * CameraAcquisitionSettings request, with the CCD task and settings builders also exposed
 * separately.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    public interface ITemAcquisitionFactory
    {
        IImagingTask CreateImagingTask(CameraAcquisitionSettings settings);
        ICcdImagingTask CreateCcdImagingTask(CameraAcquisitionSettings settings);
        Rendario.SharedObjects.Acquisition CreateAcquisitionSettings(CameraAcquisitionSettings settings);
    }
}
