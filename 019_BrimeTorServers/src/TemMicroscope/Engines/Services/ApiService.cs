namespace BrimeTor.Servers.TemMicroscope.Engines.Services
{
    using System;
    using System.Linq;
    using System.Net.Sockets;
    using System.Threading;

    using BrimeTor.Common.CSharp;
    using BrimeTor.Common.CSharp.ServiceGraph;
    using BrimeTor.Servers.TemMicroscope.Engines.Preferences;
    using BrimeTor.Servers.Implementation.Services;
    using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
    using BrimeTor.Servers.TemMicroscope.Engines.Services.DataServices;

    /// <summary>
    /// Implementation of API service for providing external client communication.
    /// </summary>
    /// <remarks>
    /// This service provides command interface that external client can use to submit commands that drive
    /// microscope functionality. Communication is organized using BrimeTor Platform Communication
    /// Framework (APCF).
    /// </remarks>
    public class ApiService : IApiService, IClientSessionService
    {
        private const int DefaultListeningPort = 7521;
        private const string ListeningPortPreferenceKey = "Networking.ListeningPort";

        private IPreferencesService preferencesService;
        private IConfigurationService configurationService;
        private ILicensingService licensingService;
        private IMicroscopeService microscopeService;
        private IDataServicesTrackerService dataServicesTrackerService;

        private TemMicroscopeServer apiServer;
        private readonly object apiServerStateLock;
        private readonly TransportEndpointDefinition apiServerTransportEndpoint;

        /// <summary>
        /// Gets or sets value indicating whether API server is currently running.
        /// </summary>
        public bool IsApiServerRunning { get; private set; }

        /// <summary>
        /// Gets or sets value indicating whether API server errored.
        /// </summary>
        public bool IsApiServerErrorReported { get; private set; }

        /// <summary>
        /// Gets or sets the last reported API server issue.
        /// </summary>
        public string ApiServerErrorDescription { get; private set; }

        /// <summary>
        /// Returns the total number of scripts (BrimeTor sessions) executed.
        /// </summary>
        public int NumberOfExecutedScripts { get; private set; }

        /// <summary>
        /// See <see cref="IServerService.IsApiServerRunningChanged"/>.
        /// </summary>
        public event EventHandler IsApiServerRunningChanged;

        /// <summary>
        /// See <see cref="IServerService.ApiServerErrorInformationChanged"/>
        /// </summary>
        public event EventHandler ApiServerErrorInformationChanged;

        private ILogger Logger => Logging.Loggers[LogDomain.TcpServer];

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiService"/>, type.
        /// </summary>
        public ApiService()
        {
            apiServerStateLock = new object();
            apiServerTransportEndpoint = new TransportEndpointDefinition(TransportEndpointDefinition.AnyAddress, DefaultListeningPort);
        }

        /// <summary>
        /// See <see cref="IServerService.ApiServerPort"/>
        /// </summary>
        /// <exception cref="InvalidOperationException">if port value is being set while server is running.</exception>
        public int ApiServerPort
        {
            get { return apiServerTransportEndpoint.Port; }
            set
            {
                lock (apiServerStateLock)
                {
                    if (IsApiServerRunning)
                    {
                        throw new InvalidOperationException("API server port cannot be changed while the server is running.");
                    }

                    // The preference is written before the endpoint is updated, so a failed write
                    // leaves the live port unchanged.
                    preferencesService.WriteInt(ListeningPortPreferenceKey, value);
                    apiServerTransportEndpoint.Port = value;
                }
            }
        }

        /// <summary>
        /// Gets the number of active clients connected to API server.
        /// </summary>
        public int NumberOfActiveClients => apiServer.Endpoint.NumberOfActiveClients;

        private ManualResetEvent sessionEndedEvent = new ManualResetEvent(false);

        /// <summary>
        /// See <see cref="IService.ConnectServices"/>
        /// </summary>
        public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
        {
            preferencesService = serviceGraphConnector.Connect<IPreferencesService>();
            configurationService = serviceGraphConnector.Connect<IConfigurationService>();
            licensingService = serviceGraphConnector.Connect<ILicensingService>();
            microscopeService = serviceGraphConnector.Connect<IMicroscopeService>();
            dataServicesTrackerService = serviceGraphConnector.Connect<IDataServicesTrackerService>();
        }

        /// <summary>
        /// See <see cref="IService.Start"/>
        /// </summary>
        public void Start()
        {
            RegisterEvents();
            LoadPreferences();

            StartApiServer();
        }

        private void RegisterEvents()
        {
            microscopeService.IsTemServerRunningChanged += MicroscopeService_IsTemServerRunningChanged;
        }

        private void LoadPreferences()
        {
            // A missing preference falls back to 7521; a stored value that is not an integer makes
            // the storage throw here.
            apiServerTransportEndpoint.Port = preferencesService.ReadInt(ListeningPortPreferenceKey) ?? DefaultListeningPort;
        }

        /// <summary>
        /// See <see cref="IService.Stop"/>
        /// </summary>
        public void Stop()
        {
            StopApiServer();
        }

        /// <summary>
        /// Starts API server.
        /// </summary>
        public void StartApiServer()
        {
            lock (apiServerStateLock)
            {
                if (IsApiServerRunning)
                {
                    return;
                }

                // Error state is cleared before each attempt so a successful restart does not keep
                // reporting an earlier failure.
                ClearErrorInformation();
                try
                {
                    Logger.LogNotification("Starting API server...");

                    apiServer = new TemMicroscopeServer(apiServerTransportEndpoint);
                    apiServer.InjectServices(licensingService, microscopeService, this, dataServicesTrackerService, configurationService);

                    apiServer.Endpoint.ClientSessionStopped += Endpoint_ClientSessionStopped;
                    apiServer.Start();

                    // Set only after Start succeeds; on failure the flag stays false and the error
                    // description is filled instead.
                    IsApiServerRunning = true;

                    Logger.LogNotification("API server started");
                }
                catch (Exception exception)
                {
                    SetErrorInformation(exception);
                    Logger.LogError("API server could not be started", exception);
                }
            }

            // raise the event outside the lock to prevent dead locks.
            IsApiServerRunningChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Stops API server.
        /// </summary>
        public void StopApiServer()
        {
            lock (apiServerStateLock)
            {
                if (!IsApiServerRunning)
                {
                    return;
                }

                try
                {
                    Logger.LogNotification("Stopping API server...");

                    apiServer.Endpoint.ClientSessionStopped -= Endpoint_ClientSessionStopped;
                    apiServer.Stop();

                    IsApiServerRunning = false;

                    Logger.LogNotification("API server stopped");
                }
                catch (Exception exception)
                {
                    Logger.LogError("API server could not be stopped", exception);
                }
            }

            // raise the event outside the lock to prevent dead locks.
            IsApiServerRunningChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Wakes every WaitForEventSessionAware caller so each can check whether its own session is
        /// the one that ended.
        /// </summary>
        private void Endpoint_ClientSessionStopped(object sender, EventArgs e)
        {
            Interlocked.Exchange(ref sessionEndedEvent, new ManualResetEvent(false)).Set();
            NumberOfExecutedScripts++;
        }

        private void MicroscopeService_IsTemServerRunningChanged(object sender, EventArgs e)
        {
            // Read without the lock; StopApiServer and StartApiServer each take the lock
            // themselves and recheck the flag.
            if (IsApiServerRunning)
            {
                StopApiServer();
                StartApiServer();
            }
        }

        /// <summary>
        /// See <see cref="IClientSessionService.WaitSessionAware"/>
        /// </summary>
        public bool WaitSessionAware(string sessionId, int timeInSeconds)
        {
            // Checks liveness only after each full second, so a 3 second wait sleeps at least 1 s
            // even if the session is already gone; zero or negative time returns true at once.
            for (var i = 0; i < timeInSeconds; ++i)
            {
                Thread.Sleep(1000);

                if (!IsSessionAlive(sessionId))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// See <see cref="IClientSessionService.WaitForConditionSessionAware"/>
        /// </summary>
        public bool WaitForConditionSessionAware(string sessionId, Predicate<int> predicate, int probingPeriodMs)
        {
            var iteration = 0;
            for (;;)
            {
                // The predicate receives the probe count starting at 0, so a caller can stop after
                // N probes, e.g. probing every 500 ms with a limit of 10 gives about 5 s.
                if (predicate(iteration++))
                {
                    return true;
                }

                if (!IsSessionAlive(sessionId))
                {
                    return false;
                }

                Thread.Sleep(probingPeriodMs);
            }
        }

        /// <summary>
        /// See <see cref="IClientSessionService.WaitForEventSessionAware"/>
        /// </summary>
        public bool WaitForEventSessionAware(string sessionId, ManualResetEvent eventToWaitFor, int? timeoutInSeconds, out bool timeoutOccurred, out bool sessionEnded)
        {
            timeoutOccurred = false;
            sessionEnded = false;

            var eventsToWait = new WaitHandle[] { eventToWaitFor, sessionEndedEvent };

            // Null timeout maps to -1, which WaitAny treats as infinite; 30 s becomes 30000 ms.
            var timeout = (timeoutInSeconds.HasValue) ? timeoutInSeconds.Value * 1000 : -1;
            var initialTimeout = timeout;
            var waitStart = DateTime.Now;
            for (;;)
            {
                // Each session end sets and replaces the shared event, so a set left over from an
                // earlier session end does not make WaitAny return straight away.
                var result = WaitHandle.WaitAny(eventsToWait, timeout);

                // if the reason we got out of WaitAny is correct one, remove that from the overall timeout
                switch (result)
                {
                    case 0: // the waited for event occurred
                        return true;
                    case 1: // session ended event occurred
                        eventsToWait[1] = Volatile.Read(ref sessionEndedEvent);
                        if (!IsSessionAlive(sessionId))
                        {
                            // the session we are waiting for has ended, there is no sense in waiting
                            sessionEnded = true;
                            return false;
                        }
                        // Remaining time is measured from the first wait, e.g. 30000 ms with 12 s
                        // already elapsed leaves 18000 ms; an infinite timeout stays -1.
                        if (timeout > 0)
                        {
                            var elapsedTime = DateTime.Now - waitStart;
                            timeout = Math.Max(0, initialTimeout - (int)elapsedTime.TotalMilliseconds);
                        }
                        break;
                    case WaitHandle.WaitTimeout: // the wait has timed out
                        timeoutOccurred = true;
                        return false;
                }
            }
        }

        private bool IsSessionAlive(string sessionId)
        {
            // Requires the API server to have been created; before the first Start apiServer is
            // null.
            return apiServer.Endpoint.ActiveClientsSessionId.Contains(sessionId);
        }

        private void SetErrorInformation(Exception exception)
        {
            var innermostException = exception;
            // Walks to the innermost exception because the socket error is usually wrapped by the
            // server start code.
            while (innermostException.InnerException != null)
            {
                innermostException = innermostException.InnerException;
            }

            var description = "API server could not start for unknown reason.";
            if (innermostException is SocketException socketException)
            {
                if (socketException.SocketErrorCode == SocketError.AddressAlreadyInUse)
                {
                    description = $"API server could not start because the network endpoint of " +
                                  $"{apiServerTransportEndpoint} is already in use. (Error code: WSA{(int)socketException.SocketErrorCode})";
                }
                else
                {
                    description = $"API server could not start for unknown reason. (Error code: WSA{(int)socketException.SocketErrorCode})";
                }
            }

            IsApiServerErrorReported = true;
            ApiServerErrorDescription = description;
            ApiServerErrorInformationChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ClearErrorInformation()
        {
            IsApiServerErrorReported = false;
            ApiServerErrorDescription = null;
            ApiServerErrorInformationChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
