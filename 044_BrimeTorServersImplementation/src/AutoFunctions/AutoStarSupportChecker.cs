/*
 * Reports whether an AutoStar function is available. In offline mode every function counts as
 * supported; otherwise the answer comes from AutostarLicenseChecker, which is called with no
 * microscope service.
 */
using BrimeTor.Servers.Implementation.Offline;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutostarUtilities;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public class AutoStarSupportChecker : IAutoStarSupportChecker
    {
        public AutoStarSupportChecker(IOfflineProvider offlineProvider)
        {
            this.offlineProvider = offlineProvider;
        }

        public bool IsFunctionSupported(AutostarFunction function)
        {
            if (offlineProvider.InOfflineMode)
            {
                return true;
            }

            return AutostarLicenseChecker.IsSupported(function, microscopeService: null);
        }

        private readonly IOfflineProvider offlineProvider;
    }
}
