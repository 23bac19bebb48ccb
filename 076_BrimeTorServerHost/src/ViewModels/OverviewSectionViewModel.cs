/*
 * Gives a read-only status summary of the licensing, microscope and API services. Every property
 * reads its service on each access, so the class stores no copies. It only re-raises property
 * names when a matching service event fires between Start and Stop. InjectServices must be called
 * before Start and before any property is read.
 */
using System;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Engines.Services;

namespace BrimeTor.ServerHost.ViewModels
{
    public class OverviewSectionViewModel : ViewModel
    {
        #region Fields

        /// <summary>
        /// All three fields are set only by InjectServices and stay null until then.
        /// </summary>
        private ILicensingService licensingService;
        private IMicroscopeService microscopeService;
        private IApiService apiService;

        #endregion

        public string ServerErrorMessage => microscopeService.ServerErrorMessage;

        #region Dependency properties

        public License PrimaryLicense => licensingService.PrimaryLicense;

        public bool IsPrimaryLicenseValid => licensingService.IsPrimaryLicenseValid;

        public bool IsTemServerRunning => microscopeService.IsTemServerRunning;

        /// <summary>
        /// Reads the same IsTemServerRunning flag as the property above, so the two always agree
        /// and are raised together.
        /// </summary>
        public bool IsConnectedToMicroscope => microscopeService.IsTemServerRunning;

        public bool IsOfflineMode => microscopeService.InOfflineMode;

        public bool IsApiServerRunning => apiService.IsApiServerRunning;

        #endregion

        #region Public methods

        public void InjectServices(ILicensingService licensingService, IMicroscopeService microscopeService, IApiService apiService)
        {
            this.licensingService = licensingService;
            this.microscopeService = microscopeService;
            this.apiService = apiService;
        }

        public void Start()
        {
            RegisterEvents();
        }

        public void Stop()
        {
            UnregisterEvents();
        }

        #endregion

        #region Event handlers registration and deregistration

        /// <summary>
        /// Each call adds the handlers again, so each Start should be paired with one Stop.
        /// </summary>
        private void RegisterEvents()
        {
            licensingService.LicensesChanged += LicensingService_LicensesChanged;
            microscopeService.IsTemServerRunningChanged += MicroscopeService_IsTemServerRunningChanged;
            microscopeService.ServerStatusChanged += MicroscopeService_ServerStatusChanged;
            apiService.IsApiServerRunningChanged += ApiService_IsApiServerRunningChanged;
        }

        /// <summary>
        /// Removes the same four handlers that RegisterEvents added. The order of removal has no
        /// effect.
        /// </summary>
        private void UnregisterEvents()
        {
            licensingService.LicensesChanged -= LicensingService_LicensesChanged;
            microscopeService.IsTemServerRunningChanged -= MicroscopeService_IsTemServerRunningChanged;
            apiService.IsApiServerRunningChanged -= ApiService_IsApiServerRunningChanged;
            microscopeService.ServerStatusChanged -= MicroscopeService_ServerStatusChanged;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Only the primary-license properties are shown here, so nothing else needs refreshing.
        /// </summary>
        private void LicensingService_LicensesChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(PrimaryLicense));
            OnPropertyChanged(nameof(IsPrimaryLicenseValid));
        }

        /// <summary>
        /// A change in the server's running state also re-raises ServerErrorMessage, which
        /// ServerStatusChanged raises as well.
        /// </summary>
        private void MicroscopeService_IsTemServerRunningChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(IsTemServerRunning));
            OnPropertyChanged(nameof(IsConnectedToMicroscope));
            OnPropertyChanged(nameof(ServerErrorMessage));
        }

        private void MicroscopeService_ServerStatusChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(ServerErrorMessage));
        }

        private void ApiService_IsApiServerRunningChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(IsApiServerRunning));
        }

        #endregion
    }
}
