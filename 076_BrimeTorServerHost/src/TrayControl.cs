/*
 * Shows a Windows Forms notification-area icon whose image, visibility, tooltip and context menu
 * follow an ITrayViewModel. The constructor builds the icon and nine menu items, subscribes to the
 * view model's PropertyChanged and to CanExecuteChanged on each of its nine commands, then applies
 * the current state once. A property change refreshes the icon or the tooltip, and a change on any
 * command re-reads Enabled and Visible for every item. Menu clicks and a double-click on the icon
 * go back to the view model as command executions, so the tray only maps view-model state and
 * commands onto Windows Forms controls.
 */
using BrimeTor.ServerHost.ViewModels;
using System;
using System.Windows.Forms;
using System.Windows.Input;

namespace BrimeTor.ServerHost
{
	public class TrayControl
	{
		/// <summary>
		/// Holds all state shown by the tray and receives every click. It is set once in the
		/// constructor.
		/// </summary>
		private readonly ITrayViewModel trayViewModel;
		/// <summary>
		/// Created hidden with the gray image. UpdateIcon decides visibility and image after that.
		/// </summary>
		private NotifyIcon trayIcon;
		private ContextMenu trayMenu;
		private MenuItem showControlPanelMenuItem;
		private MenuItem showAboutDialogMenuItem;
		private MenuItem exitApplicationMenuItem;
		private MenuItem openReferenceManualMenuItem;
		private MenuItem openCodeSnippetsMenuItem;
		private MenuItem startRunnerMenuItem;
		private MenuItem openReferenceManualInternalMenuItem;
		private MenuItem openLogMenuItem;
		private MenuItem copyIpAddressMenuItem;


		public TrayControl(ITrayViewModel trayViewModel)
		{
			this.trayViewModel = trayViewModel;

			// The icon and menu items must exist before events are wired and before the Update
			// calls, because those write to them without null checks.
			CreateIconAndMenu();
			RegisterEvents();
			// Applies the view model's current state once, because the handlers only react to
			// later changes.
			UpdateIcon();
			UpdateMenu();
		}


		private void RegisterEvents()
		{
			trayViewModel.PropertyChanged += TrayViewModel_PropertyChanged;

			// All commands share one handler, so a change to any single command re-evaluates the
			// whole menu.
			trayViewModel.OpenControlPanelCommand.CanExecuteChanged += Command_CanExecuteChanged;
			trayViewModel.OpenAboutDialogCommand.CanExecuteChanged += Command_CanExecuteChanged;
			trayViewModel.ExitApplicationCommand.CanExecuteChanged += Command_CanExecuteChanged;
			trayViewModel.OpenReferenceManualCommand.CanExecuteChanged += Command_CanExecuteChanged;
			trayViewModel.OpenReferenceManualInternalCommand.CanExecuteChanged += Command_CanExecuteChanged;
			trayViewModel.OpenCodeSnippetsCommand.CanExecuteChanged += Command_CanExecuteChanged;
			trayViewModel.StartRunnerCommand.CanExecuteChanged += Command_CanExecuteChanged;
			trayViewModel.CopyIpAddressCommand.CanExecuteChanged += Command_CanExecuteChanged;
			trayViewModel.OpenLogCommand.CanExecuteChanged += Command_CanExecuteChanged;
		}


		private void TrayViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only these exact property names trigger a refresh. A PropertyChanged with any other
			// name, including a null or empty one, leaves the icon and tooltip as they are.
			if (e.PropertyName == nameof(ITrayViewModel.IsIconVisible)
				|| e.PropertyName == nameof(ITrayViewModel.IsServerHostOperational))
			{
				UpdateIcon();
			}

			if (e.PropertyName == nameof(ITrayViewModel.Tooltip))
			{
				UpdateTooltip();
			}
		}


		private void Command_CanExecuteChanged(object sender, EventArgs e)
		{
			UpdateMenu();
		}


		private void CreateIconAndMenu()
		{
			trayMenu = new ContextMenu();

			// Each item is bound to its click handler here. The order of the Add calls below is
			// the order the menu shows.
			showControlPanelMenuItem = new MenuItem("Show Control Panel", TrayMenu_ShowControlPanel);
			showAboutDialogMenuItem = new MenuItem("About...", TrayMenu_ShowAboutDialog);
			openReferenceManualMenuItem = new MenuItem("Open Reference Manual", TrayMenu_OpenReferenceManual);
			openReferenceManualInternalMenuItem = new MenuItem("Open Reference Manual Internal", TrayMenu_OpenReferenceManualInternal);
			openCodeSnippetsMenuItem = new MenuItem("Open Code Snippets", TrayMenu_OpenCodeSnippets);
			startRunnerMenuItem = new MenuItem("Start BrimeTor Runner", TrayMenu_StartRunner);
			copyIpAddressMenuItem = new MenuItem("Copy IP Address", TrayMenu_CopyIpAddress);
			openLogMenuItem = new MenuItem("Open Log", TrayMenu_OpenLog);
			exitApplicationMenuItem = new MenuItem("Exit", TrayMenu_ExitApplication);

			trayMenu.MenuItems.Add(showControlPanelMenuItem);
			trayMenu.MenuItems.Add(showAboutDialogMenuItem);
			trayMenu.MenuItems.Add(openReferenceManualMenuItem);
			trayMenu.MenuItems.Add(openReferenceManualInternalMenuItem);
			trayMenu.MenuItems.Add(openCodeSnippetsMenuItem);
			trayMenu.MenuItems.Add(startRunnerMenuItem);
			trayMenu.MenuItems.Add(copyIpAddressMenuItem);
			trayMenu.MenuItems.Add(openLogMenuItem);
			trayMenu.MenuItems.Add(exitApplicationMenuItem);

			trayIcon = new NotifyIcon();
			// Starts gray and hidden, so nothing appears before UpdateIcon has read the view
			// model.
			trayIcon.Icon = Properties.Resources.BrimeTorGray16x16;
			trayIcon.Visible = false;
			trayIcon.ContextMenu = trayMenu;
			// Double-click is the only mouse action handled directly here. Right-click opens the
			// attached context menu.
			trayIcon.MouseDoubleClick += TrayIcon_MouseDoubleClick;
		}


