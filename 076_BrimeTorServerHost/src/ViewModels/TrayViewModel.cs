/*
 * Exposes the tray icon's visibility, tooltip, licence flags and menu commands to the tray view.
 * ConnectServices must run before Start. Start subscribes to the application, microscope and
 * licensing services, turning their changes into property change notifications and re-queries of
 * the window commands. Stop removes the same handlers.
 */
using BrimeTor.Common.CSharp.ServiceGraph;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.TemCommon.Extensions;
using BrimeTor.TemCommon.Tools;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Input;

namespace BrimeTor.ServerHost.ViewModels
{
	/// <summary>
	/// Backs the tray icon and its menu. The icon is shown before the services exist, so every state read tolerates
	/// unconnected services; the window commands stay disabled until the application is fully started.
	/// </summary>
	public class TrayViewModel : ViewModel, ITrayViewModel
	{
		/// <summary>
		/// Typed as DelegateCommand, not ICommand, so the fully-started handler can call
		/// RaiseCanExecuteChanged on them.
		/// </summary>
		private readonly DelegateCommand openControlPanelCommand;
		private readonly DelegateCommand openAboutDialogCommand;
		private readonly DelegateCommand exitApplicationCommand;
		private bool isIconVisible;
		private IApplicationViewModel applicationViewModel;
		private ILicensingService licensingService;
		private IMicroscopeService microscopeService;


		public TrayViewModel()
		{
			// These three window commands are enabled only while IsApplicationFullyStarted holds.
			// Their actions dereference applicationViewModel, which that check has already
			// confirmed is connected.
			openControlPanelCommand = new DelegateCommand(() => applicationViewModel.OpenControlPanel(), IsApplicationFullyStarted);
			openAboutDialogCommand = new DelegateCommand(() => applicationViewModel.OpenAboutDialog(), IsApplicationFullyStarted);
			exitApplicationCommand = new DelegateCommand(() => applicationViewModel.ExitApplication(), IsApplicationFullyStarted);
			// The documentation path is resolved when the command runs, not here. A file that
			// cannot be opened ends in OpenFile's warning box.
			OpenReferenceManualCommand = new DelegateCommand(() => OpenFile(InfraConfiguration.GetToolDocumentationPath("ReferenceManual"), "Reference Manual"));
			OpenReferenceManualInternalCommand = new DelegateCommand(() => OpenFile(InfraConfiguration.GetToolDocumentationPath("ReferenceManualInternal"), "Reference Manual Internal"));
			// Snippets and Runner are executables in the install directory. They are started
			// without OpenFile, so this lambda does not catch their failures.
			OpenCodeSnippetsCommand = new DelegateCommand(() => ProcessTools.Execute(Path.Combine(EnvironmentHelper.ApplicationInstallDirectory, "BrimeTor.Snippets.exe")));
			StartRunnerCommand = new DelegateCommand(() => ProcessTools.Execute(Path.Combine(EnvironmentHelper.ApplicationInstallDirectory, "BrimeTor.Runner.exe")));
			// Copies the addresses as they are at the moment of the click, because IpAddressText
			// queries DNS on each read.
			CopyIpAddressCommand = new DelegateCommand(() => System.Windows.Forms.Clipboard.SetText(IpAddressText));
			OpenLogCommand = new DelegateCommand(() => OpenFile(LogFilePath, "log"));
		}

		public bool IsIconVisible
		{
			get
			{
				return isIconVisible;
			}

			// Only ShowIcon and HideIcon set this, and each set notifies even when the value is
			// unchanged.
			private set
			{
				isIconVisible = value;
				OnPropertyChanged(nameof(IsIconVisible));
			}
		}

		/// <summary>
		/// The application is fully started and the TEM server runs.
		/// </summary>
		public bool IsServerHostOperational => IsApplicationFullyStarted() && microscopeService.IsTemServerRunning;

		/// <summary>
		/// Derived from IsServerHostOperational: the full product name followed by " server is not
		/// running" until both conditions hold. OnServerHostOperationalChanged notifies this
		/// property together with IsServerHostOperational.
		/// </summary>
		public string Tooltip => EnvironmentHelper.ProductNameFull + (IsServerHostOperational ? " server is running" : " server is not running");

		/// <summary>
		/// The client (reference manual, code snippets, runner) comes with the BrimeTor Python environment.
		/// </summary>
		public bool IsClientInstalled => Directory.Exists(InfraConfiguration.BrimeTorEnvironmentDirectory);

		/// <summary>
		/// Each licence flag needs at least one valid licence of its kind, so an empty licence list
		/// gives false.
		/// </summary>
		public bool IsDebugLicenseValid => licensingService != null && licensingService.Licenses.Any(l => l.IsValid && l.Type == LicenseType.InternalD);

