/*
 * Holds what the offline Falcon cameras have in common. Name and commercial name are fixed at
 * construction, the state always reads ready, and the location is the beam path unless a subclass
 * overrides it. Each subclass supplies its camera type, frame count, dose-fraction limit and the
 * modes it supports.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Base of the offline Falcon cameras: a counting camera that is always ready on the beam path.
    /// </summary>
    internal abstract partial class OfflineFalconECCameraBase : OmpBaseOffline, ICameraDetector, ICounting
    {
        protected OfflineFalconECCameraBase(string name, string commercialName)
        {
            Name = name;
            CommercialName = commercialName;
        }

        public string Name { get; }

        public string CommercialName { get; }

        public CameraState State => CameraState.Ready;

        public virtual CameraLocation Location => CameraLocation.BeamPath;

        public abstract FalconEcCameraDetectorType CameraType { get; }

        public abstract int NumberOfFrames { get; }

        public abstract int MaximumNumberOfDoseFractions { get; }

        public abstract bool IsLinearModeSupported { get; }

        public abstract bool IsAlignIntegratedImageSupported { get; }
    }
}
