/*
 * Describes an offline energy-filtered Falcon 4iS camera that inherits every Falcon 4iS value and
 * changes only its name and reported location.
 */
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class OfflineEnergyFilteredFalcon4iSCamera : OfflineFalcon4iSCamera
    {
        #region Constructor
        /// <summary>
        /// Uses the base name-taking constructor so only the name differs while the commercial name
        /// stays Falcon 4iS.
        /// </summary>
        public OfflineEnergyFilteredFalcon4iSCamera() : base("EF-Falcon", "Falcon 4iS")
        {
        }
        #endregion Constructor

        #region ICamera implementation

        #region Properties
        public override CameraLocation Location => CameraLocation.PostGIF;
        #endregion Properties
        #endregion ICamera implementation
    }
}
