/*
 * Lists camera size modes either for a camera type with its setting or for Flucam acquisition
 * parameters, optionally narrowed by a readout area that defaults to null.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    public interface ICameraSizeModeProvider
    {
        IList<CameraSizeMode> GetCameraSizeModes(string cameraType, ICameraSetting cameraSetting, CameraReadoutArea? cameraReadoutArea = null);
        IList<CameraSizeMode> GetCameraSizeModes(IFlucamAcqParams flucamAcqParams, CameraReadoutArea? cameraReadoutArea = null);
    }
}
