/*
 * Code-behind of the about dialog; it only loads its XAML.
 */
using System.Windows;

namespace BrimeTor.Snippets.Views
{
    public partial class AboutDialog : Window
    {
        public AboutDialog()
        {
            InitializeComponent();
        }
    }
}
