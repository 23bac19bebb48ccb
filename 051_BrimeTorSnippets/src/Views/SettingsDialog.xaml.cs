/*
 * Settings dialog that binds to its own properties, which the caller fills before showing it and
 * reads back after OK.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BrimeTor.Snippets.Views
{
    public partial class SettingsDialog : Window
    {
        public SettingsDialog()
        {
            InitializeComponent();
            // Bound once shown, after the caller has set the values.
            Loaded += (sender, e) => DataContext = this;
        }

        public int TabSize { get; set; }

        public string SnippetsLocation { get; set; }

        public List<string> Themes { get; set; }

        public string SelectedTheme { get; set; }

        private void ButtonOk_OnClick(object sender, RoutedEventArgs e)
        {
            // With a validation error in either text box the dialog stays open and DialogResult is
            // unchanged.
            if (!Validation.GetHasError(TabSizeTextBox) && !Validation.GetHasError(SnippetsLocationTextBox))
                DialogResult = true;
        }
    }
}
