/*
 * Holds the program's settings in static state and persists them to an XML file in the product
 * data directory. Load reads the file into the backing fields and window settings, falls back to
 * RestoreDefaults when the file is missing or any read fails, and then clamps the window to the
 * screen. Save rebuilds the whole file from the current values. Tab size, theme and snippet paths
 * live in private fields here, while window geometry and state pass straight through to the
 * application settings object. Both sets are written as the same kind of Option element.
 * SetOpenedSnippets keeps RecentSnippets as a capped list of full paths with no case-insensitive
 * duplicates.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Xml.Linq;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Snippets.Common;
using BrimeTor.Snippets.Tools;

namespace BrimeTor.Snippets.GlobalOptions
{
    public static class Options
    {
        /// <summary>
        /// The most recent paths are at the end: Load appends saved entries in file order, and
        /// SetOpenedSnippets trims from the front. The main view model watches its
        /// CollectionChanged event.
        /// </summary>
        public static ObservableCollection<string> RecentSnippets = new ObservableCollection<string>();

        private static string defaultSnippetsPath = string.Empty;
        public static string DefaultSnippetsPath
        {
            get => defaultSnippetsPath;
            set => defaultSnippetsPath = value;
        }

        /// <summary>
        /// Null means no file has been chosen yet. Save writes null as an empty Value, and the main
        /// view model treats both null and empty as falling back to DefaultSnippetsPath.
        /// </summary>
        private static string openedSnippetsPath = null;
        public static string OpenedSnippetsPath
        {
            get => openedSnippetsPath;
            set => openedSnippetsPath = value;
        }

        private static int tabSize = Constants.defaultTabSize;
        public static int TabSize
        {
            get => tabSize;
            set => tabSize = value;
        }

        private static bool useDarkTheme = Constants.defaultUseDarkTheme;
        public static bool UseDarkTheme
        {
            get => useDarkTheme;
            set => useDarkTheme = value;
        }

        /// <summary>
        /// Window geometry has no field here; it is read and written through the application
        /// settings object, so values set by Load, RestoreDefaults and the clamping methods land
        /// there.
        /// </summary>
        public static double WindowLeft
        {
            get => Properties.Settings.Default.windowLeft;
            set => Properties.Settings.Default.windowLeft = value;
        }

        public static double WindowTop
        {
            get => Properties.Settings.Default.windowTop;
            set => Properties.Settings.Default.windowTop = value;
        }

        public static double WindowWidth
        {
            get => Properties.Settings.Default.windowWidth;
            set => Properties.Settings.Default.windowWidth = value;
        }

        public static double WindowHeight
        {
            get => Properties.Settings.Default.windowHeight;
            set => Properties.Settings.Default.windowHeight = value;
        }

        public static WindowState WindowState
        {
            get => Properties.Settings.Default.windowState;
            set => Properties.Settings.Default.windowState = value;
        }

        private static readonly string configurationFileName = "SnippetsConfiguration.xml";

        public static void Load()
        {
            // A missing file is the first-run case. Defaults are applied, and the early return
            // also skips the finally block, so the window is not clamped on this path.
            string pathToFileInDataDir = Path.Combine(InfraConfiguration.ProductDataDirectory, configurationFileName);
            if (!File.Exists(pathToFileInDataDir))
            {
                RestoreDefaults();
                return;
            }

            try
            {
                XDocument document = XDocument.Load(pathToFileInDataDir);
                // Expects Configuration/Options/Option elements. A missing Configuration or
                // Options element throws here, and the catch below restores defaults.
                var options = document.Element("Configuration").Element("Options").Descendants("Option");

                // The ref overloads leave a field unchanged when its Option is absent, so a file
                // without an entry keeps the current value.
                XmlTools.GetOption(options, "DefaultSnippetsPath", ref defaultSnippetsPath);
                XmlTools.GetOption(options, "OpenedSnippetsPath", ref openedSnippetsPath);
                XmlTools.GetOption(options, "TabSize", ref tabSize);
                XmlTools.GetOption(options, "UseDarkTheme", ref useDarkTheme);
                WindowLeft = XmlTools.GetOptionOrDefault(options, "WindowLeft", Constants.defaultWindowLeft);
                WindowTop = XmlTools.GetOptionOrDefault(options, "WindowTop", Constants.defaultWindowTop);
                WindowWidth = XmlTools.GetOptionOrDefault(options, "WindowWidth", Constants.defaultWindowWidth);
                WindowHeight = XmlTools.GetOptionOrDefault(options, "WindowHeight", Constants.defaultWindowHeight);
                // The state is stored as an integer. The default enum is converted to int to pick
                // the int overload, and the double result is cast back through int to WindowState.
                WindowState = (WindowState)(int)XmlTools.GetOptionOrDefault(options, "WindowState", (int)Constants.defaultWindowState);

                // Entries are appended to whatever RecentSnippets already holds. A File element
                // without a Path attribute throws and sends control to the catch.
                var files = document.Element("Configuration").Element("RecentSnippets").Descendants("File");
                foreach (XElement file in files)
                {
                    RecentSnippets.Add(file.Attribute("Path").Value);
                }
            }
            catch
            {
                // Any read or format error resets every setting RestoreDefaults covers, including
                // values already read above. Recent entries added before the failure stay in the
                // list.
                RestoreDefaults();
            }
            finally
            {
                // Resizing runs before moving, so the right and bottom edge checks in MoveIntoView
                // use the already capped size.
                ResizeToFit();
                MoveIntoView();
            }
        }

        public static void Save()
        {
            XElement options, recentSnippets;
            XDocument document = new XDocument(new XElement("Configuration",
                                    options = new XElement("Options"),
                                    recentSnippets = new XElement("RecentSnippets")
                                 ));

            XmlTools.SetOption(options, "DefaultSnippetsPath", defaultSnippetsPath);
            XmlTools.SetOption(options, "OpenedSnippetsPath", openedSnippetsPath);
            XmlTools.SetOption(options, "TabSize", tabSize);
            XmlTools.SetOption(options, "UseDarkTheme", useDarkTheme);
            XmlTools.SetOption(options, "WindowLeft", WindowLeft);
            XmlTools.SetOption(options, "WindowTop", WindowTop);
            XmlTools.SetOption(options, "WindowWidth", WindowWidth);
            XmlTools.SetOption(options, "WindowHeight", WindowHeight);
            // A minimized window is saved as Normal so the next Load does not restore it
            // minimized; Normal and Maximized are saved as they are.
            XmlTools.SetOption(options, "WindowState",  (int)((WindowState == WindowState.Minimized) ? WindowState.Normal : WindowState));

            foreach (string recentSnippet in RecentSnippets)
            {
                recentSnippets.Add(new XElement("File",
                    new XAttribute("Path", recentSnippet)));
            }

            string pathToFileInDataDir = Path.Combine(InfraConfiguration.ProductDataDirectory, configurationFileName);

            // Creates the data directory when it does not exist yet, so the first Save on a fresh
            // setup can write the file.
            DirectoryTools.EnsureDirectoryExistsForFile(pathToFileInDataDir);

            document.Save(pathToFileInDataDir);
        }

        /// <summary>
        /// Returns false for null or empty input, where nothing changes, and when the path is
        /// already listed. Returns true only when a new entry was added.
        /// </summary>
        public static bool SetOpenedSnippets(string pathFile)
        {
            if (string.IsNullOrEmpty(pathFile))
                return false;

            pathFile = Path.GetFullPath(pathFile);
            OpenedSnippetsPath = pathFile;

            // The opened path is updated even when the file is already listed, so reopening a
            // recent file still switches to it; the list order stays as it was.
            if (StringTools.ContainsCaseInsensitive(new System.Collections.Generic.List<string>(RecentSnippets),pathFile))
                return false;

            RecentSnippets.Add(pathFile);
            // The list holds at most 15 paths: adding a 16th removes the entry at index 0, the
            // oldest one added.
            if (RecentSnippets.Count > 15)
                RecentSnippets.RemoveAt(0);
            return true;
        }

        /// <summary>
        /// DefaultSnippetsPath and RecentSnippets are left as they are; the opened file falls back
        /// to whatever DefaultSnippetsPath holds at this moment.
        /// </summary>
        public static void RestoreDefaults()
        {
            OpenedSnippetsPath = DefaultSnippetsPath;
            TabSize = Constants.defaultTabSize;
            UseDarkTheme = Constants.defaultUseDarkTheme;
            WindowLeft = Constants.defaultWindowLeft;
            WindowTop = Constants.defaultWindowTop;
            WindowWidth = Constants.defaultWindowWidth;
            WindowHeight = Constants.defaultWindowHeight;
            WindowState = Constants.defaultWindowState;
        }

        /// <summary>
        /// Caps the stored size to the primary screen. For example, a saved width of 2560 on a
        /// 1920-wide screen becomes 1920.
        /// </summary>
        private static void ResizeToFit()
        {
            if (WindowWidth > SystemParameters.PrimaryScreenWidth)
                WindowWidth = SystemParameters.PrimaryScreenWidth;

            if (WindowHeight > SystemParameters.PrimaryScreenHeight)
                WindowHeight = SystemParameters.PrimaryScreenHeight;
        }

        /// <summary>
        /// Negative coordinates become 0; then a window that overhangs the right or bottom edge is
        /// shifted left or up. For example, with a virtual width of 1920, left 1500 and width 800
        /// give 2300 &gt; 1920, so left becomes 1120.
        /// </summary>
        private static void MoveIntoView()
        {
            if (WindowLeft < 0)
                WindowLeft = 0;

            if (WindowTop < 0)
                WindowTop = 0;

            if (WindowLeft + WindowWidth > SystemParameters.VirtualScreenWidth)
                WindowLeft = SystemParameters.VirtualScreenWidth - WindowWidth;

            if (WindowTop + WindowHeight > SystemParameters.VirtualScreenHeight)
                WindowTop = SystemParameters.VirtualScreenHeight - WindowHeight;
        }
    }
}
