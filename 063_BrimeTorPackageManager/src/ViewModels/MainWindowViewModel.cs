using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using BrimeTor.Common.CSharp.Utilities;
using System.Threading.Tasks;
using BrimeTor.PackageManager.Common;
using BrimeTor.PackageManager.Model;
using BrimeTor.PackageManager.Tools;
using BrimeTor.PackageManager.Views;
using UnifiedUI.Controls;

namespace BrimeTor.PackageManager.ViewModels
{
    /// <summary>
    /// This is the view model of the main window
    /// </summary>
    public class MainWindowViewModel : ViewModel
    {
        private readonly EdmFileConfigManager configManager = new EdmFileConfigManager();
        private readonly BrimeTorPackageReader brimeTorPackageReader;
        private readonly PipCommandLineService pipCommandLine = new PipCommandLineService();
        private ObservableCollection<Package> availablePackages;
        private ObservableCollection<Package> installedPackages;
        private SelectedPackageVersionViewModel selectedInstalledPackageVersionViewModel;
        private SelectedPackageVersionViewModel selectedAvailablePackageVersionViewModel;
        /// <summary>
        /// A list of all licenses with a checkbox to show if it is selected.
        /// </summary>
        public ObservableCollection<LicenseTypeViewModel> Licenses { get; } = new ObservableCollection<LicenseTypeViewModel>();

        private string searchAvailable;

        private string searchInstalled;

        private bool commandBusy;

        private bool isDowngraded;

        private ListType selectedList;

        public EdmCommandLineService EdmCommandLineService { get; }

        public ICollectionView AvailablePackagesView { get; }

        public ICollectionView InstalledPackagesView { get; }

        public ObservableCollection<string> Environments { get; } = new ObservableCollection<string>();

        private string selectedEnvironment;

        public string SelectedEnvironment
        {
            get => selectedEnvironment;
            set
            {
                selectedEnvironment = value;
                OnPropertyChanged("SelectedEnvironment");
                // Every assignment reloads the packages, even when the same environment is set
                // again. LoadPackages returns immediately for null.
                LoadPackages();
            }
        }

        /// <summary>
        /// This indicates if any of the library licenses were changed by the user.
        /// </summary>
        public bool LicenseCheckedChanged { get; set; } = false;

        /// <summary>
        /// The command to show the info dialog
        /// </summary>
        public Command InfoCommand { get; }

        /// <summary>
        /// This command updates the selected package to the version that is selected in the package list.
        /// </summary>
        public Command UpdatePackageCommand { get; }

        /// <summary>
        /// This command installs the selected package with the version that is selected in the package list.
        /// 
        /// </summary>
        public Command InstallPackageCommand { get; }

        /// <summary>
        /// This command uninstalls the selected package.
        /// </summary>
        public Command UninstallPackageCommand { get; }

        /// <summary>
        /// This command clears the search / filter of the installed or available packages.
        /// </summary>
        public Command ClearSearchCommand { get; }

        /// <summary>
        /// This command refreshes the installed and available packages.
        /// </summary>
        public Command RefreshCommand { get; }
        public Command RefreshIfLicenseChangedCommand { get; }

        /// <summary>
        /// The command to create a new environment
        /// </summary>
        public Command CreateEnvironmentCommand { get; }

        /// <summary>
        /// The command to remove the selected environment
        /// </summary>
        public Command RemoveEnvironmentCommand { get; }

