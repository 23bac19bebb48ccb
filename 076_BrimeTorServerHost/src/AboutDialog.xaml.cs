/*
 * A window showing the about view-model; closing only hides it, so the single instance App creates
 * can be shown again.
 */
using BrimeTor.ServerHost.ViewModels;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace BrimeTor.ServerHost
{
    public partial class AboutDialog :Window
    {
        public AboutDialog(IAboutDialogViewModel aboutDialogViewModel)
        {
            DataContext = aboutDialogViewModel;
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancelling keeps the window object alive for reuse.
            e.Cancel = true;
            Hide();
        }
    }
}
