/*
 * Backs the main window. It loads the snippet tree from the opened snippets file, filters it by
 * search text, renders the selected leaf's code as HTML and exposes the menu commands. Most
 * settings are read from and written to the static Options, so a change made here is what
 * Options.Save persists. A selection flows through SelectedItem, UpdateSelectedCode, SelectedCode
 * and UpdateHtmlCode into HtmlCode. Replacing Roots clears SelectedCode to restart that chain.
 * Changing the tab size reindents the loaded tree, and changing the path reparses it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Snippets.Common;
using BrimeTor.Snippets.GlobalOptions;
using BrimeTor.Snippets.Models;
using BrimeTor.Snippets.Views;
using Microsoft.Win32;
using UnifiedUI.Controls;

namespace BrimeTor.Snippets.ViewModels
{
    public partial class MainWindowViewModel : ViewModel
    {
        /// <summary>
        /// Holds the top-level nodes; filtering and reset look only at these and their direct
        /// children.
        /// </summary>
        private ObservableCollection<TreeNodeViewModel> roots = new ObservableCollection<TreeNodeViewModel>();
        private TreeNodeViewModel selectedItem;
        private string searchText = string.Empty;
        private string selectedCode = string.Empty;
        private string htmlCode = string.Empty;
        private bool recentSnippetsMenuEnabled;

        public MainWindowViewModel()
        {
            // Set once before subscribing, so the menu state is right even if the list never
            // changes.
            RecentSnippetsMenuEnabled = Options.RecentSnippets.Count != 0;
            Options.RecentSnippets.CollectionChanged += UpdateRecentFilesMenuEnabled;

            // The tree is loaded before the commands exist; a parse error here leaves an empty
            // tree without any message.
            LoadSnippets();

            OpenSnippetsCommand = Command.CreateMethodCommand("OpenSnippetsCommand", () => { OpenSnippets(); });
            AppendSnippetsCommand = Command.CreateMethodCommand("AppendSnippetsCommand", () => { AppendSnippets(); });
            OpenRecentSnippetsCommand = Command.CreateMethodCommand("OpenRecentSnippetsCommand", o => { OpenRecentSnippets(o); });
            RefreshSnippetsCommand = Command.CreateMethodCommand("RefreshSnippetsCommand", () => { RefreshSnippets(); });
            SettingsCommand = Command.CreateMethodCommand("SettingsCommand", () => { ShowSettings(); });
            RestoreDefaultsCommand = Command.CreateMethodCommand("RestoreDefaultsCommand", () => { RestoreDefaults(); });
            AboutCommand = Command.CreateMethodCommand("AboutCommand", () => ShowAbout());
            // Copy is the only command with a can-execute check; its parameter carries the text to
            // copy.
            CopyToClipboardCommand = Command.CreateMethodCommand("CopyToClipboardCommand", o => CopyToClipboard(o), canExecuteCopyToClipboard);
            SendToPyCharmCommand = Command.CreateMethodCommand("SendToPyCharmCommand", () => { SendToPyCharm(); });
            OpenReferenceManualCommand = Command.CreateMethodCommand("OpenReferenceManualCommand", () => { OpenReferenceManual(); });

            // When no documentation path is registered for the tool, falls back to Tooling.html
            // under the product data directory. The folder is named after the product name with
            // its spaces removed.
            documentationPath = InfraConfiguration.GetToolDocumentationPath("BrimeTor.Snippets");
            if (string.IsNullOrEmpty(documentationPath))
            {
                documentationPath = Path.Combine(InfraConfiguration.ProductDataDirectory, "ReferenceManual", "Extras", InfraConfiguration.ProductName.Replace(" ", ""), "Tooling.html");
            }
        }

        #region Properties

        /// <summary>
        /// Zero counts as unset: the getter replaces it with the default and stores that back in
        /// Options.
        /// </summary>
        public int TabSize
        {
            get
            {
                if (Options.TabSize == 0)
                    Options.TabSize = Constants.defaultTabSize;
                return Options.TabSize;
            }

            set
            {
                if (Options.TabSize != value)
                {
                    // Only a real change is applied. Values below 2 throw, so callers must
                    // validate input first.
                    if (value < 2)
                        throw new ArgumentException("Minimal tab size is 2.");

                    // The old indent is captured before Options changes, because Tab is computed
                    // from TabSize. Reindent then swaps them; for example, going from 4 to 2
                    // replaces four spaces with two.
                    string oldTab = Tab;
                    Options.TabSize = value;
                    SnippetsParser.Reindent(Roots, oldTab, Tab);
                }
            }
        }

        /// <summary>
        /// Rebuilt on each read as TabSize spaces, so 4 gives four spaces. This is the indent unit
        /// passed to the parser and the HTML converter.
        /// </summary>
        public string Tab
        {
            get
            {
                string tab = string.Empty;
                for (int i = 0; i < TabSize; i++)
                    tab += " ";
                return tab;
            }
        }

        public string SnippetsPath
        {
            get
            {
                // A null or empty opened path falls back to DefaultSnippetsPath, which is then
                // stored as the opened path.
                if (Options.OpenedSnippetsPath == null || Options.OpenedSnippetsPath == string.Empty)
                    Options.OpenedSnippetsPath = Options.DefaultSnippetsPath;
                return Options.OpenedSnippetsPath;
            }

            set
            {
                // Normalizes the path, records it in the recent list and makes it the opened file,
                // then reparses. Null or empty input changes nothing in Options and just reparses
                // the current file.
                Options.SetOpenedSnippets(value);
                Reparse();
            }
        }

        public ObservableCollection<TreeNodeViewModel> Roots
        {
            get
            {
                return roots;
            }

            set
            {
                SetProperty("Roots", value, ref roots);
                // Clearing the code once a new tree is set drops the old selection's text and
                // regenerates the HTML.
                SelectedCode = null;
            }
        }

        public TreeNodeViewModel SelectedItem
        {
            get
            {
                return selectedItem;
            }

            set
            {
                SetProperty("SelectedItem", value, ref selectedItem);
                // A node with children or with no code leaves SelectedCode unchanged, so selecting
                // a category keeps the last snippet shown.
                UpdateSelectedCode();
            }
        }

        public string SearchText
        {
            get
            {
                return searchText;
            }

            set
            {
                SetProperty("SearchText", value, ref searchText);

                // An empty search shows every node again; any other text reapplies the filter to
                // the whole tree.
                if (value == "")
                    ResetFilter();
                else
                    FilterSnippets();
            }
        }

        public string SelectedCode
        {
            get
            {
                return selectedCode;
            }

            set
            {
                SetProperty("SelectedCode", value, ref selectedCode);
                UpdateHtmlCode();
            }
        }

        public string HtmlCode
        {
            get
            {
                return htmlCode;
            }

            set
            {
                SetProperty("HtmlCode", value, ref htmlCode);
            }
        }

        public bool RecentSnippetsMenuEnabled
        {
            get
            {
                return recentSnippetsMenuEnabled;
            }

            set
            {
                SetProperty("RecentSnippetsMenuEnabled", value, ref recentSnippetsMenuEnabled);
            }
        }

        public bool DarkTheme
        {
            get
            {
                return GlobalOptions.Options.UseDarkTheme;
            }

            set
            {
                // Only a real change re-renders the HTML, so the view switches colors without a
                // new selection.
                if (Options.UseDarkTheme != value)
                {
                    Options.UseDarkTheme = value;
                    UpdateHtmlCode();
                }
            }
        }

        #endregion

        #region Commands

        public Command OpenSnippetsCommand { get; }

        public Command AppendSnippetsCommand { get; }

        public Command OpenRecentSnippetsCommand { get; }

        public Command RefreshSnippetsCommand { get; }

        public Command SettingsCommand { get; }

        public Command RestoreDefaultsCommand { get; }

        public Command AboutCommand { get; }

        public Command CopyToClipboardCommand { get; }

        public Command SendToPyCharmCommand { get; }

        public Command OpenReferenceManualCommand { get; }

        #endregion

        private void UpdateRecentFilesMenuEnabled(object sender, NotifyCollectionChangedEventArgs e)
        {
            RecentSnippetsMenuEnabled = Options.RecentSnippets.Count != 0;
        }

        /// <summary>
        /// Used at startup and by Refresh. Any parse error silently leaves an empty tree, unlike
        /// Reparse, which also reports it.
        /// </summary>
        private void LoadSnippets()
        {
            try
            {
                Roots = SnippetsParser.Parse(SnippetsPath, Tab);
            }
            catch (Exception)
            {
                Roots = new ObservableCollection<TreeNodeViewModel>();
            }
        }

        private void ResetFilter()
        {
            foreach (TreeNodeViewModel root in Roots)
            {
                root.IsShown = true;
                foreach (TreeNodeViewModel child in root.Children)
                    child.IsShown = true;
            }
        }

        /// <summary>
        /// Matches case-insensitive substrings in each child's name or in any of its code lines. A
        /// root stays visible only if at least one child matches; root names are not tested. For
        /// example, searching "loop" shows a child named "For Loop" and its root, and hides that
        /// root's other children.
        /// </summary>
        private void FilterSnippets()
        {
            foreach (TreeNodeViewModel root in Roots)
            {
                root.IsShown = false;
                foreach (TreeNodeViewModel child in root.Children)
                {
                    if (child.Name.ToLower().Contains(SearchText.ToLower()) ||
                        child.Code.Any(t => t.ToLower().Contains(SearchText.ToLower())))
                    {
                        root.IsShown = true;
                        child.IsShown = true;
                    }

                    else
                        child.IsShown = false;
                }
            }
        }

        private void UpdateSelectedCode()
        {
            if (SelectedItem == null || SelectedItem.Code.Count == 0)
                return;

            // Nodes with children are categories, not snippets, so their code isn't shown.
            if (SelectedItem.Children.Count() != 0)
                return;

            // Lines are joined with no separator, so any line breaks in the result come from the
            // stored lines themselves.
            StringBuilder builder = new StringBuilder();
            foreach (string s in SelectedItem.Code)
                builder.Append(s);
            SelectedCode = builder.ToString();
        }

        private void UpdateHtmlCode()
        {
            HtmlCode = HtmlConverter.ConvertToHtml(SelectedCode, Tab, DarkTheme);
        }

        /// <summary>
        /// Works like LoadSnippets but reports a parse failure in a warning box. It runs when the
        /// path is set through SnippetsPath.
        /// </summary>
        private void Reparse()
        {
            try
            {
                Roots = SnippetsParser.Parse(SnippetsPath, Tab);
            }
            catch (Exception e)
            {
                Roots = new ObservableCollection<TreeNodeViewModel>();
                UUIMessageBox.Show(e.Message, "Snippets parser failure", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Enabled only when the selected node has code lines; the copied text itself comes from
        /// the command parameter.
        /// </summary>
        private bool canExecuteCopyToClipboard()
        {
            if (SelectedItem == null || SelectedItem.Code.Count == 0)
                return false;
            return true;
        }

        private void OpenSnippets()
        {
            var fileDialog = new OpenFileDialog()
            {
                Title = "Open Snippets"
            };

            bool? result = fileDialog.ShowDialog();
            if (result == true)
            {
                string fileName = fileDialog.FileName;
                // Going through the SnippetsPath setter also adds the file to the recent list and
                // reparses; a cancelled dialog changes nothing.
                SnippetsPath = fileName;
            }
        }

        private void AppendSnippets()
        {
            var fileDialog = new OpenFileDialog()
            {
                Title = "Append Snippets"
            };

            bool? result = fileDialog.ShowDialog();
            if (result == true)
            {
                string fileName = fileDialog.FileName;
                try
                {
                    // Parsing into a separate collection first means a failing file leaves the
                    // current tree untouched. The appended file is not recorded as opened or
                    // recent.
                    ObservableCollection<TreeNodeViewModel> roots = SnippetsParser.Parse(fileName, Tab);
                    SnippetsParser.Append(Roots, roots);
                }

                catch (Exception e)
                {
                    UUIMessageBox.Show(e.Message, "Snippets parser failure", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void OpenRecentSnippets(object o)
        {
            // The parameter is expected to be a path string; anything else is ignored.
            string filePath = o as string;
            if (filePath == null)
                return;

            if (File.Exists(filePath))
            {
                // Reloads through RefreshSnippets, so a parse error gives an empty tree without a
                // message. A missing file only shows a notice and keeps the current tree.
                Options.SetOpenedSnippets(filePath);
                RefreshSnippets();
            }
            else
                UUIMessageBox.Show($"File '{filePath}' was not found.", "File not found", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void RefreshSnippets()
        {
            LoadSnippets();
        }

        private void ShowSettings()
        {
            SettingsDialog dialog = new SettingsDialog();
            dialog.TabSize = TabSize;
            dialog.SnippetsLocation = SnippetsPath;
            // The dialog offers the light and dark theme names; choosing the dark one turns
            // DarkTheme on.
            string defaultTheme = Constants.defaultThemeNameLight;
            string alternativeTheme = Constants.defaultThemeNameDark;
            dialog.Themes = new List<string>(new string[] { defaultTheme, alternativeTheme });
            dialog.SelectedTheme = DarkTheme ? alternativeTheme : defaultTheme;

            bool? result = dialog.ShowDialog();
            // Settings are applied only when the dialog is confirmed. The path is set only if it
            // changed, which avoids a needless reparse and recent-list update.
            if (result == true)
            {
                TabSize = dialog.TabSize;
                if (SnippetsPath != dialog.SnippetsLocation)
                    SnippetsPath = dialog.SnippetsLocation;
                DarkTheme = dialog.SelectedTheme == alternativeTheme;
                // Rebuilds SelectedCode from the selected node after a possible reindent, so the
                // shown code picks up the new indentation.
                UpdateSelectedCode();
            }
        }

        /// <summary>
        /// Goes through the properties, so the tree is reindented, reparsed and re-rendered. Window
        /// geometry is not touched, and the default path may be added to the recent list like any
        /// opened file.
        /// </summary>
        private void RestoreDefaults()
        {
            TabSize = Constants.defaultTabSize;
            SnippetsPath = Options.DefaultSnippetsPath;
            DarkTheme = Constants.defaultUseDarkTheme;
            UUIMessageBox.Show("Successfully restored application defaults.", "Defaults Restored", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void ShowAbout()
        {
            AboutDialog dialog = new AboutDialog();
            dialog.DataContext = new AboutDialogViewModel();
            dialog.ShowDialog();
        }

        private void CopyToClipboard(object o)
        {
            if (o is string)
            {
                string code = (o as string);
                // Whitespace-only text is not copied; other text is copied with leading and
                // trailing whitespace removed.
                if (code.Trim() != string.Empty)
                    Clipboard.SetText(code.Trim());
            }
        }

        private void OpenReferenceManual()
        {
            try
            {
                // Shell execution with the open verb lets the system's default handler open the
                // HTML manual. Any failure, such as a missing file, is silently ignored.
                var process = new System.Diagnostics.Process()
                {
                    StartInfo = { FileName = documentationPath, UseShellExecute = true, Verb = "open" }
                };
                process.Start();
            }
            catch
            {
                // ignored
            }
        }

        private string documentationPath;
    }
}
