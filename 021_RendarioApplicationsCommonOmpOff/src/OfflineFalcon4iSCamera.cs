/*
 * Describes an offline Falcon 4iS camera through fixed property values returned for the camera
 * interface.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineFalcon4iSCamera : OfflineFalconECCameraBase
    {
        #region Constructor
        public OfflineFalcon4iSCamera() : base("BM-Falcon", "Falcon 4iS")
        {
        }

        /// <summary>
        /// Lets a subclass keep these Falcon 4iS values under a different name, as the
        /// energy-filtered camera does.
        /// </summary>
        public OfflineFalcon4iSCamera(string name, string commercialName) : base(name, commercialName)
        {
        }
        #endregion Constructor

        #region ICamera implementation

        #region Properties
        public override FalconEcCameraDetectorType CameraType => FalconEcCameraDetectorType.Falcon4iS;

        /// <summary>
        /// Both the frame count and the dose-fraction maximum are fixed at 35.
        /// </summary>
        public override int NumberOfFrames => 35;

        public override int MaximumNumberOfDoseFractions => 35;

        public override bool IsLinearModeSupported => true;

        public override bool IsAlignIntegratedImageSupported => true;
        #endregion Properties
        #endregion ICamera implementation
    }
}