        /// <summary>
        /// The main window view model constructor is where the basic view model objects and event handlers are initialized.
        /// Specialized methods are used for larger tasks.
        /// </summary>
        public MainWindowViewModel()
        {
            SelectedInstalledPackageVersionViewModel = new SelectedPackageVersionViewModel();
            SelectedAvailablePackageVersionViewModel = new SelectedPackageVersionViewModel();
            InstalledPackages = new ObservableCollection<Package>();
            AvailablePackages = new ObservableCollection<Package>();
            // The service is given the same collection instances that the views below wrap.
            // Packages it adds or clears show up in the UI without reassigning these properties.
            EdmCommandLineService = new EdmCommandLineService(InstalledPackages, AvailablePackages);
            brimeTorPackageReader = new BrimeTorPackageReader();
            InfoCommand = Command.CreateMethodCommand("InfoCommand", ShowInfo);
            ClearSearchCommand = Command.CreateMethodCommand("ClearSearchCommand", ClearSearch);
            UpdatePackageCommand = Command.CreateMethodCommand("UpdatePackageCommand", UpdatePackage, UpdatePackageCommandCanExecute);
            InstallPackageCommand = Command.CreateMethodCommand("InstallPackageCommand", InstallPackage, InstallPackageCommandCanExecute);
            UninstallPackageCommand = Command.CreateMethodCommand("UninstallPackageCommand", UninstallPackage, UninstallPackageCommandCanExecute);
            RefreshCommand = Command.CreateMethodCommand("RefreshCommand", Refresh, () => !CommandBusy);
            // This only reloads when a licence checkbox changed since the last reload. Otherwise
            // it does nothing.
            RefreshIfLicenseChangedCommand = Command.CreateMethodCommand("RefreshCommand", RefreshIfChanged, () => !CommandBusy);
            CreateEnvironmentCommand = Command.CreateMethodCommand("CreateEnvironmentCommand", CreateEnvironment, () => !CommandBusy);
            // The environment named by the DefaultEnvironment app setting can never be removed
            // through this command.
            RemoveEnvironmentCommand = Command.CreateMethodCommand("RemoveEnvironmentCommand", RemoveEnvironment, () => !CommandBusy && SelectedEnvironment != DefaultEnvironment);

            // The default view is shared by every binding to this collection, so the filter and
            // sort set here apply wherever the collection is bound.
            AvailablePackagesView = CollectionViewSource.GetDefaultView(AvailablePackages);
            // An empty search string matches every package, so the list starts unfiltered. The
            // match is case-sensitive, so "num" does not match "NumPy".
            AvailablePackagesView.Filter = item => ((Package)item).Name.Contains(SearchAvailable);
            AvailablePackagesView.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            // This must come after the view is created, because the SearchAvailable setter calls
            // AvailablePackagesView.Refresh().
            SearchAvailable = "";

            InstalledPackagesView = CollectionViewSource.GetDefaultView(InstalledPackages);
            // An empty search string matches every package, so the list starts unfiltered. The
            // match is case-sensitive.
            InstalledPackagesView.Filter = item => ((Package)item).Name.Contains(SearchInstalled);
            InstalledPackagesView.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            // This must come after InstalledPackagesView exists, because the setter refreshes that
            // view.
            SearchInstalled = "";

            SelectedList = ListType.None;
            SelectedAvailablePackageVersionViewModel.PropertyChanged += SelectedAvailablePackageVersion_PropertyChanged;
            SelectedInstalledPackageVersionViewModel.PropertyChanged += SelectedInstalledPackageVersion_PropertyChanged;

            // The stale lock is removed before any EDM command runs. Otherwise the first
            // environment load could be blocked by it.
            EnsureEdmIsUnlocked();
            // One view model is created for each LicenseType value. This has to happen before
            // SubscribeToLicenseCheckedChanged, which only hooks up the items already present.
            UpdateLicensesFromConfiguration(configManager);
            SubscribeToLicenseCheckedChanged();
        }

        /// <summary>
        /// True if the current installed package was downgraded
        /// </summary>
        public bool IsDowngraded
        {
            get => isDowngraded;
            set => SetProperty(nameof(IsDowngraded), value, ref isDowngraded);
        }

        public string SearchAvailable
        {
            get => searchAvailable;
            set
            {
                SetProperty(nameof(SearchAvailable), value, ref searchAvailable);
                AvailablePackagesView.Refresh();
            }
        }

        public string SearchInstalled
        {
            get => searchInstalled;
            set
            {
                SetProperty(nameof(SearchInstalled), value, ref searchInstalled);
                InstalledPackagesView.Refresh();
            }
        }

