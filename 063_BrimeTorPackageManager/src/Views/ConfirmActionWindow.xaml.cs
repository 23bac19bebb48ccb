/*
 * Modal yes/no confirmation whose answer the caller reads from Result after the window closes.
 * Each button sets Result and closes the window; Result starts as No, so closing the window any
 * other way also counts as No.
 */
namespace BrimeTor.PackageManager.Views
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Baml2006;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using UnifiedUI.Controls;

    public partial class ConfirmActionWindow : UUIModal
    {
        public MessageBoxResult Result { get; private set; } = MessageBoxResult.No;

        public ConfirmActionWindow()
        {
            this.InitializeComponent();
        }

        private void ButtonYes_OnClick(object sender, RoutedEventArgs e)
        {
            this.Result = MessageBoxResult.Yes;
            this.Close();
        }

        private void ButtonNo_OnClick(object sender, RoutedEventArgs e)
        {
            this.Result = MessageBoxResult.No;
            this.Close();
        }
    }
}