		private void UpdateIcon()
		{
			trayIcon.Visible = trayViewModel.IsIconVisible;
			// Uses the sky image when the host reports operational and the gray one otherwise. For
			// example, IsIconVisible true with IsServerHostOperational false shows the gray icon.
			trayIcon.Icon = trayViewModel.IsServerHostOperational ? Properties.Resources.BrimeTorSky16x16 : Properties.Resources.BrimeTorGray16x16;
		}


		private void UpdateMenu()
		{
			// Enabled mirrors CanExecute with a null parameter. The click handlers rely on this,
			// since they execute without checking again.
			showControlPanelMenuItem.Enabled = trayViewModel.OpenControlPanelCommand.CanExecute(null);
			showAboutDialogMenuItem.Enabled = trayViewModel.OpenAboutDialogCommand.CanExecute(null);
			openReferenceManualMenuItem.Enabled = trayViewModel.OpenReferenceManualCommand.CanExecute(null);
			openReferenceManualInternalMenuItem.Enabled = trayViewModel.OpenReferenceManualInternalCommand.CanExecute(null);
			openCodeSnippetsMenuItem.Enabled = trayViewModel.OpenCodeSnippetsCommand.CanExecute(null);
			startRunnerMenuItem.Enabled = trayViewModel.StartRunnerCommand.CanExecute(null);
			copyIpAddressMenuItem.Enabled = trayViewModel.CopyIpAddressCommand.CanExecute(null);
			openLogMenuItem.Enabled = trayViewModel.OpenLogCommand.CanExecute(null);
			exitApplicationMenuItem.Enabled = trayViewModel.ExitApplicationCommand.CanExecute(null);
			// Visibility follows the license and install flags. This method runs only from the
			// constructor and on CanExecuteChanged, so a flag change shows up once some command
			// raises that event.
			openReferenceManualInternalMenuItem.Visible = trayViewModel.IsInternalLicenseValid;
			openReferenceManualMenuItem.Visible = trayViewModel.IsClientInstalled;
			openCodeSnippetsMenuItem.Visible = trayViewModel.IsClientInstalled;
			startRunnerMenuItem.Visible = trayViewModel.IsClientInstalled;
			copyIpAddressMenuItem.Visible = trayViewModel.IsInternalLicenseValid;
			openLogMenuItem.Visible = trayViewModel.IsDebugLicenseValid;
		}


		private void UpdateTooltip()
		{
			trayIcon.Text = trayViewModel.Tooltip;
		}


		private void TrayIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A double-click has no Enabled flag to block it, unlike the menu items, so CanExecute
			// is checked here before executing.
			if (trayViewModel.OpenControlPanelCommand.CanExecute(null))
			{
				trayViewModel.OpenControlPanelCommand.Execute(null);
			}
		}


		/// <summary>
		/// Menu handlers call Execute without checking CanExecute. They depend on UpdateMenu having
		/// disabled items whose commands cannot run.
		/// </summary>
		private void TrayMenu_ShowControlPanel(object sender, EventArgs e)
		{
			trayViewModel.OpenControlPanelCommand.Execute(null);
		}


		private void TrayMenu_ShowAboutDialog(object sender, EventArgs e)
		{
			trayViewModel.OpenAboutDialogCommand.Execute(null);
		}


		private void TrayMenu_ExitApplication(object sender, EventArgs e)
		{
			trayViewModel.ExitApplicationCommand.Execute(null);
		}

		private void TrayMenu_OpenReferenceManual(object sender, EventArgs e)
		{
			trayViewModel.OpenReferenceManualCommand.Execute(null);
		}

		private void TrayMenu_OpenReferenceManualInternal(object sender, EventArgs e)
		{
			trayViewModel.OpenReferenceManualInternalCommand.Execute(null);
		}

		private void TrayMenu_OpenCodeSnippets(object sender, EventArgs e)
		{
			trayViewModel.OpenCodeSnippetsCommand.Execute(null);
		}

		private void TrayMenu_StartRunner(object sender, EventArgs e)
		{
			trayViewModel.StartRunnerCommand.Execute(null);
		}

		private void TrayMenu_CopyIpAddress(object sender, EventArgs e)
		{
			trayViewModel.CopyIpAddressCommand.Execute(null);
		}

		private void TrayMenu_OpenLog(object sender, EventArgs e)
		{
			trayViewModel.OpenLogCommand.Execute(null);
		}
	}
}