        /// <summary>
        /// Indicator if the view model is busy executing a command. 
        /// The main window uses this flag to start the busy indicator
        /// and to disable input on the window.
        /// </summary>
        public bool CommandBusy
        {
            get => commandBusy;
            set
            {
                SetProperty(nameof(CommandBusy), value, ref commandBusy);
                InstallPackageCommand.RaiseCanExecuteChanged();
                UninstallPackageCommand.RaiseCanExecuteChanged();
                UpdatePackageCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// This is the view model of the three left columns 
        /// showing details about the currently selected installed package.
        /// </summary>
        public SelectedPackageVersionViewModel SelectedInstalledPackageVersionViewModel
        {
            get => selectedInstalledPackageVersionViewModel;
            set => SetProperty(nameof(SelectedInstalledPackageVersionViewModel), value, ref selectedInstalledPackageVersionViewModel);
        }

        /// <summary>
        /// This is the view model of the three right columns 
        /// showing details about the currently selected available package.
        /// </summary>
        public SelectedPackageVersionViewModel SelectedAvailablePackageVersionViewModel
        {
            get => selectedAvailablePackageVersionViewModel;
            set => SetProperty(nameof(SelectedAvailablePackageVersionViewModel), value, ref selectedAvailablePackageVersionViewModel);
        }

        /// <summary>
        /// All available packages
        /// 
        /// This list is the master list. 
        /// </summary>
        public ObservableCollection<Package> AvailablePackages
        {
            get => availablePackages;
            set => SetProperty(nameof(AvailablePackages), value, ref availablePackages);
        }

        /// <summary>
        /// All installed packages
        /// </summary>
        public ObservableCollection<Package> InstalledPackages
        {
            get => installedPackages;
            set => SetProperty(nameof(InstalledPackages), value, ref installedPackages);
        }

        /// <summary>
        /// Holds the current output lines of the EDM or PIP command that is currently executing
        /// </summary>
        public ObservableCollection<string> CmdOutput => EdmCommandLineService.CommandOutput;

        /// <summary>
        /// Indicates which list is currently selected by the user.
        /// </summary>
        public ListType SelectedList
        {
            get => selectedList;
            set => SetProperty(nameof(SelectedList), value, ref selectedList);
        }
        private string DefaultEnvironment => System.Configuration.ConfigurationManager.AppSettings["DefaultEnvironment"];
        private void SubscribeToLicenseCheckedChanged()
        {
            foreach (var license in Licenses)
            {
                // Any property change on a licence item marks the set as changed, not only the
                // checkbox. RefreshIfChanged resets the flag after it reloads.
                license.PropertyChanged += (sender, e) => LicenseCheckedChanged = true;
            }
        }

        private void UpdateLicensesFromConfiguration(EdmFileConfigManager configManager)
        {
            foreach (var licenseType in Enum.GetValues(typeof(LicenseType)).Cast<LicenseType>())
            {
                Licenses.Add(new LicenseTypeViewModel(licenseType, configManager));
            }
        }

        /// <summary>
        /// Reads all environments and packages from `edm env list`
        /// </summary>
        public void LoadEnvironments(string selectEnvironment = null)
        {
            // The searches are cleared first so that the reloaded lists are not shown through an
            // old filter.
            ClearSearch(ListType.Available);
            ClearSearch(ListType.Installed);

            Environments.Clear();
            foreach (var env in EdmCommandLineService.LoadEnvironments())
            {
                Environments.Add(env);
            }

            selectEnvironment = selectEnvironment ?? DefaultEnvironment;
            // If the requested environment does not exist, the first listed one is used. With no
            // environments at all this is null, and no packages are loaded.
            SelectedEnvironment = Environments.Contains(selectEnvironment) ? selectEnvironment : Environments.FirstOrDefault();
        }

        /// <summary>
        /// Load the available packages, this will
        /// also load installed packages, but e.g. uses mostRecentPackageVersionCached for brimetor packages
        /// </summary>
        private async void LoadPackages()
        {
            // There is nothing to load when no environment is selected, for example when EDM lists
            // none.
            if (SelectedEnvironment != null)
            {
                await App.StartTask(() =>
                {
                    try
                    {
                        // Busy is set inside the task and reset in finally, so the window is
                        // unlocked again even if loading throws.
                        CommandBusy = true;
                        EdmCommandLineService.LoadPackages(SelectedEnvironment);
                        // The BrimeTor package is appended after the EDM packages have been
                        // loaded. Loading the EDM packages first means it is not dropped by that
                        // reload.
                        AddBrimeTorPackages();
                    }
                    finally
                    {
                        CommandBusy = false;
                    }
                });
            }
        }

        /// <summary>
        /// This method calls the packages menu again to load the packages a second
        /// time. In this second attempt the internet availability is checked
        /// again and, therefore, it is possible to load the most recent versions
        /// of the available packages. The search fields are cleared.
        /// </summary>
        public async Task RefreshPackages()
        {
            ClearSearch(ListType.Available);
            ClearSearch(ListType.Installed);
            await App.StartTask(() =>
            {
                try
                {
                    CommandBusy = true;
                    EdmCommandLineService.RefreshPackages(SelectedEnvironment);
                    AddBrimeTorPackages();
                }
                finally
                {
                    CommandBusy = false;
                }
            });

            // The selection is reset because the package objects were replaced by the reload. This
            // disables the install, update and uninstall commands until the user selects again.
            SelectedList = ListType.None;
        }

        private void AddBrimeTorPackages()
        {
            var package = brimeTorPackageReader.ReadBrimeTorPackage(SelectedEnvironment);

            // The reader returns null when the environment has no BrimeTor package, and then
            // nothing is added.
            if (package is object)
            {
                // The installed collection is bound to the UI, so the add is run through the
                // dispatcher instead of on the task's thread.
                Application.Current.Dispatcher.Invoke(delegate { InstalledPackages.Add(package); });
            }
        }

        /// <summary>
        /// Refresh the Window
        /// </summary>
        public void Refresh()
        {
            LoadEnvironments(SelectedEnvironment);
        }

        /// <summary>
        /// Refresh the Window, if the license checkboxes were changed
        /// </summary>
        public void RefreshIfChanged()
        {
            if (LicenseCheckedChanged) {
                LicenseCheckedChanged = false;
                LoadEnvironments(SelectedEnvironment);
            }
        }

        /// <summary>
        /// This method creates a new environment with modal modus
        /// in a dialog window.
        /// </summary>
        private void CreateEnvironment()
        {
            var viewModel = new CreateEnvironmentViewModel(EdmCommandLineService);

            var view = new CreateEnvironmentWindow(viewModel);
            view.ShowDialog();

            // reload the environments if a new one was created
            if (viewModel.EnvironmentCreated)
            {
                // The new environment is selected after the reload, which in turn loads its
                // packages.
                LoadEnvironments(viewModel.EnvironmentName);
            }
        }

        /// <summary>
        /// This method removes the selected environment
        /// after the user has confirmed it.
        /// </summary>
        private async void RemoveEnvironment()
        {
            if (UUIMessageBox.Show("Do you want to remove the environment '" + SelectedEnvironment + "'?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                await App.StartTask(() =>
                {
                    try
                    {
                        CommandBusy = true;
                        EdmCommandLineService.RemoveEnvironment(SelectedEnvironment);
                    }
                    finally
                    {
                        CommandBusy = false;
                    }
                });

                // Passing null selects the default environment again, because the removed one no
                // longer exists.
                LoadEnvironments(null);
            }
        }


        public void CheckNetworkAvailibility()
        {
            NetworkDisconnectedWindow view;
            // The dialog is shown again until the network comes back or the user picks Continue.
            // Exit shuts the application down, and any other answer repeats the check.
            while (!NetworkTools.IsInternetAvailable())
            {
                view = new NetworkDisconnectedWindow();
                view.ShowDialog();
                if (view.Answer == NetworkDisconnectedWindowAnswer.Continue)
                    break;

                if (view.Answer == NetworkDisconnectedWindowAnswer.Exit)
                {
                    Application.Current.Shutdown();
                    break;
                }
            }
        }

        private void ClearSearch(object listType)
        {
            // The parameter is an object because this is also the handler of ClearSearchCommand,
            // which passes the list type as the command parameter.
            var currentListType = (ListType)listType;
            if (currentListType == ListType.Available)
                SearchAvailable = "";
            else if (currentListType == ListType.Installed)
                SearchInstalled = "";
        }

        private void SelectedInstalledPackageVersion_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The flag is reset on every change, so it is only true while the current selection is
            // older than the installed version.
            IsDowngraded = false;
            if (SelectedList != ListType.Installed)
                SelectedList = ListType.Installed;

            if (SelectedInstalledPackageVersionViewModel.SelectedPackage != null)
            {
                // With a single version there is nothing to downgrade to.
                if (SelectedInstalledPackageVersionViewModel.SelectedPackage.Versions.Count > 1)
                {
                    var selectedIndex =
                        SelectedInstalledPackageVersionViewModel.SelectedPackage.Versions.FindIndex(
                            v => v.VersionNumber ==
                                 SelectedInstalledPackageVersionViewModel.SelectedPackageVersion.VersionNumber);
                    var installedIndex =
                        SelectedInstalledPackageVersionViewModel.SelectedPackage.Versions.FindIndex(
                            v => v.VersionNumber ==
                                 SelectedInstalledPackageVersionViewModel.SelectedPackage.InstalledPackageVersion
                                     .VersionNumber);
                    // The version list is ordered newest first, so a higher index means an older
                    // version. Example: versions [3.0, 2.0, 1.0] with 2.0 installed (index 1) and
                    // 1.0 selected (index 2) counts as a downgrade. FindIndex yields -1 when a
                    // version is missing.
                    if (selectedIndex > installedIndex)
                    {
                        IsDowngraded = true;
                    }
                }
            }
        }

        private void SelectedAvailablePackageVersion_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Touching either detail panel switches the active list. The CanExecute checks depend
            // on this.
            if (SelectedList != ListType.Available)
                SelectedList = ListType.Available;
        }

