/*
 * Code-behind for the About window, which does nothing beyond loading its XAML and letting the
 * user drag it. Only a left-button press starts DragMove, since DragMove needs the left button
 * held.
 */
namespace BrimeTor.PackageManager.Views
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Baml2006;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using UnifiedUI.Controls;

    public partial class AboutDialog : Window
    {
        public AboutDialog()
        {
            this.InitializeComponent();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
    }
}
