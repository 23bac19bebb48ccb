/*
 * Shows the control panel bound to its view-model, and closing it only hides it. It restores its
 * saved bounds at construction if they still intersect a screen, and saves them whenever the user
 * closes the window. Once loaded, it adds an Exit entry to the system menu and hooks the window
 * procedure, so that choosing Exit runs the view-model's exit command. When the view-model's
 * IsWindowVisible becomes true, the window is brought forward on the dispatcher thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using BrimeTor.ServerHost.Utilities;
using BrimeTor.ServerHost.ViewModels;
using Rect = System.Windows.Rect;
using Screen = System.Windows.Forms.Screen;

namespace BrimeTor.ServerHost
{
    public partial class ControlPanel :Window
    {
        private readonly IControlPanelViewModel controlPanelViewModel;
        /// <summary>
        /// Command id given to the inserted Exit item and matched again in WndProc.
        /// </summary>
        private const int MenuItemExitId = 1000;

        public ControlPanel(IControlPanelViewModel controlPanelViewModel)
        {
            this.controlPanelViewModel = controlPanelViewModel;

            DataContext = controlPanelViewModel;
            InitializeComponent();
            RegisterEvents();
            LoadWindowLocation();

            // The system menu is changed in Loaded, once the window has a native handle.
            Loaded += ControlPanel_Loaded;
        }

        private void ControlPanel_Loaded(object sender, RoutedEventArgs e)
        {
            IntPtr windowHandle = new WindowInteropHelper(this).Handle;
            HwndSource windowSource = HwndSource.FromHwnd(windowHandle);

            IntPtr systemMenuHandle = Win32.GetSystemMenu(windowHandle, false);

            // Inserted by position: a separator at 5, then Exit right after it at 6.
            Win32.InsertMenu(systemMenuHandle, 5, Win32.MF_BYPOSITION | Win32.MF_SEPARATOR, 0, string.Empty); // <-- Add a menu separator
            Win32.InsertMenu(systemMenuHandle, 6, Win32.MF_BYPOSITION, MenuItemExitId, "Exit"); // <-- Add a menu item

            windowSource.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The hook never sets handled and returns zero, so default processing of the system
            // command still happens after the exit command runs.
            if ((msg == Win32.SM_SYSCOMMAND) && ((int)wParam == MenuItemExitId))
            {
                controlPanelViewModel.ExitApplicationCommand.Execute(null);
            }

            return IntPtr.Zero;
        }

        private void RegisterEvents()
        {
            controlPanelViewModel.PropertyChanged += ControlPanelViewModel_PropertyChanged;
        }

        private void ControlPanelViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //
            // Windows must be shown from the STA thread
            //

            if (e.PropertyName == "IsWindowVisible" && controlPanelViewModel.IsWindowVisible)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(ForceShow));
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            SaveWindowLocation();

            // The close is cancelled so that the one instance App created stays usable; the bounds
            // are saved first so they survive the hide.
            e.Cancel = true;
            Hide();
        }

        private void CancelListeningPortChangeImage_OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            controlPanelViewModel.NetworkingSection.ResetListeningPortChangeCommand.Execute(null);
        }

        private void ForceShow()
        {
            if (!IsVisible)
            {
                Show();
            }

            if (WindowState != WindowState.Normal)
            {
                WindowState = WindowState.Normal;
            }

            // Setting Topmost briefly around Activate pulls the window in front of others, and the
            // previous setting is then restored.
            bool previousTopMost = Topmost;
            Topmost = true;
            Activate();
            Topmost = previousTopMost;
        }

        private void LoadWindowLocation()
        {
            Rect? storedWindowLocation = controlPanelViewModel.LoadWindowLocation();

            // A stored rectangle that no longer intersects any screen, such as one left on a
            // removed monitor, falls back to centring.
            if (storedWindowLocation.HasValue && IsWindowLocationOnScreen(storedWindowLocation.Value))
            {
                WindowStartupLocation = WindowStartupLocation.Manual;
                Left = storedWindowLocation.Value.Left;
                Top = storedWindowLocation.Value.Top;
                Width = storedWindowLocation.Value.Width;
                Height = storedWindowLocation.Value.Height;
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
        }

        private void SaveWindowLocation()
        {
            var windowLocation = new Rect(Left, Top, Width, Height);
            controlPanelViewModel.SaveWindowLocation(windowLocation);
        }

        private bool IsWindowLocationOnScreen(Rect windowLocation)
        {
            // The casts truncate toward zero, so a Left of -5.7 becomes -5. Any overlap with any
            // screen's bounds, even a single pixel, counts as on screen.
            var windowLocationAsRectangle = new Rectangle((int)windowLocation.Left,
                                                          (int)windowLocation.Top,
                                                          (int)windowLocation.Width,
                                                          (int)windowLocation.Height);

            bool isOnScreen = Screen.AllScreens.Any(s => s.Bounds.IntersectsWith(windowLocationAsRectangle));
            return isOnScreen;
        }
    }
}
