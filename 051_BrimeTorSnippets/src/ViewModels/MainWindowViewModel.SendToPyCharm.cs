using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using UnifiedUI.Controls;

namespace BrimeTor.Snippets.ViewModels
{
    public partial class MainWindowViewModel
    {
        /// <summary>
        /// Puts the selected snippet on the clipboard and starts PyCharm through the BrimeTor PyCharm launcher installed
        /// beside this program, so that the snippet can be pasted there.
        /// </summary>
        private void SendToPyCharm()
        {
            CopyToClipboard(SelectedCode);
            try
            {
                Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrimeTor.PyCharmLauncher.exe"));
            }
            catch (Exception e)
            {
                UUIMessageBox.Show(e.Message, "PyCharm could not be started", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
