/*
 * Looks up cameras by name, lists all camera names and reports whether one or any camera is
 * available.
 */
using System.Collections.Generic;

namespace BrimeTor.Servers.Implementation.Detectors
{
    public interface ICameraProvider
    {
        List<string> CameraNames { get; }

        ICamera GetCamera(string cameraName);

        ICamera TryGetCamera(string cameraName);

        bool IsCameraAvailable(string cameraName);

        bool IsAnyCameraAvailable();
    }
}