        /// <summary>
        /// This method updates the can execute property of the uninstall package command.
        /// </summary>
        private bool UninstallPackageCommandCanExecute()
        {
            // Uninstall is only offered for an installed package that allows it, while the
            // installed list is active.
            return SelectedList == ListType.Installed
&& SelectedInstalledPackageVersionViewModel.SelectedPackage != null
&& SelectedInstalledPackageVersionViewModel.SelectedPackage.IsInstalled
&& SelectedInstalledPackageVersionViewModel.SelectedPackage.CanUninstall
&& !CommandBusy;
        }

        /// <summary>
        /// This method updates the can execute property of the install package command.
        /// </summary>
        private bool InstallPackageCommandCanExecute()
        {
            // Install is only offered for packages from the available list that are not installed
            // yet.
            return SelectedList == ListType.Available
                && SelectedAvailablePackageVersionViewModel.SelectedPackage != null
                && !SelectedAvailablePackageVersionViewModel.SelectedPackage.IsInstalled
                && !CommandBusy;
        }

        /// <summary>
        /// This method updates the can execute property of the update package command.
        /// </summary>
        private bool UpdatePackageCommandCanExecute()
        {
            if (SelectedInstalledPackageVersionViewModel.SelectedPackage != null &&
                SelectedList != ListType.Available && !CommandBusy &&
                SelectedInstalledPackageVersionViewModel.SelectedPackage.IsInstalled)
            {
                // With no explicit version chosen, update means "to latest", so it is offered only
                // when the installed version is not the most recent. With a version chosen, it is
                // offered when that version is not the installed one.
                if (!SelectedInstalledPackageVersionViewModel.IsVersionSelected)
                    return SelectedInstalledPackageVersionViewModel.SelectedPackage.IsMostRecent != true;

                return SelectedInstalledPackageVersionViewModel.SelectedPackageVersion.IsInstalled != true;
            }
            return false;
        }

