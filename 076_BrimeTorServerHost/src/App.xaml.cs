/*
 * Hosts the server as a single-instance tray application that starts in two phases. Phase one runs
 * on the UI thread and handles the stop switch and the single-instance lock; if it declines or
 * throws, shutdown is queued and nothing else starts. Phase two runs on a background task and
 * builds the tray icon, logging, preferences, the service graph and the view-models, sending
 * window creation back to the dispatcher. Exit requests from another process, from the GUI or from
 * a failed start all go through ScheduleShutdown. OnExit then stops services, hides the tray icon
 * and calls CleanUp on the instance manager.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.CrashHandler;
using BrimeTor.Common.CSharp.ServiceGraph;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.ServerHost.Utilities;
using BrimeTor.ServerHost.ViewModels;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Engines.Preferences;
using BrimeTor.Servers.TemMicroscope.Engines.Services;
using BrimeTor.Servers.TemMicroscope.Engines.Services.DataServices;
using BrimeTor.TemCommon.Tools;

namespace BrimeTor.ServerHost
{
    public partial class App :Application
    {
        private const string StartupErrorMessage = "BrimeTor Server Host encountered an error during startup";
        /// <summary>
        /// Passed to XmlPreferencesStorage together with the ServerConfiguration.xml path.
        /// </summary>
        private const string XmlPreferencesIdentifier = "ServerConfiguration";

        /// <summary>
        /// Created first in phase one, before any early return, so StopApplication can reach it on
        /// every exit path where its constructor succeeded.
        /// </summary>
        private GlobalInstanceManager globalInstanceManager;
        /// <summary>
        /// Stays null unless phase two reaches StartServices, which is why StopServices uses a
        /// null-conditional call.
        /// </summary>
        private ServiceGraph serviceGraph;
        private IPreferencesStorage preferencesStorage;
        private TrayControl trayControl;
        private ControlPanel controlPanel;
        private AboutDialog aboutDialog;
        private IApplicationViewModel applicationViewModel;
        private ITrayViewModel trayViewModel;
        private IControlPanelViewModel controlPanelViewModel;
        private IAboutDialogViewModel aboutDialogViewModel;

        /// <summary>
        /// Looked up on each access from the registry that InitializeLogging fills during phase
        /// two.
        /// </summary>
        private ILogger Logger
        {
            get { return Logging.Loggers[LogDomain.ServerHost]; }
        }

        protected override void OnStartup(StartupEventArgs args)
        {
            Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} is starting up", ProcessTools.ProcessId));

            // Holding left Ctrl and left Shift during launch pauses startup on a modal box before
            // the crash handler is installed, which leaves time to attach a debugger.
            if (Keyboard.IsKeyDown(Key.LeftShift) && Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                MessageBox.Show("Left Ctrl+Shift detected during BrimeTor Server start-up.\r\nYou may now attach the debugger.",
                                EnvironmentHelper.ProductNameFull,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }

            // Installed before either phase, because both phases report their exceptions through
            // it.
            CrashHandler.Install(CrashHandlerType.Wpf);

            try
            {
                // False means this process should not run, because of the stop switch or because
                // another instance holds the lock. Shutdown is queued rather than called directly
                // so that OnStartup returns first.
                if (!StartMinimalApplication(args.Args))
                {
                    ScheduleShutdown();
                    return;
                }
            }
            catch (Exception exception)
            {
                CrashHandler.ReportProblem(exception, false);
                ScheduleShutdown();
                return;
            }

            // Phase two runs on a task so that OnStartup returns and the dispatcher keeps pumping,
            // which the blocking Dispatcher.Invoke calls inside it depend on. The continuation
            // runs only if the task faults.
            var startupTask = new Task(() => StartFullFledgedApplication(args.Args));
            startupTask.ContinueWith(AbortOnApplicationStartFailure, TaskContinuationOptions.OnlyOnFaulted);
            startupTask.Start();
        }

        private bool StartMinimalApplication(string[] commandLineArguments)
        {
            Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} start-up phase 1", ProcessTools.ProcessId));

            globalInstanceManager = new GlobalInstanceManager();

            // Either -stop or --stop turns this process into a signaller: it asks the running
            // instances to stop and then exits without taking the lock.
            if (commandLineArguments.Contains("-stop") || commandLineArguments.Contains("--stop"))
            {
                Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} is issuing stop signal to previous instance", ProcessTools.ProcessId));
                globalInstanceManager.RequestAllInstancesToStop();
                return false;
            }

            // Failing to take the lock means another instance is the main one, so that instance is
            // asked to show its control panel and this process exits.
            if (!globalInstanceManager.AcquireMainInstanceLock())
            {
                Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} detected previous instance and is exiting", ProcessTools.ProcessId));
                globalInstanceManager.RequestMainInstanceToShowControlPanel();
                return false;
            }

            // These handlers are attached only in the process that owns the lock.
            globalInstanceManager.ApplicationExitRequested += GlobalInstanceManager_ApplicationExitRequested;
            globalInstanceManager.ShowControlPanelRequested += GlobalInstanceManager_ShowControlPanelRequested;

            // Created in phase one so that it already exists when phase two starts reporting
            // state; it is attached to the service graph later, in StartViewModels.
            applicationViewModel = new ApplicationViewModel();
            applicationViewModel.ApplicationExitRequested += ApplicationViewModel_ApplicationExitRequested;

            return true;
        }

        private void StartFullFledgedApplication(string[] commandLineArguments)
        {
            Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} start-up phase 2", ProcessTools.ProcessId));

            // The tray view-model is created on the background thread, while TrayControl is built
            // on the UI thread through a blocking Dispatcher.Invoke.
            trayViewModel = new TrayViewModel();
            trayViewModel.ShowIcon();
            Current.Dispatcher.Invoke(new Action(CreateTrayIcon));
            Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} tray icon created", ProcessTools.ProcessId));

            // The working directory is switched to the install directory before logging and
            // services start, so any relative path used afterwards resolves against it.
            SetCurrentDirectory();
            InitializeLogging();
            Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} logging initialized", ProcessTools.ProcessId));

            // Must run before StartServices, which hands this storage to PreferencesService.
            InitializePreferencesStorage();
            NotifyApplicationStateChange(ApplicationState.Starting);
            Logger.LogNotification("-------------------------------------------------------------------------------------------------------------------------");
            Logger.LogNotification("BrimeTor TEM server is starting up, version is 1.12.0.217");
            Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} preferences storage initialized", ProcessTools.ProcessId));

            StartServices();
            Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} services initialized", ProcessTools.ProcessId));

            StartViewModels();
            Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} view-models initialized", ProcessTools.ProcessId));

            // The windows are created only after StartViewModels, because each one takes its
            // view-model in its constructor, and ControlPanel also reads its stored location from
            // it there.
            Current.Dispatcher.Invoke(new Action(CreateControlPanel));
            Current.Dispatcher.Invoke(new Action(CreateAboutDialog));

            // -maximize or --maximize shows the control panel at startup; otherwise the window
            // stays hidden until something requests it.
            if (commandLineArguments.Contains("-maximize") || commandLineArguments.Contains("--maximize"))
            {
                controlPanelViewModel.ShowWindow();
            }

            NotifyApplicationStateChange(ApplicationState.Started);
            Logger.LogNotification("BrimeTor Server started");
            Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} successfully started", ProcessTools.ProcessId));
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} is shutting down", ProcessTools.ProcessId));
            StopApplication();
        }

        /// <summary>
        /// Runs from OnExit whatever the outcome of startup. The service graph, the tray view-model
        /// and the application view-model may still be null if a phase never ran, hence the
        /// null-conditional calls.
        /// </summary>
        private void StopApplication()
        {
            NotifyApplicationStateChange(ApplicationState.Stopping);
            Logger.LogNotification("Host stopping...");

            StopServices();
            trayViewModel?.HideIcon();

            NotifyApplicationStateChange(ApplicationState.Stopped);
            Logger.LogNotification("Host stopped");

            globalInstanceManager.CleanUp();
            Trace.WriteLine(string.Format("[AS] BrimeTor TEM Host ID:{0} was stopped", ProcessTools.ProcessId));
        }

        private void InitializeLogging()
        {
            string logDirectory = Path.Combine(EnvironmentHelper.ApplicationDataDirectory, "Log");
            // 5,242,880 bytes (5 MiB), passed as each logger's maximum file size.
            const uint maximumLogFileSize = 5242880u;

            // The host, server and client domains share BrimeTor.log under different names, while
            // the Orc domain writes to its own file.
            var serverHostLogger = new InfraLogger("BrimeTor.ServerHost", logDirectory + "\\BrimeTor.log", maximumLogFileSize);
            Logging.RegisterLogger(serverHostLogger, LogDomain.ServerHost);

            var serverLogger = new InfraLogger("BrimeTor.Server", logDirectory + "\\BrimeTor.log", maximumLogFileSize);
            Logging.RegisterLogger(serverLogger, LogDomain.Server);

            var clientLogger = new InfraLogger("BrimeTor.Client", logDirectory + "\\BrimeTor.log", maximumLogFileSize);
            Logging.RegisterLogger(clientLogger, LogDomain.Client);

            var orcLogger = new InfraLogger("BrimeTor.Server.ORC", logDirectory + "\\BrimeTor_ORC.log", maximumLogFileSize);
            Logging.RegisterLogger(orcLogger, LogDomain.Orc);
        }

        private void InitializePreferencesStorage()
        {
            // The directory is created before the storage object is given a file path inside it.
            DirectoryTools.EnsureDirectoryExists(EnvironmentHelper.ApplicationDataDirectory);
            string preferencesFilePath = Path.Combine(EnvironmentHelper.ApplicationDataDirectory, "ServerConfiguration.xml");
            preferencesStorage = new XmlPreferencesStorage(preferencesFilePath, XmlPreferencesIdentifier);
        }

        private void StartServices()
        {
            // Services are attached in this fixed order, one implementation per interface.
            serviceGraph = new ServiceGraph();
            serviceGraph.Attach<IConfigurationService>(new ConfigurationService(), false);
            serviceGraph.Attach<IPreferencesService>(new PreferencesService(preferencesStorage), false);
            serviceGraph.Attach<IInternalLicensingService>(new InternalLicensingService(), false);
            serviceGraph.Attach<IBProtectedService>(new BProtectedService(), false);
            serviceGraph.Attach<IMicroscopeService>(new MicroscopeService(), false);
            serviceGraph.Attach<ILicensingService>(new LicensingService(), false);
            serviceGraph.Attach<IDataServicesTrackerService>(new DataServicesTrackerService(), false);
            serviceGraph.Attach<IApiService>(new ApiService(), false);
        }

        private void StartViewModels()
        {
            // View-models join the same graph after the services; applicationViewModel and
            // trayViewModel were created earlier and are only attached here.
            controlPanelViewModel = new ControlPanelViewModel();
            aboutDialogViewModel = new AboutDialogViewModel();

            serviceGraph.Attach<IApplicationViewModel>(applicationViewModel, false);
            serviceGraph.Attach<ITrayViewModel>(trayViewModel, false);
            serviceGraph.Attach<IControlPanelViewModel>(controlPanelViewModel, false);
            serviceGraph.Attach<IAboutDialogViewModel>(aboutDialogViewModel, false);
        }

        private void CreateTrayIcon()
        {
            trayControl = new TrayControl(trayViewModel);
        }

        private void CreateControlPanel()
        {
            controlPanel = new ControlPanel(controlPanelViewModel);
        }

        private void CreateAboutDialog()
        {
            aboutDialog = new AboutDialog(aboutDialogViewModel);
        }

        private void StopServices()
        {
            // Null when phase two failed before StartServices or never ran.
            serviceGraph?.StopAllServices();
        }

        private void NotifyApplicationStateChange(ApplicationState applicationState)
        {
            // Null when phase one returned before creating the view-model, for example on -stop or
            // when another instance already holds the lock.
            applicationViewModel?.ReflectApplicationStateChange(applicationState);
        }

        private void GlobalInstanceManager_ApplicationExitRequested(object sender, EventArgs e)
        {
            Logger.LogNotification("Host will stop upon signal from another process");
            ScheduleShutdown();
        }

        /// <summary>
        /// Raised when another process could not take the lock. Nothing happens until phase two has
        /// created the control panel view-model.
        /// </summary>
        private void GlobalInstanceManager_ShowControlPanelRequested(object sender, EventArgs e)
        {
            controlPanelViewModel?.ShowWindow();
        }

        private void ApplicationViewModel_ApplicationExitRequested(object sender, EventArgs e)
        {
            Logger.LogNotification("Host will stop upon signal from GUI");
            ScheduleShutdown();
        }

        /// <summary>
        /// Runs on a thread-pool thread, and only when phase two throws.
        /// </summary>
        private void AbortOnApplicationStartFailure(Task failedStartupTask)
        {
            try
            {
                // Task exceptions arrive wrapped in an AggregateException; exactly one inner
                // exception is unwrapped, and otherwise the aggregate is kept. If Exception were
                // null, null == 1 is false and null passes through, which
                // LogStartupErrorToStandardLog handles.
                Exception startupException = failedStartupTask.Exception?.InnerExceptions.Count == 1
                                                 ? failedStartupTask.Exception.InnerExceptions[0]
                                                 : failedStartupTask.Exception;

                LogStartupErrorToStandardLog(startupException);

                // TaskCanceledException and AbandonedMutexException are logged but not sent to the
                // crash handler.
                if (!(startupException is TaskCanceledException) && !(startupException is AbandonedMutexException))
                {
                    CrashHandler.ReportProblem(startupException, false);
                }
            }
            catch (Exception)
            {
            }

            // Shutdown is still queued if logging or reporting throws, because the empty catch
            // swallows that failure.
            ScheduleShutdown();
        }

        private void LogStartupErrorToStandardLog(Exception exception)
        {
            if (exception != null)
            {
                Logger.LogError(StartupErrorMessage, exception);
            }
            else
            {
                Logger.LogEvent(StartupErrorMessage, LogEntrySeverity.Error, LogEntryCategory.General);
            }
        }

        private void ScheduleShutdown()
        {
            // BeginInvoke queues the shutdown without waiting, so it can be called from any thread
            // and lets the current handler, including OnStartup, return first.
            Current.Dispatcher.BeginInvoke(new Action(() => Current.Shutdown()));
        }

        private void SetCurrentDirectory()
        {
            Directory.SetCurrentDirectory(EnvironmentHelper.ApplicationInstallDirectory);
        }
    }
}
