/*
 * Modal shown when the network is unavailable: each button records Retry, Continue or Exit in
 * Answer and closes the window for the caller to read.
 */
namespace BrimeTor.PackageManager.Views
{
    using System.Windows;
    using UnifiedUI.Controls;

    public enum NetworkDisconnectedWindowAnswer
    {
        Retry,
        Continue,
        Exit
    }

    public partial class NetworkDisconnectedWindow : UUIModal
    {
        /// <summary>
        /// Starts as Retry, so closing the window any other way checks the connection again.
        /// </summary>
        public NetworkDisconnectedWindowAnswer Answer { get; private set; } = NetworkDisconnectedWindowAnswer.Retry;

        public NetworkDisconnectedWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Retry only closes, since Answer already holds Retry.
        /// </summary>
        private void ButtonRetry_OnClick(object sender, RoutedEventArgs e) => this.Close();

        private void ButtonContinue_OnClick(object sender, RoutedEventArgs e)
        {
            // Answer is set before Close so the choice is in place once the window has closed.
            this.Answer = NetworkDisconnectedWindowAnswer.Continue;
            this.Close();
        }

        private void ButtonExit_OnClick(object sender, RoutedEventArgs e)
        {
            this.Answer = NetworkDisconnectedWindowAnswer.Exit;
            this.Close();
        }
    }
}