		public bool IsInternalLicenseValid => licensingService != null && licensingService.Licenses.Any(l => l.IsValid && l.Type.IsInternalLicense());

		/// <summary>
		/// The IPv4 addresses of this host other than loopback, comma separated: where clients reach this server.
		/// </summary>
		public string IpAddressText => string.Join(", ", Dns.GetHostAddresses(Dns.GetHostName()).Where(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a)));

		/// <summary>
		/// The file the server host logs to.
		/// </summary>
		public string LogFilePath => Path.Combine(EnvironmentHelper.ApplicationDataDirectory, "Log", "BrimeTor.log");

		public ICommand OpenControlPanelCommand => openControlPanelCommand;

		public ICommand OpenAboutDialogCommand => openAboutDialogCommand;

		public ICommand ExitApplicationCommand => exitApplicationCommand;

		public ICommand OpenReferenceManualCommand { get; }

		public ICommand OpenReferenceManualInternalCommand { get; }

		public ICommand OpenCodeSnippetsCommand { get; }

		public ICommand StartRunnerCommand { get; }

		public ICommand OpenLogCommand { get; }

		public ICommand CopyIpAddressCommand { get; }


		/// <summary>
		/// Must run before Start, which subscribes through these three references and would throw a
		/// NullReferenceException on a null one.
		/// </summary>
		public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
		{
			applicationViewModel = serviceGraphConnector.Connect<IApplicationViewModel>();
			licensingService = serviceGraphConnector.Connect<ILicensingService>();
			microscopeService = serviceGraphConnector.Connect<IMicroscopeService>();
		}


		public void Start()
		{
			applicationViewModel.IsApplicationFullyStartedChanged += ApplicationViewModel_IsApplicationFullyStartedChanged;
			microscopeService.IsTemServerRunningChanged += MicroscopeService_IsTemServerRunningChanged;
			licensingService.LicensesChanged += LicensingService_LicensesChanged;
		}


		/// <summary>
		/// Removes exactly the handlers Start added. It still dereferences all three services, so
		/// they must be connected.
		/// </summary>
		public void Stop()
		{
			applicationViewModel.IsApplicationFullyStartedChanged -= ApplicationViewModel_IsApplicationFullyStartedChanged;
			microscopeService.IsTemServerRunningChanged -= MicroscopeService_IsTemServerRunningChanged;
			licensingService.LicensesChanged -= LicensingService_LicensesChanged;
		}


		public void ShowIcon()
		{
			IsIconVisible = true;
		}


		public void HideIcon()
		{
			IsIconVisible = false;
		}


		/// <summary>
		/// Full start changes both command availability and the operational state. The handler
		/// therefore re-queries the three commands and notifies IsServerHostOperational and
		/// Tooltip.
		/// </summary>
		private void ApplicationViewModel_IsApplicationFullyStartedChanged(object sender, EventArgs e)
		{
			openControlPanelCommand.RaiseCanExecuteChanged();
			openAboutDialogCommand.RaiseCanExecuteChanged();
			exitApplicationCommand.RaiseCanExecuteChanged();
			OnServerHostOperationalChanged();
		}


		private void MicroscopeService_IsTemServerRunningChanged(object sender, EventArgs e)
		{
			OnServerHostOperationalChanged();
		}


		/// <summary>
		/// The licence flags are computed on each read, so these notifications make views read them
		/// again.
		/// </summary>
		private void LicensingService_LicensesChanged(object sender, EventArgs e)
		{
			OnPropertyChanged(nameof(IsDebugLicenseValid));
			OnPropertyChanged(nameof(IsInternalLicenseValid));
		}


		private void OnServerHostOperationalChanged()
		{
			OnPropertyChanged(nameof(IsServerHostOperational));
			OnPropertyChanged(nameof(Tooltip));
		}


		/// <summary>
		/// The null check lets commands and IsServerHostOperational be evaluated before
		/// ConnectServices; they give false until then.
		/// </summary>
		private bool IsApplicationFullyStarted()
		{
			return applicationViewModel != null && applicationViewModel.IsApplicationFullyStarted;
		}


		/// <summary>
		/// Opens the file with its associated program; a failure is reported to the user, not propagated.
		/// </summary>
		private static void OpenFile(string path, string description)
		{
			// Any exception from Process.Start, for example for a missing file, becomes a warning
			// box. From the manual command, its text starts "There was a problem with opening
			// Reference Manual."
			try
			{
				Process.Start(path);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show($"There was a problem with opening {description}. " + ex.Message,
					EnvironmentHelper.ProductNameFull, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}
	}
}
