/*
 * Service-graph view model contract for application-wide state: whether startup has finished, with
 * a change event, an exit-request event, a method receiving ApplicationState updates, and
 * operations to open panels or exit. Actions for opening panels are supplied from outside through
 * the Register methods.
 */
using System;
using BrimeTor.Common.CSharp.ServiceGraph;

namespace BrimeTor.ServerHost.ViewModels
{
	public interface IApplicationViewModel : IViewModel, IService
	{
		bool IsApplicationFullyStarted { get; }
		event EventHandler IsApplicationFullyStartedChanged;
		event EventHandler ApplicationExitRequested;

		void ReflectApplicationStateChange(ApplicationState applicationState);

		void OpenControlPanel();
		void OpenAboutDialog();
		void ExitApplication();

		void RegisterOpenControlPanelAction(Action action);
		void RegisterOpenAboutDialogAction(Action action);
	}
}
