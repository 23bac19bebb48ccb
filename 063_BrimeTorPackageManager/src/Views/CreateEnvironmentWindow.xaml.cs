/*
 * Modal window bound to a CreateEnvironmentViewModel, which closes the window by raising
 * CloseRequested. The DataContext is assigned before InitializeComponent, so XAML bindings find
 * the view model as soon as the markup loads.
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
    using BrimeTor.PackageManager.ViewModels;

    public partial class CreateEnvironmentWindow : UUIModal
    {
        public CreateEnvironmentWindow(CreateEnvironmentViewModel viewModel)
        {
            this.DataContext = viewModel;
            viewModel.CloseRequested += (sender, args) => this.Close();
            this.InitializeComponent();
        }
    }
}
