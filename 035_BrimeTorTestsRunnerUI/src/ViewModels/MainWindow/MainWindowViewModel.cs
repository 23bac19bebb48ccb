/*
 * Main-window view model that loads tests into the tree, either from an XML configuration file or
 * from a folder of Python scripts, runs them through an external console runner, and stores most
 * settings straight in the shared Options store. StartTests writes the current tree to a temporary
 * configuration file and starts the runner on its own thread. The runner's events then update the
 * tree, and ConsoleAppEnded resets the button and the taskbar. StopTests only signals an
 * interruption event, so the state leaves TestsRunning only when the runner reports its end.
 * pythonTestsLoaded and currentConfigurationFilePath record which kind of source is active; they
 * feed the window title and the save step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.IntegrationTests.Base.Tools;
using BrimeTor.TestsRunnerUI.Base;
using BrimeTor.TestsRunnerUI.Base.Enums;
using BrimeTor.TestsRunnerUI.Base.EventArgs;
using BrimeTor.TestsRunnerUI.OptionsNs;
using BrimeTor.TestsRunnerUI.Services;
using BrimeTor.TestsRunnerUI.TreeOverview;
using BrimeTor.TestsRunnerUI.TreeOverview.Items;
using BrimeTor.TestsRunnerUI.Tools;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace BrimeTor.TestsRunnerUI.ViewModels.MainWindow
{
    public class MainWindowViewModel : UIViewModel
    {
        #region Workflow

        private const string ConsoleAppDirectoryPath = "";

        private const string ConsoleAppExecutableFileName = "BrimeTor.TestsRunner.exe";
        private const string ConsoleAppOutputFileName = "BrimeTor.TestOutput.txt";
        private const string TempTestConfigurationFileName = "BrimeTor.TestConfiguration.Temp.xml";

        private const string StartTestsText = "Run Tests";
        private const string StopTestsText = "Stop Tests";
        private const string StoppingTestsText = "Stopping";

        /// <summary>
        /// The temporary configuration file lives in the user's temp folder. The same folder and
        /// file name go to ConsoleAppRunner and to the save in StartTests, so the runner reads the
        /// file the UI writes.
        /// </summary>
        private string tempTestConfigurationDirectory = Path.GetTempPath();
        private string consoleAppOutputDirectory;

        private string currentConfigurationFilePath = null;
        private string startStopButtonText = StartTestsText;
        /// <summary>
        /// This stays Undefined until the first run. RunStopTestsExecute treats every state other
        /// than TestsRunning as "start".
        /// </summary>
        private ConsoleAppState consoleAppState = ConsoleAppState.Undefined;
        /// <summary>
        /// Recomputed after each load and each open command from whether the tree has any members.
        /// </summary>
        private bool treePopulated = false;
        /// <summary>
        /// Set to true by a directory load and false by either configuration-file load. It decides
        /// whether WindowTitle shows the folder name or the file name, and it is passed to the save
        /// before a run.
        /// </summary>
        private bool pythonTestsLoaded = false;
        private List<string> ipAddresses = new List<string>();

        private ConsoleAppRunner consoleAppRunner;

        public MainWindowViewModel()
        {
            TreeOverview = new TreeOverviewViewModel(null);
            // This must be assigned before the runner is created below, because the runner
            // receives it as its output location.
            consoleAppOutputDirectory = Path.Combine(InfraConfiguration.ProductDataDirectory, "Log");
            RunStopTestsCommand = new UICommand(RunStopTestsExecute);
            OpenFromDirectoryCommand = new UICommand(OpenFromDirectoryExecute);
            AppendConfigurationFileCommand = new UICommand(AppendConfigurationFileExecute);
            OpenConfigurationFileCommand = new UICommand(OpenConfigurationFileExecute);
            UnSelectAllTreeItemsCommand = new UICommand(UnSelectAllTreeItemsExecute);
            CollapseAllInnerGroupsCommand = new UICommand(CollapseAllInnerGroupsExecute);
            SelectAllTreeItemsCommand = new UICommand(SelectAllTreeItemsExecute);
            ClearOutputCommand = new UICommand(ClearOutputExecute);
            ReloadTestsCommand = new UICommand(ReloadTestsExecute);
            SetOutputWindowFontCommand = new UICommand(SetOutputWindowFontExecute);
            consoleAppRunner = new ConsoleAppRunner(ConsoleAppDirectoryPath, ConsoleAppExecutableFileName,
                tempTestConfigurationDirectory, TempTestConfigurationFileName,
                consoleAppOutputDirectory, ConsoleAppOutputFileName);
            // Runner events are routed into the tree: state changes, a test ending, and the whole
            // run ending.
            consoleAppRunner.TestElementStateChange += TreeOverviewRefreshState;
            consoleAppRunner.TestElementEnded += TreeOverviewRefreshHasBeenRun;
            consoleAppRunner.ConsoleAppEnded += ConsoleAppRunner_ConsoleAppEnded;
            ipAddresses.Add("localhost");
            ipAddresses.Add("192.168.0.1");
            // A saved address that is not one of the two built-in entries is inserted at the front
            // of the list.
            if (!ipAddresses.Contains(Options.IpAddress))
            {
                ipAddresses.Insert(0, Options.IpAddress);
            }
            // The saved address is always in the list at this point, so startup selects it and
            // never changes it.
            IpAddress = ipAddresses[ipAddresses.IndexOf(Options.IpAddress)];
            // BeginInvoke queues the initial load on the current dispatcher, so it runs after the
            // constructor has returned rather than inside it.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => { InitializationDeferred(); }));
        }

        /// <summary>
        /// Chooses one source, in priority order: a command-line configuration file, then a
        /// command-line directory, then the last used source if reopening is enabled and that
        /// source is valid. Errors from any of these loads are shown in a message box.
        /// </summary>
        private void InitializationDeferred()
        {
            try
            {
                if (App.Parameters.ConfigurationFilePath != null)
                {
                    OpenConfigurationFile(App.Parameters.ConfigurationFilePath);
                }
                else if (App.Parameters.DirectoryPath != null)
                {
                    OpenFromDirectory(App.Parameters.DirectoryPath);
                }
                else if (Options.ReopenTestsOnStartUp && Options.LastConfigurationSourceIsValid)
                {
                    if (Options.LastConfigurationSource == ConfigurationSource.File)
                    {
                        OpenConfigurationFile(Options.LastConfigurationFilePath);
                    }
                    else if (Options.LastConfigurationSource == ConfigurationSource.Directory)
                    {
                        OpenFromDirectory(Options.LastDirectoryPath);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Error while reading tests.\r\n" + ex.ToString(),
                    App.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // This sits outside the try, so the saved filter is reapplied even when loading failed
            // or nothing was loaded.
            if (Options.ReaplyFilterOnStartUp)
            {
                FilterTests(Options.LastFilterText);
            }
        }
        #endregion

        #region MainWindow Properties

        public bool TreePopulated
        {
            get { return treePopulated; }
            set
            {
                treePopulated = value;
                OnPropertyChanged("TreePopulated");
            }
        }

        /// <summary>
        /// This and the similar properties below keep no field of their own. They read and write
        /// Options directly and raise a change notification under their own name.
        /// </summary>
        public bool StopOnFirstError
        {
            get { return Options.StopOnFirstError; }
            set
            {
                Options.StopOnFirstError = value;
                OnPropertyChanged("StopOnFirstError");
            }
        }

        public bool AttachDebuggerOnStart
        {
            get { return Options.AttachDebuggerOnStart; }
            set
            {
                Options.AttachDebuggerOnStart = value;
                OnPropertyChanged("AttachDebuggerOnStart");
            }
        }

        public bool AllTestsEligible
        {
            get { return Options.AllTestsEligible; }
            set
            {
                Options.AllTestsEligible = value;
                OnPropertyChanged("AllTestsEligible");
            }
        }

        public bool AutoScroll
        {
            get { return Options.AutoScroll; }
            set
            {
                Options.AutoScroll = value;
                OnPropertyChanged("AutoScroll");
            }
        }

        /// <summary>
        /// The message appears on every assignment, including one that sets the same value again.
        /// </summary>
        public bool WordWrap
        {
            get { return Options.WordWrap; }
            set
            {
                Options.WordWrap = value;
                OnPropertyChanged("WordWrap");

                // Tell user to restart TestsRunnerUI for Word Wrap change to take effect.
                MessageBox.Show("Restart TestsRunnerUI for the change to take effect.",
                                App.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        public bool WindowAlwaysOnTop
        {
            get { return Options.WindowAlwaysOnTop; }
            set
            {
                Options.WindowAlwaysOnTop = value;
                OnPropertyChanged("WindowAlwaysOnTop");
            }
        }

        public bool HideTestMarkers
        {
            get { return Options.HideTestMarkers; }
            set
            {
                Options.HideTestMarkers = value;
                OnPropertyChanged("HideTestMarkers");
            }
        }

        public bool HideExitCodeMessages
        {
            get { return Options.HideExitCodeMessages; }
            set
            {
                Options.HideExitCodeMessages = value;
                OnPropertyChanged("HideExitCodeMessages");
            }
        }

        public bool SkipEmptyLines
        {
            get { return Options.SkipEmptyLines; }
            set
            {
                Options.SkipEmptyLines = value;
                OnPropertyChanged("SkipEmptyLines");
            }
        }

        /// <summary>
        /// WindowTitle is notified too, because the title text depends on this option.
        /// </summary>
        public bool ShowActiveConfigurationFileInWindowTitle
        {
            get { return Options.ShowActiveConfigurationFileInWindowTitle; }
            set
            {
                Options.ShowActiveConfigurationFileInWindowTitle = value;
                OnPropertyChanged("ShowActiveConfigurationFileInWindowTitle");
                OnPropertyChanged("WindowTitle");
            }
        }

        public bool RandomizeTestOrder
        {
            get { return Options.RandomizeTestOrder; }
            set
            {
                Options.RandomizeTestOrder = value;
                OnPropertyChanged("RandomizeTestOrder");
            }
        }

        public string IpAddress
        {
            get { return Options.IpAddress; }
            set
            {
                Options.IpAddress = value;
                OnPropertyChanged("IpAddress");
            }
        }

        public ConsoleAppState ConsoleAppState
        {
            get { return consoleAppState; }
            set
            {
                consoleAppState = value;
                OnPropertyChanged("ConsoleAppState");
            }
        }

        public string StartStopButtonText
        {
            get { return startStopButtonText; }
            set
            {
                startStopButtonText = value;
                OnPropertyChanged("StartStopButtonText");
            }
        }

        /// <summary>
        /// The setter replaces the whole list object. The constructor fills the field directly, so
        /// no notification is raised at startup.
        /// </summary>
        public List<string> IpAddresses
        {
            get { return ipAddresses; }
            set
            {
                ipAddresses = value;
                OnPropertyChanged("IpAddresses");
            }
        }

        public double WindowLeft
        {
            get { return Options.WindowLeft; }
            set
            {
                Options.WindowLeft = value;
                OnPropertyChanged("WindowLeft");
            }
        }

        public double WindowTop
        {
            get { return Options.WindowTop; }
            set
            {
                Options.WindowTop = value;
                OnPropertyChanged("WindowTop");
            }
        }

        public double WindowHeight
        {
            get { return Options.WindowHeight; }
            set
            {
                Options.WindowHeight = value;
                OnPropertyChanged("WindowHeight");
            }
        }

        public double WindowWidth
        {
            get { return Options.WindowWidth; }
            set
            {
                Options.WindowWidth = value;
                OnPropertyChanged("WindowWidth");
            }
        }

        public System.Windows.WindowState WindowState
        {
            get { return Options.WindowState; }
            set
            {
                Options.WindowState = value;
                OnPropertyChanged("WindowState");
            }
        }

        public bool ReopenTestsOnStartUp
        {
            get { return Options.ReopenTestsOnStartUp; }
            set
            {
                Options.ReopenTestsOnStartUp = value;
                OnPropertyChanged("ReopenTestsOnStartUp");
            }
        }

        public bool ReapplyFilterOnStartUp
        {
            get { return Options.ReaplyFilterOnStartUp; }
            set
            {
                Options.ReaplyFilterOnStartUp = value;
                OnPropertyChanged("ReapplyFilterOnStartUp");
            }
        }

        public string OutputFontFamily
        {
            get { return Options.OutputFontFamily; }
            set
            {
                Options.OutputFontFamily = value;
                OnPropertyChanged("OutputFontFamily");
            }
        }

        public double OutputFontSize
        {
            get { return Options.OutputFontSize; }
            set
            {
                Options.OutputFontSize = value;
                OnPropertyChanged("OutputFontSize");
            }
        }

        /// <summary>
        /// Appends only the last path segment in brackets. For example, an active file
        /// "...\suites\smoke.xml" gives "BrimeTor Tests Runner [smoke.xml]", and a Python folder
        /// "...\tests\smoke" gives "BrimeTor Tests Runner [smoke]". With the option off, or with no
        /// source recorded, the plain title is returned.
        /// </summary>
        public string WindowTitle
        {
            get
            {
                string windowTitle = "BrimeTor Tests Runner";
                if (Options.ShowActiveConfigurationFileInWindowTitle)
                {
                    if (!pythonTestsLoaded && currentConfigurationFilePath != null)
                    {
                        string shortName = Path.GetFileName(currentConfigurationFilePath);
                        windowTitle = windowTitle + " [" + shortName + "]";
                    }
                    else if (pythonTestsLoaded && Options.LastDirectoryPath != null)
                    {
                        string shortName = Path.GetFileName(Options.LastDirectoryPath);
                        windowTitle = windowTitle + " [" + shortName + "]";
                    }
                }
                return windowTitle;
            }
        }

        public ICommand OpenFromDirectoryCommand { get; private set; }
        public ICommand AppendConfigurationFileCommand { get; private set; }
        public ICommand OpenConfigurationFileCommand { get; private set; }
        public ICommand RunStopTestsCommand { get; private set; }
        public ICommand UnSelectAllTreeItemsCommand { get; private set; }
        public ICommand CollapseAllInnerGroupsCommand { get; private set; }
        public ICommand SelectAllTreeItemsCommand { get; private set; }
        public ICommand ClearOutputCommand { get; private set; }
        public ICommand ReloadTestsCommand { get; private set; }
        public ICommand SetOutputWindowFontCommand { get; private set; }

        public TreeOverviewViewModel TreeOverview { get; private set; }
        public ConsoleAppRunner ConsoleAppRunner
        {
            get { return consoleAppRunner; }
        }

        /// <summary>
        /// Raised when output is cleared by command and at the start of every run.
        /// </summary>
        public event OutputClearEventHandler OutputClearEvent;
        /// <summary>
        /// Raised after every reload attempt, including one that failed inside its try.
        /// </summary>
        public event EventHandler ReapplyFilter;
        /// <summary>
        /// Raised after each successful directory or configuration-file load, so listeners can
        /// update the traits filter's visibility.
        /// </summary>
        public event EventHandler ReapplyTraitsFilterVisibility;
        #endregion

        #region UIViewModel Overrides

        public override void Dispose()
        {
            // Only the two tree-update handlers are detached here before the base disposal.
            ConsoleAppRunner.TestElementStateChange -= TreeOverviewRefreshState;
            ConsoleAppRunner.TestElementEnded -= TreeOverviewRefreshHasBeenRun;
            base.Dispose();
        }

        #endregion

        #region Filtering

        /// <summary>
        /// The text is saved so that InitializationDeferred can reapply it at the next startup.
        /// FilterTraits passes true to filter by traits instead, and it saves nothing.
        /// </summary>
        public void FilterTests(string filter)
        {
            TreeOverview.FilterMembers(filter);
            Options.LastFilterText = filter;
        }

        public void FilterTraits(string filter)
        {
            TreeOverview.FilterMembers(filter, true);
        }

        #endregion

        #region Open Files

        /// <summary>
        /// Searches every subfolder for .py entries. When none are found, it shows an error and
        /// leaves the current tree, source settings and title unchanged. When some are found, it
        /// clears the tree before rebuilding, selects every item, and records the directory as the
        /// last source.
        /// </summary>
        private void OpenFromDirectory(string directoryPath)
        {
            // Throws for a missing or inaccessible folder; the command handler, startup and reload
            // catch that.
            string[] files = Directory.GetFileSystemEntries(directoryPath, "*.py", System.IO.SearchOption.AllDirectories);
            if (files == null || files.Length == 0)
            {
                MessageBox.Show(
                    "Path: " + directoryPath + " does not contain any Python scripts.",
                    App.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            TreeOverview.Members.Clear();
            TreeOverview.RebuildTreeFromPythonDirectory(directoryPath);
            TreePopulated = TreeOverview.Members.Count > 0;
            TreeOverview.SelectAllTreeItems();
            Options.LastDirectoryPath = directoryPath;
            Options.LastConfigurationSource = ConfigurationSource.Directory;
            pythonTestsLoaded = true;
            if (ReapplyTraitsFilterVisibility != null) ReapplyTraitsFilterVisibility(null, null);
            OnPropertyChanged("WindowTitle");
        }
        /// <summary>
        /// Unlike OpenConfigurationFile, this does not clear the tree before rebuilding, and it
        /// neither updates TreePopulated nor notifies WindowTitle. The command handler recomputes
        /// TreePopulated afterwards.
        /// </summary>
        private void AppendConfigurationFile(string pathFile)
        {
            if (!File.Exists(pathFile))
            {
                MessageBox.Show(
                    "Configuration file " + pathFile + " does not exist.",
                    App.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The path fields are assigned only after the rebuild succeeds. If it throws,
            // currentConfigurationFilePath still names the previous file, which the command
            // handler relies on.
            TreeOverview.RebuildTree(pathFile);
            currentConfigurationFilePath = pathFile;
            Options.LastConfigurationFilePath = pathFile;
            Options.LastConfigurationSource = ConfigurationSource.File;
            pythonTestsLoaded = false;
            if (ReapplyTraitsFilterVisibility != null) ReapplyTraitsFilterVisibility(null, null);
        }
        /// <summary>
        /// A missing file leaves the tree untouched. An existing file replaces the whole tree, and
        /// on success it becomes the current file and the last source.
        /// </summary>
        private void OpenConfigurationFile(string pathFile)
        {
            if (!File.Exists(pathFile))
            {
                MessageBox.Show(
                    "Configuration file " + pathFile + " does not exist.",
                    App.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The tree is emptied before the rebuild. If the rebuild then throws, the tree is left
            // without the previous tests.
            TreeOverview.Members.Clear();
            TreeOverview.RebuildTree(pathFile);
            currentConfigurationFilePath = pathFile;
            Options.LastConfigurationFilePath = pathFile;
            Options.LastConfigurationSource = ConfigurationSource.File;
            pythonTestsLoaded = false;
            TreePopulated = TreeOverview.Members.Count > 0;
            if (ReapplyTraitsFilterVisibility != null) ReapplyTraitsFilterVisibility(null, null);
            OnPropertyChanged("WindowTitle");
        }
        #endregion
        #region Tests Run

        /// <summary>
        /// Within this class, this is the only place that moves the state out of TestsRunning, so
        /// the Run/Stop button keeps acting as Stop until the runner reports that it has finished.
        /// </summary>
        private void ConsoleAppRunner_ConsoleAppEnded(object sender, EventArgs e)
        {
            ConsoleAppState = ConsoleAppState.TestsFinished;
            StartStopButtonText = StartTestsText;
            TaskbarButton.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.NoProgress);
        }
        #endregion

        #region Event Handlers

        private void OnOutputClear()
        {
            if (OutputClearEvent != null)
                OutputClearEvent(this, EventArgs.Empty);
        }

        #endregion

        #region Command Handlers

        private void OpenFromDirectoryExecute()
        {
            string initialPath = Options.GetInitialDirectoryPath(ConfigurationSource.Directory);
            CommonOpenFileDialog commonOpenFileDialog = new CommonOpenFileDialog
            {
                IsFolderPicker = true,
                Multiselect = false,
                InitialDirectory = initialPath
            };
            CommonFileDialogResult commonFileDialogResult = commonOpenFileDialog.ShowDialog();
            // A cancelled dialog or an empty folder name skips loading. TreePopulated is still
            // recomputed afterwards.
            if (commonFileDialogResult == CommonFileDialogResult.Ok && !String.IsNullOrWhiteSpace(commonOpenFileDialog.FileName))
            {
                try
                {
                    using (new WaitCursor())
                    {
                        OpenFromDirectory(commonOpenFileDialog.FileName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        "Error while reading tests.\r\n" + ex.ToString(),
                        App.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            TreePopulated = TreeOverview.Members.Count > 0;
        }

        private void AppendConfigurationFileExecute()
        {
            string initialPath = Options.GetInitialDirectoryPath(ConfigurationSource.File);
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Title = "Select Test Configuration File",
                DefaultExt = "xml",
                Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*",
                InitialDirectory = initialPath
            };

            bool? result = openFileDialog.ShowDialog();
            if (result == true)
            {
                try
                {
                    using (new WaitCursor())
                    {
                        AppendConfigurationFile(openFileDialog.FileName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        "Error reading configuration file.\r\n" + ex.ToString(),
                        App.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                    // Because a failed append leaves currentConfigurationFilePath on the earlier
                    // file, this re-appends that earlier file after the error.
                    if (currentConfigurationFilePath != null)
                    {
                        AppendConfigurationFile(currentConfigurationFilePath);
                    }
                }
            }
            TreePopulated = TreeOverview.Members.Count > 0;
        }

        private void OpenConfigurationFileExecute()
        {
            string initialPath = Options.GetInitialDirectoryPath(ConfigurationSource.File);
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Title = "Select Test Configuration File",
                DefaultExt = "xml",
                Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*",
                InitialDirectory = initialPath
            };

            bool? result = openFileDialog.ShowDialog();
            if (result == true)
            {
                try
                {
                    using (new WaitCursor())
                    {
                        OpenConfigurationFile(openFileDialog.FileName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        "Error reading configuration file.\r\n" + ex.ToString(),
                        App.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                    // The failed open has already cleared the tree. Since
                    // currentConfigurationFilePath was not updated, reopening it brings back the
                    // tests that were shown before the attempt.
                    if (currentConfigurationFilePath != null)
                    {
                        OpenConfigurationFile(currentConfigurationFilePath);
                    }
                }
            }
            TreePopulated = TreeOverview.Members.Count > 0;
        }

        private void RunStopTestsExecute()
        {
            if (ConsoleAppState == ConsoleAppState.TestsRunning)
            {
                StopTests();
            }
            else
            {
                StartTests();
            }
        }

        private void UnSelectAllTreeItemsExecute()
        {
            TreeOverview.UnSelectAllTreeItems();
        }

        private void SelectAllTreeItemsExecute()
        {
            TreeOverview.SelectAllTreeItems();
        }

        private void CollapseAllInnerGroupsExecute()
        {
            TreeOverview.CollapseAllInnerGroups();
        }

        private void ClearOutputExecute()
        {
            OnOutputClear();
        }

        private void ReloadTestsExecute()
        {
            // The path of the last source is validated: the file for a file source, else the directory.
            if (Options.LastConfigurationSource == ConfigurationSource.File
                ? !File.Exists(Options.LastConfigurationFilePath)
                : !Options.LastDirectoryPathIsValid)
            {
                MessageBox.Show(
                   "The last configuration file or directory was not found.",
                   App.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            try
            {
                if (Options.LastConfigurationSource == ConfigurationSource.File)
                {
                    OpenConfigurationFile(Options.LastConfigurationFilePath);
                }
                else if (Options.LastConfigurationSource == ConfigurationSource.Directory)
                {
                    OpenFromDirectory(Options.LastDirectoryPath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Error while reading tests.\r\n" + ex.ToString(),
                    App.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // The filter is reapplied whether or not the reload succeeded, so the visible tree
            // matches the current filter text.
            if (ReapplyFilter != null) ReapplyFilter(null, null);
        }

        private void SetOutputWindowFontExecute()
        {
            // The dialog is a Windows Forms one. It is seeded with the saved family and size,
            // which the constructor used here treats as points.
            System.Drawing.Font screenFont = new System.Drawing.Font(
                Options.OutputFontFamily, (float)Options.OutputFontSize);

            System.Windows.Forms.FontDialog fontDialog = new System.Windows.Forms.FontDialog
            {
                AllowScriptChange = false,
                ShowApply = false,
                ShowEffects = false,
                ShowColor = false,
                ShowHelp = false,
                Font = screenFont
            };

            System.Windows.Forms.DialogResult dialogResult = fontDialog.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // The values are stored through the properties rather than Options directly, so
                // bound views receive change notifications for the new font.
                OutputFontFamily = fontDialog.Font.FontFamily.Name;
                OutputFontSize = fontDialog.Font.Size;
            }
        }
        private void TreeOverviewRefreshState(object sender, TestElementStateChangedEventArgs e)
        {
            // Runner events carry a test identifier. The tree locates the matching element and
            // applies the new state to it.
            TreeOverview.RefreshTreeElementState(e.TestIdentifier, e.NewTestState);
        }

        private void TreeOverviewRefreshHasBeenRun(object sender, TestElementEndedEventArgs e)
        {
            TreeOverview.RefreshTreeElementHasBeenRun(e.TestIdentifier);
        }
        #endregion

        #region TestRun Control Methods

        private void StartTests()
        {
            // The output folder is created before the empty-tree check, so it exists even when the
            // run is refused.
            DirectoryTools.EnsureDirectoryExists(consoleAppOutputDirectory);
            // With an empty tree, the run is refused and the state, button text and taskbar stay
            // as they were.
            if (!TreeOverview.Members.Any())
            {
                MessageBox.Show(
                    "There are no tests to run.",
                    App.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            ConsoleAppState = ConsoleAppState.TestsRunning;
            StartStopButtonText = StopTestsText;
            TaskbarButton.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.Normal);
            OnOutputClear();

            var serviceLocator = ServiceLocator.Current;
            var testIndexProvider = serviceLocator.GetInstance<TestIndexProvider>();
            // Before each run, the shared index provider, the previous results in the tree and the
            // tree's index order are all reset, in that order.
            testIndexProvider.Clear();
            TreeOverview.ClearTestResults();
            // Renumbering comes before the save. Identifier equality includes IndexOrder, so
            // identifiers compared across a renumbering can differ.
            TreeOverview.SetIndexOrder();

            string configurationFileToRun = Path.Combine(tempTestConfigurationDirectory, TempTestConfigurationFileName);
            // pythonTestsLoaded tells the save which kind of source the tree came from.
            TreeOverview.SaveTreeOverviewToConfigurationFile(configurationFileToRun, pythonTestsLoaded);
            // The runner works on its own thread. The UI learns the outcome only through the
            // runner's events, and ConsoleAppEnded ends the run state.
            consoleAppRunner.RunConsoleAppInSeparateThread();
        }

        /// <summary>
        /// Signals the interruption event and disposes only this local handle. ConsoleAppState
        /// stays TestsRunning, so pressing the button again calls StopTests again until
        /// ConsoleAppEnded fires.
        /// </summary>
        private void StopTests()
        {
            EventWaitHandle interruptionEvent = InterruptionEventHelper.GetInterruptionEventHandle();
            interruptionEvent.Set();
            interruptionEvent.Dispose();
            StartStopButtonText = StoppingTestsText;
            TaskbarButton.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.NoProgress);
        }
        #endregion
    }
}