        /// <summary>
        /// This method is called when the user clicks on info button.
        ///
        /// It calls a dialog window that displays the application name and version
        /// as well as the list of contained libraries and their licenses.
        /// </summary>
        private void ShowInfo()
        {
            var view = new AboutDialog();
            view.DataContext = new AboutDialogViewModel();
            view.ShowDialog();
        }

        /// <summary>
        /// This method handles the user interaction for uninstalling a package.
        /// </summary>
        private async void UninstallPackage()
        {
            CommandBusy = true;
            string packageName;
            try
            {
                // The first call, with false, only produces the report shown for confirmation. The
                // second call, with true, performs the uninstall.
                var report = await App.StartTask(() =>
                {
                    return EdmCommandLineService.UninstallPackage(SelectedInstalledPackageVersionViewModel.SelectedPackage, false, SelectedEnvironment);
                });

                var view = new ConfirmActionWindow
                {
                    DataContext = new ConfirmActionViewModel(report,
                        "You are uninstalling: " + SelectedInstalledPackageVersionViewModel.SelectedPackage.Name)
                };
                view.ShowDialog();
                // Declining returns here. The finally block still clears the busy flag.
                if (view.Result != MessageBoxResult.Yes) return;
                await App.StartTask(() =>
                {
                    return EdmCommandLineService.UninstallPackage(SelectedInstalledPackageVersionViewModel.SelectedPackage, true, SelectedEnvironment);
                });

                // The name is taken before the refresh, because RefreshPackages replaces the
                // package objects and resets the selection.
                packageName = SelectedInstalledPackageVersionViewModel.SelectedPackage.Name;

                await RefreshPackages();

                // After uninstalling, the package is looked up in the available list so that it
                // stays selected there.
                Package package = AvailablePackages.FirstOrDefault(p => p.Name == packageName);
                if (package?.Name != null)
                {
                    SelectedAvailablePackageVersionViewModel.SelectedPackage = package;
                    PackageChanged?.Invoke(this, new PackageChangedEventArgs(ListType.Available, package));
                }
            }
            finally
            {
                CommandBusy = false;
            }
        }

