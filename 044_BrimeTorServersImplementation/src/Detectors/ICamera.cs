/*
 * Wraps one camera with its name, commercial name and operational flag, and exposes it as several
 * Rendario detector interfaces, each view requested for a required feature.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Servers.Implementation.Detectors
{
    public interface ICamera
    {
        string Name { get; }

        string CommercialName { get; }

        bool Operational { get; }

        IDetector AsOmpDetector { get; }

        ICameraDetector AsOmpCameraDetector(string requiredFeature);

        IFluCamCameraDetector AsOmpFlucamCameraDetector(string requiredFeature);

        IPixelatingDetector AsOmpPixelatingDetector(string fearequiredFeatureture);
    }
}
