/*
 * Reports offline mode by asking the microscope service on every read, so the answer follows any
 * change in that service.
 */
using BrimeTor.Servers.Implementation.Offline;


namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Offline
{
    public class OfflineProvider : IOfflineProvider
    {
        private readonly IMicroscopeService microscopeService;

        public OfflineProvider(IMicroscopeService microscopeService)
        {
            this.microscopeService = microscopeService;
        }

        public bool InOfflineMode
        {
            get { return microscopeService.InOfflineMode; }
        }
    }
}
