/*
 * Service-graph view model contract for the tray icon. It exposes read-only state for bindings:
 * icon visibility, operational status, tooltip text, client installation and license validity. It
 * also exposes commands for panels, manuals, snippets, the runner, the log and copying the IP
 * address, plus methods to show or hide the icon.
 */
using System.Windows.Input;
using BrimeTor.Common.CSharp.ServiceGraph;

namespace BrimeTor.ServerHost.ViewModels
{
	public interface ITrayViewModel : IViewModel, IService
	{
		bool IsIconVisible { get; }
		bool IsServerHostOperational { get; }
		string Tooltip { get; }
		bool IsClientInstalled { get; }
		bool IsDebugLicenseValid { get; }
		bool IsInternalLicenseValid { get; }

		ICommand OpenControlPanelCommand { get; }
		ICommand OpenAboutDialogCommand { get; }
		ICommand ExitApplicationCommand { get; }
		ICommand OpenReferenceManualCommand { get; }
		ICommand OpenReferenceManualInternalCommand { get; }
		ICommand OpenCodeSnippetsCommand { get; }
		ICommand StartRunnerCommand { get; }
		ICommand OpenLogCommand { get; }
		ICommand CopyIpAddressCommand { get; }

		void ShowIcon();
		void HideIcon();
	}
}
