/*
 * Lets the user start and stop the API server and edit its listening port through an injected
 * IApiService. The port is edited as text: the ListeningPort setter validates it into
 * properCandidateListeningPort, which the apply command later writes to the service before
 * restarting the server. Commands are built once in the constructor. InjectServices must come
 * before Start because the server-state properties read the service directly. While the view model
 * is started, service events re-raise the running and error properties.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BrimeTor.Common.CSharp;
using BrimeTor.Servers.TemMicroscope.Engines.Services;

namespace BrimeTor.ServerHost.ViewModels
{
    public class NetworkingSectionViewModel : ViewModel
    {
        #region Fields

        private string listeningPort;
        /// <summary>
        /// Holds the parsed port only while the text is a number from 1 to 65535. Otherwise it is
        /// null, which makes CanListeningPortChangeProceed false.
        /// </summary>
        private int? properCandidateListeningPort;

        private ICommand startApiServerCommand;
        private ICommand stopApiServerCommand;
        private ICommand applyListeningPortChangeCommand;
        private ICommand resetListeningPortChangeCommand;
        private ICommand showApiServerErrorInformationCommand;

        private IApiService apiService;

        #endregion

        #region Constructor

        /// <summary>
        /// Commands are created here and cached in fields, so each property read returns the same
        /// instance.
        /// </summary>
        public NetworkingSectionViewModel()
        {
            CreateCommands();
        }
        #endregion

        #region Dependency properties

        public bool IsApiServerRunning => apiService.IsApiServerRunning;

        public bool IsApiServerErrorReported => apiService.IsApiServerErrorReported;

        public string ApiServerErrorDescription => apiService.ApiServerErrorDescription;

        public string ListeningPort
        {
            get => listeningPort;
            // The raw text is stored and announced before validation, so an invalid entry still
            // shows as pending. Examples: "8080" sets the candidate to 8080, while "0", "70000" or
            // "abc" clear it and then throw ArgumentException after the notifications.
            set
            {
                listeningPort = value;
                OnPropertyChanged(nameof(ListeningPort));
                OnPropertyChanged(nameof(IsListeningPortChangePending));

                if (int.TryParse(listeningPort, out var port) && port >= 1 && port <= 65535)
                {
                    properCandidateListeningPort = port;
                    OnPropertyChanged(nameof(CanListeningPortChangeProceed));
                }
                else
                {
                    properCandidateListeningPort = null;
                    OnPropertyChanged(nameof(CanListeningPortChangeProceed));

                    throw new ArgumentException("Listening port has to be a number between 1 and 65535.");
                }
            }
        }

        /// <summary>
        /// Compares text, not numbers. With the service on port 80, typing "080" counts as a
        /// pending change even though it parses to 80.
        /// </summary>
        public bool IsListeningPortChangePending => ListeningPort != apiService.ApiServerPort.ToString();

        public bool CanListeningPortChangeProceed => properCandidateListeningPort.HasValue;

        public ICommand StartApiServerCommand => startApiServerCommand;

        public ICommand StopApiServerCommand => stopApiServerCommand;

        public ICommand ApplyListeningPortChangeCommand => applyListeningPortChangeCommand;

        public ICommand ResetListeningPortChangeCommand => resetListeningPortChangeCommand;

        public ICommand ShowApiServerErrorInformationCommand => showApiServerErrorInformationCommand;

        #endregion

        #region Public methods

        public void InjectServices(IApiService apiService)
        {
            this.apiService = apiService;
        }

        public void Start()
        {
            RegisterEvents();
            // Seeds the editor from the service's current port through the validating setter,
            // which also sets the candidate.
            ListeningPort = apiService.ApiServerPort.ToString();
         }

        public void Stop()
        {
            UnregisterEvents();
        }

        #endregion

        #region Commands creation

        private void CreateCommands()
        {
            startApiServerCommand = new DelegateCommand(() => { StartApiServer(); });
            stopApiServerCommand = new DelegateCommand(() => { StopApiServer(); });
            applyListeningPortChangeCommand = new DelegateCommand(() => { ApplyListeningPortChange(); });
            resetListeningPortChangeCommand = new DelegateCommand(() => { ResetListeningPortChange(); });
            showApiServerErrorInformationCommand = new DelegateCommand(() => { ShowApiServerErrorInformation(); });
        }

        private void RegisterEvents()
        {
            apiService.IsApiServerRunningChanged += ApiService_IsApiServerRunningChanged;
            apiService.ApiServerErrorInformationChanged += ApiService_ApiServerErrorInformationChanged;
        }

        private void UnregisterEvents()
        {
            apiService.IsApiServerRunningChanged -= ApiService_IsApiServerRunningChanged;
            apiService.ApiServerErrorInformationChanged -= ApiService_ApiServerErrorInformationChanged;
        }

        #endregion

        #region Event handlers

        private void ApiService_IsApiServerRunningChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(IsApiServerRunning));
        }

        private void ApiService_ApiServerErrorInformationChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(IsApiServerErrorReported));
            OnPropertyChanged(nameof(ApiServerErrorDescription));
        }

        #endregion

        #region Command bodies

        private void StartApiServer()
        {
            apiService.StartApiServer();
        }

        private void StopApiServer()
        {
            apiService.StopApiServer();
        }

        /// <summary>
        /// Stops the server, switches the port, then starts it on the new port. If any step throws,
        /// the later steps are skipped and the error is logged and shown. A null candidate makes
        /// .Value throw inside the try, so it takes the same path. For example, a failing
        /// StartApiServer leaves the server stopped with the new port already set.
        /// </summary>
        private void ApplyListeningPortChange()
        {
            try
            {
                apiService.StopApiServer();
                apiService.ApiServerPort = properCandidateListeningPort.Value;
                apiService.StartApiServer();
            }
            catch (Exception ex)
            {
                Logging.Loggers[LogDomain.Gui].LogError("An error occurred when changing API server listening port", ex);
                MessageBox.Show("Listening port could not be changed for unknown reason.", "API server error information", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // Raised whatever the outcome, since the service port may now match the text.
            OnPropertyChanged(nameof(IsListeningPortChangePending));
        }

        private void ResetListeningPortChange()
        {
            // Discards the edit by reloading the service's port through the setter, which also
            // refreshes the candidate.
            ListeningPort = apiService.ApiServerPort.ToString();
            OnPropertyChanged(nameof(IsListeningPortChangePending));
        }

        private void ShowApiServerErrorInformation()
        {
            MessageBox.Show(ApiServerErrorDescription, "API server error information", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        #endregion
    }
}
