using BrimeTor.Common.CSharp.ServiceGraph;
using BrimeTor.ServerHost.Utilities;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.TemCommon.Tools;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;

namespace BrimeTor.ServerHost.ViewModels
{
	public class AboutDialogViewModel : ViewModel, IAboutDialogViewModel
	{
		private readonly DelegateCommand openLicenseAgreementCommand;
		private bool isWindowVisible;
		private string productVersionText;
		private string licenseInformationText;
		private ILicensingService licensingService;
		private IMicroscopeService microscopeService;
		private IApplicationViewModel applicationViewModel;


		public AboutDialogViewModel()
		{
			// No can-execute delegate is given, so this command is always enabled.
			openLicenseAgreementCommand = new DelegateCommand(OpenLicenseAgreement);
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
				// Raises the change even when the value is the same, so calling ShowWindow on an
				// open dialog still notifies the view.
				OnPropertyChanged(nameof(IsWindowVisible));
			}
		}

		public bool IsApplicationInOfflineMode
		{
			get
			{
				// Reads the service on each get and raises no change notification. It needs
				// ConnectServices to have run first.
				return microscopeService.InOfflineMode;
			}
		}

		public string CopyrightText
		{
			get
			{
				return "© 2025 Contoso Labs Inc.";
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

		public string LicenseInformationText
		{
			get
			{
				return licenseInformationText;
			}

			set
			{
				licenseInformationText = value;
				OnPropertyChanged(nameof(LicenseInformationText));
			}
		}

		public ICommand OpenLicenseAgreementCommand
		{
			get
			{
				return openLicenseAgreementCommand;
			}
		}


		public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
		{
			microscopeService = serviceGraphConnector.Connect<IMicroscopeService>();
			licensingService = serviceGraphConnector.Connect<ILicensingService>();
			applicationViewModel = serviceGraphConnector.Connect<IApplicationViewModel>();
		}


		public void Start()
		{
			applicationViewModel.RegisterOpenAboutDialogAction(() => ShowWindow());
			licensingService.LicensesChanged += LicensingService_LicensesChanged;
			licensingService.IsLicenseResolutionInProgressChanged += LicensingService_IsLicenseResolutionInProgressChanged;

			// Set once per Start. Only the license text is refreshed after that.
			ProductVersionText = "Product Version: " + EnvironmentHelper.ApplicationVersionWithLabel;
			UpdateLicenseInformationText();
		}


		public void Stop()
		{
			// The show-window action registered with the application view model stays in place
			// after Stop.
			licensingService.LicensesChanged -= LicensingService_LicensesChanged;
			licensingService.IsLicenseResolutionInProgressChanged -= LicensingService_IsLicenseResolutionInProgressChanged;
		}


		public void ShowWindow()
		{
			IsWindowVisible = true;
		}


		private void LicensingService_LicensesChanged(object sender, EventArgs e)
		{
			UpdateLicenseInformationText();
		}

		private void LicensingService_IsLicenseResolutionInProgressChanged(object sender, EventArgs e)
		{
			UpdateLicenseInformationText();
		}


		private void OpenLicenseAgreement()
		{
			try
			{
				// The path is ApplicationDataDirectory\Eula\EULA.rtf. Any failure to start it,
				// such as a missing file, is caught and shown as a warning with the exception's
				// message instead of propagating.
				var eulaPath = Path.Combine(EnvironmentHelper.ApplicationDataDirectory, "Eula", "EULA.rtf");

				Process.Start(eulaPath);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("There was a problem with opening EULA. " + ex.Message,
					EnvironmentHelper.ProductNameFull, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}


		private void UpdateLicenseInformationText()
		{
			// Both licensing events end here, so the text is rebuilt from the current
			// PrimaryLicense rather than from event data.
			LicenseInformationText = "License: " + FormattingHelper.ConstructPrimaryLicenseDescription(licensingService.PrimaryLicense);
		}
	}
}