        public event System.EventHandler<PackageChangedEventArgs> PackageChanged;

        private const string ConflictingRequirementsToken = "Conflicting requirements:";

        private async void InstallPackage()
        {
            // When a specific version is selected, that path is taken. InstallPackageVersion
            // manages the busy flag itself.
            if (SelectedAvailablePackageVersionViewModel.IsVersionSelected)
            {
                InstallPackageVersion();
                return;
            }

            CommandBusy = true;

            string packageName;
            try
            {
                var report = await App.StartTask(() =>
                {
                    // This first pass, with false, yields the report for the confirmation dialog.
                    // The real install only runs after the user answers Yes.
                    return EdmCommandLineService.InstallPackageVersion(SelectedAvailablePackageVersionViewModel.SelectedPackage, SelectedAvailablePackageVersionViewModel.SelectedPackage.MostRecentPackageVersion, false, SelectedEnvironment);
                });

                // Check if we have a conflicting requirement
                if (EdmCommandLineService.CurrentCommandOutputPlain.Contains(ConflictingRequirementsToken))
                {
                    ShowVersionConflictWindow(EdmCommandLineService.CurrentCommandOutputPlain);
                    return;
                }
                var view = new ConfirmActionWindow
                {
                    DataContext = new ConfirmActionViewModel(report,
                        "You are installing: " + SelectedAvailablePackageVersionViewModel.SelectedPackage.Name)
                };
                view.ShowDialog();
                if (view.Result != MessageBoxResult.Yes) return;
                await App.StartTask(() =>
                {
                    return EdmCommandLineService.InstallPackageVersion(SelectedAvailablePackageVersionViewModel.SelectedPackage, SelectedAvailablePackageVersionViewModel.SelectedPackage.MostRecentPackageVersion, true, SelectedEnvironment);
                });

                // The name is captured before the refresh, because the refresh replaces the
                // package objects.
                packageName = SelectedAvailablePackageVersionViewModel.SelectedPackage.Name;

                await RefreshPackages();

                // After installing, the package is selected in the installed list and
                // PackageChanged lets the view scroll to it.
                Package package = InstalledPackages.FirstOrDefault(p => p.Name == packageName);
                if (package?.Name != null)
                {
                    SelectedInstalledPackageVersionViewModel.SelectedPackage = package;
                    PackageChanged?.Invoke(this, new PackageChangedEventArgs(ListType.Installed, package));
                }
            }
            finally
            {
                CommandBusy = false;
            }
        }

        private async void InstallPackageVersion()
        {
            CommandBusy = true;
            string packageName;
            try
            {
                var report = await App.StartTask(() =>
                {
                    return EdmCommandLineService.InstallPackageVersion(SelectedAvailablePackageVersionViewModel.SelectedPackage, SelectedAvailablePackageVersionViewModel.SelectedPackageVersion, false, SelectedEnvironment);
                });

                // Check if we have a conflicting requirement
                if (EdmCommandLineService.CurrentCommandOutputPlain.Contains(ConflictingRequirementsToken))
                {
                    ShowVersionConflictWindow(EdmCommandLineService.CurrentCommandOutputPlain);
                    return;
                }
                var view = new ConfirmActionWindow
                {
                    DataContext = new ConfirmActionViewModel(report,
                        "You are installing: " + SelectedAvailablePackageVersionViewModel.SelectedPackage.Name)
                };
                view.ShowDialog();
                if (view.Result != MessageBoxResult.Yes) return;
                await App.StartTask(() =>
                {
                    return EdmCommandLineService.InstallPackageVersion(SelectedAvailablePackageVersionViewModel.SelectedPackage, SelectedAvailablePackageVersionViewModel.SelectedPackageVersion, true, SelectedEnvironment);
                });

                packageName = SelectedAvailablePackageVersionViewModel.SelectedPackage.Name;

                await RefreshPackages();

                Package package = InstalledPackages.FirstOrDefault(p => p.Name == packageName);
                if (package?.Name != null)
                {
                    SelectedInstalledPackageVersionViewModel.SelectedPackage = package;
                    PackageChanged?.Invoke(this, new PackageChangedEventArgs(ListType.Installed, package));
                }
            }
            finally
            {
                CommandBusy = false;
            }
        }

