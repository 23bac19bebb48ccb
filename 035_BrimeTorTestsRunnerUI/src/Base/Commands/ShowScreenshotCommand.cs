/*
 * A WPF command, used from a context menu, opens the desktop screenshot saved for a crashed test.
 * CanExecute and Execute walk the same chain: the menu's placement target must be a TextBlock
 * whose DataContext is a TestTreeItemViewModel. CanExecute enables the command only for items in
 * the Crashed state. Execute builds the file name from the item's class name, looks for it next to
 * the running assembly, and opens it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.TestsRunnerUI.TreeOverview.Items;

namespace BrimeTor.TestsRunnerUI.Base.Commands
{
    public class ShowScreenshotCommand : ICommand
    {
        #region Implementation of ICommand

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            if (parameter is ContextMenu menu)
            {
                if (menu.PlacementTarget is TextBlock textBlock)
                {
                    if (textBlock.DataContext is TestTreeItemViewModel model)
                    {
                        return model.State == TestElementStatus.Crashed;
                    }
                }
            }

            return false;
        }

        public void Execute(object parameter)
        {
            if (parameter is ContextMenu menu)
            {
                if (menu.PlacementTarget is TextBlock textBlock)
                {
                    if (textBlock.DataContext is TestTreeItemViewModel model)
                    {
                        // GetDirectoryName returns the folder without a trailing separator, so
                        // Path.Combine below adds one.
                        string executionDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        // For example, class name LoginTests gives
                        // TestCrash_LoginTests_Desktop.png in the assembly's folder.
                        string screenshotFilePath = Path.Combine(executionDirectory, $"TestCrash_{model.Identifier.TestElementClassName}_Desktop.png");

                        if (File.Exists(screenshotFilePath))
                        {
                            Process.Start(screenshotFilePath);
                            // Returning here skips the error message below.
                            return;
                        }
                    }
                }
            }

            // Reached when any type check fails or the file is missing, including when Execute
            // runs on an item CanExecute would reject.
            MessageBox.Show("Unable to find screenshot file.");
        }

        #endregion
    }
}
