/*
 * Sends health monitoring counters to the Data Services client as instrument events, connecting
 * only when first needed. Start just resets the state to NonInitialized, and the first
 * UpdateHealthMonitoringData call after that runs Initialize. Initialize sets the state to Offline
 * and moves it to Online only once the service is found, the connection test passes, a session
 * exists, the logging configuration yields an instrument ID and the system configuration is saved.
 * While Online, each update whose counters differ from the cached last-sent values is saved as one
 * event, and the cache changes only when that save succeeds. The microscope service connected in
 * ConnectServices supplies the product family and ID used for the session and the template tags.
 */
namespace BrimeTor.Servers.TemMicroscope.Engines.Services.DataServices
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using BrimeTor.Common.CSharp;
    using BrimeTor.Common.CSharp.ServiceGraph;
    using BrimeTor.Servers.TemMicroscope.Engines.Utilities;
    using Rendario.DataServices;
    using Rendario.DataServices.Types;

    /// <summary>
    /// Implementation of a data services tracker service.
    /// </summary>
    public class DataServicesTrackerService : IDataServicesTrackerService
    {
        /// <summary>
        /// Event name and the names under which each counter is saved with it.
        /// </summary>
        private const string EventName = "InProcessParameters";
        private const string ParameterNumberOfExecutedScripts = "NumberOfExecutedScripts";
        private const string ParameterNumberOfFailedCommands = "NumberOfFailedCommands";
        private const string ParameterNumberOfProcessedCommands = "NumberOfProcessedCommands";

        /// <summary>
        /// Set to NonInitialized by Start, to Offline at the start of Initialize, and to Online
        /// only when Initialize completes.
        /// </summary>
        private DataServicesTrackerServiceState state;
        /// <summary>
        /// Holds the last values saved successfully; starting each counter at -1 makes the first
        /// real data, such as (0, 0, 0), differ from it and get sent.
        /// </summary>
        private HealthMonitoringData healthMonitoringDataCache = new HealthMonitoringData(-1, -1, -1);
        private IMicroscopeService microscopeService;
        /// <summary>
        /// Instrument ID returned when the logging configuration is saved; every event is saved
        /// under it.
        /// </summary>
        private DSID dataServicesId;

        private ILogger Logger => Logging.Loggers[LogDomain.DataServices];

        /// <summary>
        /// See <see cref="IService.ConnectServices"/>.
        /// </summary>
        public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
        {
            microscopeService = serviceGraphConnector.Connect<IMicroscopeService>();
        }

        /// <summary>
        /// See <see cref="IService.Start"/>.
        /// </summary>
        public void Start()
        {
            // Resetting the state here lets a restarted service try to initialize again, since a
            // failed Initialize leaves the state Offline and nothing else retries it.
            state = DataServicesTrackerServiceState.NonInitialized;
        }

        /// <summary>
        /// See <see cref="IService.Stop"/>.
        /// </summary>
        public void Stop()
        {
        }

        /// <summary>
        /// Update the health monitoring data.
        /// </summary>
        /// <param name="data">New data.</param>
        public void UpdateHealthMonitoringData(HealthMonitoringData data)
        {
            // Initialization runs on the calling thread, so the first update after Start waits for
            // the connection test and configuration saves.
            if (this.state == DataServicesTrackerServiceState.NonInitialized)
            {
                this.Initialize();
            }

            // Unchanged data is skipped: after (3, 10, 1) has been sent, another (3, 10, 1) sends
            // nothing, but (4, 10, 1) sends all three counters.
            if (this.state == DataServicesTrackerServiceState.Online && !healthMonitoringDataCache.Equals(data))
            {
                LogHealthMonitoringData(data);
            }
        }

        private void LogHealthMonitoringData(HealthMonitoringData data)
        {
            var healthMonitoringEvent = new InstrumentEvent
            {
                EventDateTime = DateTimeOffset.Now,
                Name = EventName,
                Parameters = new List<InstrumentParameterBase>
                {
                    new InstrumentParameterInt(ParameterNumberOfExecutedScripts, data.NumberOfExecutedScripts),
                    new InstrumentParameterInt(ParameterNumberOfProcessedCommands, data.NumberOfProcessedCommands),
                    new InstrumentParameterInt(ParameterNumberOfFailedCommands, data.NumberOfFailedCommands)
                }
            };

            // A failed save is only logged and leaves the cache unchanged, so the same data is
            // tried again on the next update.
            try
            {
                DSInstance.Service.LoggingMethods.SaveEvent(healthMonitoringEvent, dataServicesId);
                UpdateCache(data);
            }
            catch (Exception exception)
            {
                Logger.LogError($"{nameof(DataServicesTrackerService)}: Failed to update HM data", exception);
            }
        }

        /// <summary>
        /// The cache is a struct field, so these assignments change it in place.
        /// </summary>
        private void UpdateCache(HealthMonitoringData data)
        {
            healthMonitoringDataCache.NumberOfExecutedScripts = data.NumberOfExecutedScripts;
            healthMonitoringDataCache.NumberOfProcessedCommands = data.NumberOfProcessedCommands;
            healthMonitoringDataCache.NumberOfFailedCommands = data.NumberOfFailedCommands;
        }

        private void Initialize()
        {
            // Set before any check, so every early return or caught exception below leaves the
            // state Offline; that stops further Initialize calls and keeps updates from being
            // sent.
            state = DataServicesTrackerServiceState.Offline;

            Logger.LogNotification($"{nameof(DataServicesTrackerService)}: Initialization started");

            // A Data Services client settings file named in the configuration (DSConfigFilePath, read by
            // the Data Services client) says where the service is; only without it is the local Windows
            // service looked for.
            if (string.IsNullOrEmpty(ConfigurationManager.AppSettings["DSConfigFilePath"]) && !WindowsServiceTools.IsServiceRunning("RendarioDataServices$V1"))
            {
                // With no configured settings file and no running local service, no connection is
                // attempted.
                Logger.LogNotification($"{nameof(DataServicesTrackerService)}: DS service is not running, connection will not be attempted");
                return;
            }

            try
            {
                // A failing connection test ends initialization and is only logged.
                DSInstance.Service.TestMethods.TestConnection(true);
            }
            catch (Exception exception)
            {
                Logger.LogError($"{nameof(DataServicesTrackerService)}: Failed to connect to data services", exception);
                return;
            }

            try
            {
                // Runs before ConfigureLogging, which supplies the dataServicesId checked next.
                StartSessionIfRequired();
                ConfigureLogging();

                // An empty ID keeps the state Offline and skips saving the system configuration.
                if (DSID.IsNullOrEmpty(dataServicesId))
                {
                    Logger.LogWarning($"{nameof(DataServicesTrackerService)}: Invalid DSID");
                    return;
                }

                LogSystemConfig();

                Logger.LogNotification($"{nameof(DataServicesTrackerService)}: Initialization finished");
                // Online is set last, so an exception from LogSystemConfig also leaves the service
                // Offline.
                state = DataServicesTrackerServiceState.Online;
            }
            catch (Exception exception)
            {
                Logger.LogError($"{nameof(DataServicesTrackerService)}: Exception occurred", exception);
            }
        }

        private void ConfigureLogging()
        {
            // Reads an XML template embedded in this assembly under this type's namespace and
            // fills in its tags before saving.
            var config = EmbeddedResourceTools.GetEmbeddedResource(this.GetType().Namespace + ".HealthMonitorLogging.xml");
            config = ReplaceTags(config);
            var result = DSInstance.Service.SystemMethods.SaveInstrumentConfigWithResult(config);
            // Every later event is saved under the ID returned by this save.
            dataServicesId = result.InstrumentID;
        }

        private void LogSystemConfig()
        {
            var config = EmbeddedResourceTools.GetEmbeddedResource(this.GetType().Namespace + ".SystemConfiguration.xml");
            config = ReplaceTags(config);

            DSInstance.Service.SystemMethods.SaveSystemConfig(config);
        }

        private void StartSessionIfRequired()
        {
            // Only starts a session when none is already open on the shared instance.
            if (DSInstance.SessionHandle != null)
            {
                // An existing session is reused; the instrument and session objects below are
                // built only when there is none.
                return;
            }

            var instrumentClass = "TEM";
            var instrumentModel = microscopeService.Omp.Configuration.ProductFamily.ToString();
            var microscopeInstanceIdentifier = microscopeService.Omp.Configuration.ProductId;

            // Two instrument objects share class, model and ID: this one goes into the session,
            // and the second, which adds machine name, configuration name and manufacturer, is
            // saved on its own.
            var instrument = new Instrument
            {
                InstrumentClass = instrumentClass,
                InstrumentModel = instrumentModel,
                InstrumentID = microscopeInstanceIdentifier
            };

            var instrumentConfig = new Instrument
            {
                InstrumentClass = instrumentClass,
                InstrumentModel = instrumentModel,
                InstrumentID = microscopeInstanceIdentifier,
                ComputerName = Environment.MachineName,
                ConfigurationName = "BrimeTorProperties",
                Manufacturer = "Example Instruments Inc."
            };

            instrumentConfig.Save();

            var session = new Session
            {
                SoftwareType = "DSTest",
                SoftwareVersion = "1.12.0.217",
                Instrument = instrument
            };

            DSInstance.BeginSession(session);
        }

        /// <summary>
        /// Replaces each $(...) tag, HTML-encoding every value except the timestamp, so characters
        /// such as &amp; or &lt; in a product ID cannot break the XML; $(DateTime) gets the local
        /// time in round-trip format with its offset.
        /// </summary>
        private string ReplaceTags(string inputText)
        {
            var systemType = microscopeService.Omp.Configuration.ProductFamily.ToString();
            var productId = microscopeService.Omp.Configuration.ProductId;
            return inputText.Replace("$(ProductId)", System.Web.HttpUtility.HtmlEncode(productId))
                .Replace("$(SystemType)", System.Web.HttpUtility.HtmlEncode(systemType))
                .Replace("$(ComputerName)", System.Web.HttpUtility.HtmlEncode(Environment.MachineName))
                .Replace("$(ProductName)", System.Web.HttpUtility.HtmlEncode("BrimeTor TEM"))
                .Replace("$(ProductVersion)", System.Web.HttpUtility.HtmlEncode("1.12.0.217"))
                .Replace("$(DateTime)", DateTime.Now.ToString("o"));
        }
    }
}