        /// <summary>
        /// This method handles the update of the currently selected package to the latest version.
        /// </summary>
        private async void UpdatePackage()
        {
            // BrimeTor packages are updated through pip, not EDM, and no specific version or
            // confirmation step applies to them.
            if (SelectedInstalledPackageVersionViewModel.SelectedPackage.IsBrimeTorPackage)
            {
                UpdateBrimeTorPackage();
                return;
            }

            // When a specific version is selected, the version-specific update handles the request
            // and manages the busy flag itself.
            if (SelectedInstalledPackageVersionViewModel.IsVersionSelected)
            {
                UpdatePackageVersion();
                return;
            }

            CommandBusy = true;
            string packageName;
            try
            {
                var report = await App.StartTask(() =>
                {
                    // This first pass, with false, produces the report for confirmation. The
                    // second pass, with true, applies the update.
                    return EdmCommandLineService.UpdatePackageToLatest(SelectedInstalledPackageVersionViewModel.SelectedPackage, false, SelectedEnvironment);
                });

                // Check if we have a conflicting requirement
                if (EdmCommandLineService.CurrentCommandOutputPlain.Contains(ConflictingRequirementsToken))
                {
                    ShowVersionConflictWindow(EdmCommandLineService.CurrentCommandOutputPlain);
                    return;
                }
                var view = new ConfirmActionWindow
                {
                    DataContext = new ConfirmActionViewModel(report,
                        "You are updating: " + SelectedInstalledPackageVersionViewModel.SelectedPackage.Name)
                };
                view.ShowDialog();
                if (view.Result != MessageBoxResult.Yes) return;
                await App.StartTask(() =>
                {
                    return EdmCommandLineService.UpdatePackageToLatest(SelectedInstalledPackageVersionViewModel.SelectedPackage, true, SelectedEnvironment);
                });

                // The name is captured before the refresh, because the refresh replaces the
                // package objects.
                packageName = SelectedInstalledPackageVersionViewModel.SelectedPackage.Name;
                
                await RefreshPackages();

                Package package = InstalledPackages.FirstOrDefault(p => p.Name == packageName);
                if (package?.Name != null)
                {
                    SelectedInstalledPackageVersionViewModel.SelectedPackage = package;
                    PackageChanged?.Invoke(this, new PackageChangedEventArgs(ListType.Installed, package));
                }

            }
            finally
            {
                CommandBusy = false;
            }
        }
        public async void UpdateBrimeTorPackage()
        {
            CommandBusy = true;

            try
            {
                await App.StartTask(() =>
                {
                    // Pip reports failure as InvalidOperationException, and the catch below turns
                    // it into a message box. Other exceptions are not caught here.
                    pipCommandLine.InstallBrimeTorPackages(SelectedEnvironment);
                });
                await RefreshPackages();
                // The BrimeTor package is found by its flag rather than by name.
                Package package = InstalledPackages.FirstOrDefault(p => p.IsBrimeTorPackage);
                if (package?.Name != null)
                {
                    SelectedInstalledPackageVersionViewModel.SelectedPackage = package;
                    PackageChanged?.Invoke(this, new PackageChangedEventArgs(ListType.Installed, package));
                }
            }
            catch (InvalidOperationException exception)
            {
                UUIMessageBox.Show(exception.Message, "Updating BrimeTor packages failed", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                CommandBusy = false;
            }
        }

        private async void UpdatePackageVersion()
        {
            CommandBusy = true;
            string packageName;
            try
            {
                var report = await App.StartTask(() =>
                {
                    // This first pass, with false, produces the report for confirmation of the
                    // move to the chosen version, which can also be a downgrade.
                    return EdmCommandLineService.UpdatePackageToSelected(SelectedInstalledPackageVersionViewModel.SelectedPackage, SelectedInstalledPackageVersionViewModel.SelectedPackageVersion, false, SelectedEnvironment);
                });

                // Check if we have a conflicting requirement
                if (EdmCommandLineService.CurrentCommandOutputPlain.Contains(ConflictingRequirementsToken))
                {
                    ShowVersionConflictWindow(EdmCommandLineService.CurrentCommandOutputPlain);
                    return;
                }
                var view = new ConfirmActionWindow
                {
                    DataContext = new ConfirmActionViewModel(report,
                        "You are updating: " + SelectedInstalledPackageVersionViewModel.SelectedPackage.Name)
                };
                view.ShowDialog();
                if (view.Result != MessageBoxResult.Yes) return;
                await App.StartTask(() =>
                {
                    return EdmCommandLineService.UpdatePackageToSelected(SelectedInstalledPackageVersionViewModel.SelectedPackage, SelectedInstalledPackageVersionViewModel.SelectedPackageVersion, true, SelectedEnvironment);
                });

                // The name is captured before the refresh, because the refresh replaces the
                // package objects.
                packageName = SelectedInstalledPackageVersionViewModel.SelectedPackage.Name;

                await RefreshPackages();

                Package package = InstalledPackages.FirstOrDefault(p => p.Name == packageName);
                if (package?.Name != null)
                {
                    SelectedInstalledPackageVersionViewModel.SelectedPackage = package;
                    PackageChanged?.Invoke(this, new PackageChangedEventArgs(ListType.Installed, package));
                }
            }
            finally
            {
                CommandBusy = false;
            }
        }

        private void ShowVersionConflictWindow(string currentCommandOutputPlain)
        {
            var window = new VersionConflictWindow();
            // Splitting on "\n" leaves a trailing "\r" on Windows output. TrimEnd below removes
            // it.
            var lines = currentCommandOutputPlain.Split("\n".ToCharArray());
            foreach (var line in lines)
            {
                // The header lines of the conflict message are skipped, so only the conflict
                // details are shown.
                if (!line.StartsWith("Unable to") && !line.StartsWith("Conflicting"))
                {
                    window.AddLine(line.TrimEnd(), false);
                    window.AddNewLine();
                }
            }
            // The window is non-modal, so the caller returns while it stays open.
            window.Show();
        }

        /// <summary>
        /// This method removes a leftover lock file that prevents EDM from starting
        /// </summary>
        private void EnsureEdmIsUnlocked()
        {
            try
            {
                // The EDM lock is a directory named global.lock, not a file, which is why
                // Directory methods are used.
                var lockFile = Path.Combine(InfraConfiguration.EdmRootDirectory, "global.lock");
                if (Directory.Exists(lockFile))
                {
                    Directory.Delete(lockFile, true);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// This method ensures that EDM is open.
        ///
        /// In some cases, the EDM user installation file get corrupted. This is especially
        /// the case if several instances of the edm console try to open it at the same time.
        /// Therefore, we added a method that ensures that EDM is open in the beginning.
        ///
        /// To open it the method executes edm list which is the most unintrusive command
        /// we know of. When this file does not exist yet, it gets created. If it exists in corrupted
        /// form an exception is thrown.
        ///
        /// The lock file is physically located in the %localappdata%/EnthoughtEnvironmentManager
        /// folder and has a file name called "global.lock".
        /// </summary>
        /// <returns>true if EDM is open.</returns>
        private bool EnsureEdmIsOpen()
        {
            // EDM is only probed when the lock directory exists. Otherwise EDM is assumed to be
            // usable.
            if (Directory.Exists(Path.Combine(InfraConfiguration.EdmRootDirectory, "global.lock")))
            {
                // If the local.lock and edm.lock directories are in the EDM installation location
                // we have a problem, 
                var startinfo = new System.Diagnostics.ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Arguments = "/c edm list",
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true
                };

                var process = new System.Diagnostics.Process { StartInfo = startinfo };
                process.Start();

                var errorMessageBuilder = new List<string>();

                // No error output means "edm list" ran without complaint.
                if (!process.StandardError.EndOfStream)
                {
                    string line;
                    do
                    {
                        line = process.StandardError.ReadLine();
                        EdmCommandLineService.WriteLine(line);
                        errorMessageBuilder.Add(line);
                    }
                    while (line != null && !line.Contains("Python") && !process.StandardError.EndOfStream);

                    errorMessageBuilder.Add("\n Do you want to remove the file?");

                    // No is the default answer, so nothing is deleted without an explicit Yes.
                    var result = MessageBox.Show(string.Join(Environment.NewLine, errorMessageBuilder.ToArray()), "EDM result", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
                    process.Close();

                    if (result == MessageBoxResult.Yes)
                    {
                        if (Directory.Exists(line))
                        {
                            Directory.Delete(line, true);
                        }
                        return true;
                    }

                    // the user decided not to remove the file so we were unable to open EDM
                    return false;
                }
                process.Close();
            }
            // EDM can run so we return true
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The handlers are detached because the detail view models can outlive this instance.
            SelectedAvailablePackageVersionViewModel.PropertyChanged -= SelectedAvailablePackageVersion_PropertyChanged;
            SelectedInstalledPackageVersionViewModel.PropertyChanged -= SelectedInstalledPackageVersion_PropertyChanged;
            base.Dispose(disposing);
        }
    }
}
