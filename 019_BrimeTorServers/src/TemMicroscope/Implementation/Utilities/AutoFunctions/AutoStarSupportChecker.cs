using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutostarUtilities;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Offline;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    /// <summary>
    /// Checks whether a function is supported by AutoStar or by a camera.
    /// </summary>
    public class AutoStarSupportChecker : IAutoStarSupportChecker
    {
        private readonly IOfflineProvider offlineProvider;

        /// <summary>
        /// Creates a new instance of the AutoStarSupportChecker.
        /// </summary>
        /// <param name="offlineProvider">The offline provider.</param>
        public AutoStarSupportChecker(IOfflineProvider offlineProvider)
        {
            this.offlineProvider = offlineProvider;
        }

        /// <summary>
        /// Checks whether the function is supported.
        /// </summary>
        /// <param name="function">The function to be checked.</param>
        /// <returns>True if the function is supported, false otherwise.</returns>
        public bool IsFunctionSupported(AutostarFunction function)
        {
            // In offline mode every function is reported as supported, so license checks are
            // skipped when simulating.
            if (offlineProvider.InOfflineMode)
            {
                return true;
            }

            // The license check is made with a null second argument.
            return AutostarLicenseChecker.IsSupported(function, null);
        }
    }
}
