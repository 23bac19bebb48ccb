/*
 * Takes the view model from the window's resources, keeps the browser preview in step with its
 * HTML, and hands it the tree's selected node.
 */
using System.Windows;
using BrimeTor.Snippets.Models;
using BrimeTor.Snippets.ViewModels;

namespace BrimeTor.Snippets.Views
{
    public partial class MainWindow : Window
    {
        private readonly MainWindowViewModel vm;

        public MainWindow()
        {
            InitializeComponent();
            vm = (MainWindowViewModel)FindResource("ViewModel");
            // The preview shows the view model's HTML; a WebBrowser takes it only through NavigateToString.
            vm.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(MainWindowViewModel.HtmlCode))
                    CodeBrowser.NavigateToString(vm.HtmlCode);
            };
            // PropertyChanged only reports changes, so the first HTML is shown once the window has
            // loaded.
            Loaded += (sender, e) => CodeBrowser.NavigateToString(vm.HtmlCode);
        }

        private void TreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            vm.SelectedItem = e.NewValue as TreeNodeViewModel;
        }
    }
}
