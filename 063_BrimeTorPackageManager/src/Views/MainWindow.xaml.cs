/*
 * Code-behind for the main window, which takes its MainWindowViewModel from the DataContext and
 * handles view-only concerns. Geometry is restored from Options in the constructor and written
 * back in OnClosing, where the two view-model subscriptions made in the constructor are removed.
 * Once loaded, it restyles the templated title bar and asks the view model to check the network
 * and load environments. Other handlers scroll the output log when CmdOutput changes, scroll to a
 * changed package, sort the installed list by column header, share list widths by fixed
 * proportions and pass mouse-wheel scrolling to the parent.
 */
namespace BrimeTor.PackageManager.Views
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Baml2006;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shell;
    using BrimeTor.PackageManager.Common;
    using BrimeTor.PackageManager.OptionsNs;
    using BrimeTor.PackageManager.ViewModels;
    using UnifiedUI.Controls;

    public partial class MainWindow : UUIWindow
    {
        /// <summary>
        /// The header currently sorted by and its arrow adorner; both stay null until the first
        /// header click and are replaced together on each click.
        /// </summary>
        private GridViewColumnHeader installedListViewSortCol;
        private SortAdorner installedListViewSortAdorner;
        private MainWindowViewModel vm;

        public MainWindow()
        {
            this.InitializeComponent();
            this.Left = Options.WindowLeft;
            this.Top = Options.WindowTop;
            this.Width = Options.WindowWidth;
            this.Height = Options.WindowHeight;
            this.WindowState = Options.WindowState;

            // Read after InitializeComponent, so the DataContext must already hold a
            // MainWindowViewModel here or the cast throws.
            this.vm = (MainWindowViewModel) this.DataContext;
            this.vm.CmdOutput.CollectionChanged += this.CmdOutput_CollectionChanged;
            this.vm.PackageChanged += this.OnPackageChanged;
        }

        /// <summary>
        /// Template parts only exist once the template is applied, which is why this runs from the
        /// Loaded handler; the caption height, header grid height and top border thickness all use
        /// 32 so the draggable caption lines up with the drawn header.
        /// </summary>
        private void CustomizeTitleBar()
        {
            WindowChrome wc = new WindowChrome();
            wc.CaptionHeight = 32;
            wc.CornerRadius = new CornerRadius(0);
            wc.GlassFrameThickness = new Thickness(0);
            wc.ResizeBorderThickness = new Thickness(5);
            WindowChrome.SetWindowChrome(this, wc);

            ((Grid) this.GetTemplateChild("HeaderGrid")).Height = 32.0;
            ((Border) this.GetTemplateChild("2_T")).BorderThickness = new Thickness(1.0, 32.0, 1.0, 1.0);

            Image icon = (Image) this.GetTemplateChild("Icon");
            icon.Margin = new Thickness(6.0, 0.0, 0.0, 0.0);
            icon.VerticalAlignment = VerticalAlignment.Center;
            ((TextBlock) this.GetTemplateChild("Title")).Margin = new Thickness(6.0, 10.0, 14.0, 0.0);
            ((ContentControl) this.GetTemplateChild("Logo")).Visibility = Visibility.Collapsed;
        }

        private void OnPackageChanged(object sender, PackageChangedEventArgs e)
        {
            // Scrolls whichever list the event names so the changed package becomes visible.
            if (e.ListType == ListType.Available)
                this.AvailableListView.ScrollIntoView(e.Package);
            else
                this.InstalledListView.ScrollIntoView(e.Package);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            Options.WindowLeft = this.Left;
            Options.WindowTop = this.Top;
            Options.WindowWidth = this.Width;
            Options.WindowHeight = this.Height;
            Options.WindowState = this.WindowState;
            // Unhooks the handlers added in the constructor, after the geometry has been stored in
            // Options for saving on exit.
            this.vm.CmdOutput.CollectionChanged -= this.CmdOutput_CollectionChanged;
            this.vm.PackageChanged -= this.OnPackageChanged;
            base.OnClosing(e);
        }

        private void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            this.CustomizeTitleBar();
            this.vm.CheckNetworkAvailibility();
            this.vm.LoadEnvironments(null);
        }

        private void CmdOutput_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OutputLogItemsControl.ScrollIntoView();
        }

        private void InstalledLvColumnHeader_OnClick(object sender, RoutedEventArgs e)
        {
            // Each header's Tag must hold the name of the item property to sort by.
            var column = sender as GridViewColumnHeader;
            string sortBy = column.Tag.ToString();
            if (this.installedListViewSortCol != null)
            {
                AdornerLayer.GetAdornerLayer(this.installedListViewSortCol).Remove(this.installedListViewSortAdorner);
                this.InstalledListView.Items.SortDescriptions.Clear();
            }

            ListSortDirection newDir = ListSortDirection.Ascending;
            // Only a repeat click on the column already sorted ascending flips to descending; e.g.
            // clicking Name gives ascending, again descending, a third time ascending, and
            // clicking another header always starts ascending.
            if (this.installedListViewSortCol == column && this.installedListViewSortAdorner.Direction == newDir)
                newDir = ListSortDirection.Descending;

            this.installedListViewSortCol = column;
            this.installedListViewSortAdorner = new SortAdorner(this.installedListViewSortCol, newDir);
            AdornerLayer.GetAdornerLayer(this.installedListViewSortCol).Add(this.installedListViewSortAdorner);
            this.InstalledListView.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));

            // Adds Name ascending as a tie-breaker when sorting by IsMostRecent.
            if (sortBy == "IsMostRecent")
            {
                this.InstalledListView.Items.SortDescriptions.Add(new SortDescription(
                    "Name",
                    ListSortDirection.Ascending));
            }
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Marks the wheel event handled and re-raises it as a plain MouseWheel event on the
            // list's parent, so the enclosing area scrolls instead of the list taking the wheel.
            if (!(sender is ListBox) || e.Handled)
                return;

            e.Handled = true;
            MouseWheelEventArgs eventArg =
                new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta) {RoutedEvent = UIElement.MouseWheelEvent};
            eventArg.Source = sender;
            (((Control) sender).Parent as UIElement).RaiseEvent(eventArg);
        }

        private void AvailableListView_OnSizeChangedListView_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ListView sndr = sender as ListView;
            GridView gridView = sndr.View as GridView;
            // Reserves the system scroll-bar width plus 6 units and shares the rest 85/15; e.g.
            // 500 wide with a 17-unit scroll bar leaves 477, giving 405.45 and 71.55.
            var workingWidth = sndr.ActualWidth - SystemParameters.VerticalScrollBarWidth - 6;
            const double proportion = 0.85;
            gridView.Columns[0].Width = workingWidth * proportion;
            gridView.Columns[1].Width = workingWidth * (1 - proportion);
        }

        private void InstalledListView_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ListView sndr = sender as ListView;
            GridView gridView = sndr.View as GridView;
            // Same reserve, shared 60/20/20; e.g. 477 units become 286.2, 95.4 and 95.4.
            var workingWidth = sndr.ActualWidth - SystemParameters.VerticalScrollBarWidth - 6;
            const double proportion0 = 0.6;
            const double proportion1 = 0.2;
            const double proportion2 = 0.2;
            gridView.Columns[0].Width = workingWidth * proportion0;
            gridView.Columns[1].Width = workingWidth * proportion1;
            gridView.Columns[2].Width = workingWidth * proportion2;
        }

        private void ListBox_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ((ListBox) sender).SelectedItem = null;
        }

        /// <summary>
        /// Unchecking the licenses pop-up toggle asks the view model to refresh if the licenses
        /// changed.
        /// </summary>
        private void LicensesPopUpButton_OnUnchecked(object sender, RoutedEventArgs e) =>
            this.vm.RefreshIfLicenseChangedCommand.Execute(null);
    }
}
