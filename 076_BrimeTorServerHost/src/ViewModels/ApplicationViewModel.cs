/*
 * Links the other view models. They register callbacks that open their windows, callers request
 * opening or exit through it, and it tracks whether startup has finished. Once startup has
 * finished and no license resolution is in progress, it signals the global instance manager, and
 * it re-checks whenever either condition changes.
 */
using BrimeTor.Common.CSharp.ServiceGraph;
using BrimeTor.ServerHost.Utilities;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using System;

namespace BrimeTor.ServerHost.ViewModels
{
	public class ApplicationViewModel : ViewModel, IApplicationViewModel
	{
		/// <summary>
		/// Set by the control panel's Start through RegisterOpenControlPanelAction. A later
		/// registration replaces an earlier one.
		/// </summary>
		private Action openControlPanelAction;
		private Action openAboutDialogAction;
		private ILicensingService licensingService;

		public bool IsApplicationFullyStarted { get; private set; }
		public event EventHandler IsApplicationFullyStartedChanged;
		public event EventHandler ApplicationExitRequested;

		public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
		{
			licensingService = serviceGraphConnector.Connect<ILicensingService>();
			// Subscribed here rather than in Start, which is empty, so license resolution changes
			// are seen as soon as services connect.
			licensingService.IsLicenseResolutionInProgressChanged += LicensingService_IsLicenseResolutionInProgressChanged;
		}


		private void LicensingService_IsLicenseResolutionInProgressChanged(object sender, EventArgs e)
		{
			ResolveApplicationIsFullyStartedExternalSignal();
		}

		public void Start()
		{
		}


		public void Stop()
		{
		}


		public void OpenControlPanel()
		{
			openControlPanelAction.Invoke();
		}

		public void OpenAboutDialog()
		{
			openAboutDialogAction.Invoke();
		}

		public void ExitApplication()
		{
			ApplicationExitRequested?.Invoke(this, EventArgs.Empty);
		}

		public void RegisterOpenControlPanelAction(Action action)
		{
			openControlPanelAction = action;
		}

		public void RegisterOpenAboutDialogAction(Action action)
		{
			openAboutDialogAction = action;
		}

		public void ReflectApplicationStateChange(ApplicationState applicationState)
		{
			// Only ApplicationState.Started counts as started. The event fires on every call, even
			// when the value did not change.
			IsApplicationFullyStarted = applicationState == ApplicationState.Started;
			IsApplicationFullyStartedChanged?.Invoke(this, EventArgs.Empty);

			ResolveApplicationIsFullyStartedExternalSignal();
		}


		private void ResolveApplicationIsFullyStartedExternalSignal()
		{
			// Whichever of the two conditions is met last sends the signal. Later calls send it
			// again while both still hold.
			if (IsApplicationFullyStarted && !licensingService.IsLicenseResolutionInProgress)
			{
				GlobalInstanceManager.Instance.SignalApplicationIsFullyStarted();
			}
		}
	}
}
