/*
 * Drives the control panel window. It has a fixed list of three sections with one active section,
 * a child view model per section, and window placement stored in preferences. It also offers
 * commands for opening sections, starting a trial license, showing About and exiting. The
 * constructor builds the children and commands, ConnectServices then resolves services, and Start
 * passes those services to the children, starts them and registers ShowWindow with the application
 * view model. About and exit stay disabled until the application view model reports that startup
 * has finished.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.ServiceGraph;
using BrimeTor.ServerHost.Utilities;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Engines.Preferences;
using BrimeTor.Servers.TemMicroscope.Engines.Services;
using BrimeTor.TemCommon.Tools;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace BrimeTor.ServerHost.ViewModels
{
	public class ControlPanelViewModel : ViewModel, IControlPanelViewModel
	{
		/// <summary>
		/// The window's left, top, width and height are stored under these keys as four separate
		/// integers.
		/// </summary>
		private const string WindowLocationLeftPreferencesKey = "General.ControlPanelLocation.Left";
		private const string WindowLocationTopPreferencesKey = "General.ControlPanelLocation.Top";
		private const string WindowLocationWidthPreferencesKey = "General.ControlPanelLocation.Width";
		private const string WindowLocationHeightPreferencesKey = "General.ControlPanelLocation.Height";
		private bool isWindowVisible;
		/// <summary>
		/// Fixed at construction to Overview, Licensing and Networking. Nothing in this class adds
		/// or removes entries.
		/// </summary>
		private readonly ObservableCollection<ControlPanelSectionId> sections;
		private ControlPanelSectionId activeSectionId;
		private string productVersionText;
		private DelegateCommand<ControlPanelSectionId> openSectionCommand;
		private DelegateCommand activateTrialLicenseCommand;
		private DelegateCommand openAboutDialogCommand;
		private DelegateCommand exitApplicationCommand;
		private IPreferencesService preferencesService;
		private ILicensingService licensingService;
		private IMicroscopeService microscopeService;
		private IApiService apiService;
		private IApplicationViewModel applicationViewModel;
		private OverviewSectionViewModel overviewSectionViewModel;
		private LicensingSectionViewModel licensingSectionViewModel;
		private NetworkingSectionViewModel networkingSectionViewModel;


		public ControlPanelViewModel()
		{
			sections = new ObservableCollection<ControlPanelSectionId>
			{
				ControlPanelSectionId.Overview,
				ControlPanelSectionId.Licensing,
				ControlPanelSectionId.Networking
			};

			// Overview shows first until OpenSection or a binding changes it.
			activeSectionId = ControlPanelSectionId.Overview;

			// Children are created here but receive their services only in Start, so they are not
			// usable before then.
			CreateChildViewModels();
			CreateCommands();
		}


		public bool IsWindowVisible
		{
			get
			{
				return isWindowVisible;
			}

			set
			{
				isWindowVisible = value;
				OnPropertyChanged(nameof(IsWindowVisible));
			}
		}

		public ObservableCollection<ControlPanelSectionId> Sections
		{
			get
			{
				return sections;
			}
		}

		public ControlPanelSectionId ActiveSectionId
		{
			get
			{
				return activeSectionId;
			}

			set
			{
				activeSectionId = value;
				OnPropertyChanged(nameof(ActiveSectionId));
			}
		}

		public OverviewSectionViewModel OverviewSection
		{
			get
			{
				return overviewSectionViewModel;
			}
		}

		public LicensingSectionViewModel LicensingSection
		{
			get
			{
				return licensingSectionViewModel;
			}
		}

		public NetworkingSectionViewModel NetworkingSection
		{
			get
			{
				return networkingSectionViewModel;
			}
		}

		public ICommand OpenSectionCommand
		{
			get
			{
				return openSectionCommand;
			}
		}

		public string ProductVersionText
		{
			get
			{
				return productVersionText;
			}

			set
			{
				productVersionText = value;
				OnPropertyChanged(nameof(ProductVersionText));
			}
		}

		public ICommand ActivateTrialLicenseCommand
		{
			get
			{
				return activateTrialLicenseCommand;
			}
		}

		public ICommand OpenAboutDialogCommand
		{
			get
			{
				return openAboutDialogCommand;
			}
		}

		public ICommand ExitApplicationCommand
		{
			get
			{
				return exitApplicationCommand;
			}
		}


		public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
		{
			preferencesService = serviceGraphConnector.Connect<IPreferencesService>();
			licensingService = serviceGraphConnector.Connect<ILicensingService>();
			microscopeService = serviceGraphConnector.Connect<IMicroscopeService>();
			apiService = serviceGraphConnector.Connect<IApiService>();
			applicationViewModel = serviceGraphConnector.Connect<IApplicationViewModel>();
		}


		public void Start()
		{
			RegisterEvents();

			// After this, the application view model's OpenControlPanel shows this window.
			applicationViewModel.RegisterOpenControlPanelAction(() => ShowWindow());

			// Each child receives its services before its Start is called.
			overviewSectionViewModel.InjectServices(licensingService, microscopeService, apiService);
			licensingSectionViewModel.InjectServices(licensingService);
			networkingSectionViewModel.InjectServices(apiService);


			overviewSectionViewModel.Start();
			licensingSectionViewModel.Start();
			networkingSectionViewModel.Start();

			ProductVersionText = $"Contoso Labs {EnvironmentHelper.ProductNameFull} {EnvironmentHelper.ApplicationVersionWithLabel}";
		}


		public void Stop()
		{
			// Children stop in the reverse of the order Start began them.
			networkingSectionViewModel.Stop();
			licensingSectionViewModel.Stop();
			overviewSectionViewModel.Stop();
		}


		public Rect? LoadWindowLocation()
		{
			try
			{
				var left = preferencesService.ReadInt(WindowLocationLeftPreferencesKey);
				var top = preferencesService.ReadInt(WindowLocationTopPreferencesKey);
				var width = preferencesService.ReadInt(WindowLocationWidthPreferencesKey);
				var height = preferencesService.ReadInt(WindowLocationHeightPreferencesKey);

				// Returns null unless all four values are stored, so a partly saved location is
				// ignored. For example, left 100 and top 50 with no width gives null. Any
				// exception from the preferences service is logged and also gives null, so callers
				// only handle null.
				if (left.HasValue && top.HasValue && width.HasValue && height.HasValue)
				{
					var windowLocation = new Rect(left.Value, top.Value, width.Value, height.Value);

					return windowLocation;
				}

				return null;
			}
			catch (Exception ex)
			{
				Logging.Loggers[LogDomain.Application].LogError(
					"An error occurred when loading BrimeTor server control panel location", ex);
				return null;
			}
		}


		public void SaveWindowLocation(Rect windowLocation)
		{
			try
			{
				// The casts truncate toward zero, so a Left of 100.7 is stored as 100. A write
				// that throws is logged and swallowed, and values written before it stay written.
				preferencesService.WriteInt(WindowLocationLeftPreferencesKey, (int)windowLocation.Left);
				preferencesService.WriteInt(WindowLocationTopPreferencesKey, (int)windowLocation.Top);
				preferencesService.WriteInt(WindowLocationWidthPreferencesKey, (int)windowLocation.Width);
				preferencesService.WriteInt(WindowLocationHeightPreferencesKey, (int)windowLocation.Height);
			}
			catch (Exception ex)
			{
				Logging.Loggers[LogDomain.Application].LogError(
					"An error occurred when saving BrimeTor server control panel location", ex);
			}
		}


		public void ShowWindow()
		{
			IsWindowVisible = true;
		}

		public void OpenSection(ControlPanelSectionId sectionId)
		{
			ActiveSectionId = sectionId;

			// Showing the window after switching means that opening a section also brings up a
			// hidden panel.
			ShowWindow();
		}


		private void CreateChildViewModels()
		{
			overviewSectionViewModel = new OverviewSectionViewModel();
			licensingSectionViewModel = new LicensingSectionViewModel();
			networkingSectionViewModel = new NetworkingSectionViewModel();
		}


		private void CreateCommands()
		{
			// The section command has no can-execute delegate, so it is always enabled. Its
			// parameter must be a ControlPanelSectionId.
			openSectionCommand = new DelegateCommand<ControlPanelSectionId>(OpenSection);
			activateTrialLicenseCommand = new DelegateCommand(ActivateTrialLicense);
			// About and exit stay disabled until startup finishes.
			// ApplicationViewModel_IsApplicationFullyStartedChanged re-raises their
			// CanExecuteChanged so bound controls query them again.
			openAboutDialogCommand = new DelegateCommand(() => applicationViewModel.OpenAboutDialog(), () => IsApplicationFullyStarted());
			exitApplicationCommand = new DelegateCommand(() => applicationViewModel.ExitApplication(), () => IsApplicationFullyStarted());
		}


		private void RegisterEvents()
		{
			// Subscribed in Start rather than the constructor, because applicationViewModel is
			// null until ConnectServices.
			applicationViewModel.IsApplicationFullyStartedChanged += ApplicationViewModel_IsApplicationFullyStartedChanged;
		}


		private void ActivateTrialLicense()
		{
			// Nothing starts unless the user answers Yes. Errors from StartTrial are shown with
			// their message rather than thrown to the caller.
			var result = MessageBox.Show("Do you really want to activate trial license?",
				"Trial license activation", MessageBoxButton.YesNo, MessageBoxImage.Question);

			if (result == MessageBoxResult.Yes)
			{
				try
				{
					licensingService.StartTrial();
				}
				catch (Exception ex)
				{
					MessageBox.Show("Trial could not be activated.\r\n\r\n" + ex.Message,
						"Trial license activation", MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
		}

		private void ApplicationViewModel_IsApplicationFullyStartedChanged(object sender, EventArgs e)
		{
			// RaiseCanExecuteChanged posts through the dispatcher, so the commands are queried
			// again after this handler returns.
			openAboutDialogCommand.RaiseCanExecuteChanged();
			exitApplicationCommand.RaiseCanExecuteChanged();
		}


		private bool IsApplicationFullyStarted()
		{
			// The null check covers CanExecute queries made before ConnectServices sets
			// applicationViewModel. Such queries return false.
			return applicationViewModel != null && applicationViewModel.IsApplicationFullyStarted;
		}
	}
}
