/*
 * Keeps the runner's settings as static state and persists them to RunnerConfiguration.xml in the
 * product data directory. Load overwrites each option from the file, passing the current value as
 * the fallback. It then appends the saved paths to the three collections and clamps the window,
 * first to the primary screen size and then into the virtual screen. Save rebuilds the whole
 * document from current values, so nothing in the old file survives unless it is written there.
 * SetOpenedFile and SetOpenedFolder replace the single current path and keep recent lists of at
 * most 15 entries, and calling Load twice appends every saved path again.
 */
using System.IO;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using BrimeTor.Runner.Model;
using BrimeTor.Runner.Tools;
using BrimeTor.Common.CSharp.Utilities;

namespace BrimeTor.Runner.GlobalOptions
{
    public static class Options
    {
        /// <summary>
        /// Defaults centre a window two thirds the size of the primary screen, computed once when
        /// the class is initialized. Example on a 1920 by 1080 screen: width 1280, height 720, left
        /// 960 - 640 = 320, top 540 - 360 = 180.
        /// </summary>
        private static readonly double defaultWindowWidth = SystemParameters.PrimaryScreenWidth * 2 / 3;
        private static readonly double defaultWindowHeight = SystemParameters.PrimaryScreenHeight * 2 / 3;
        private static readonly double defaultWindowLeft = SystemParameters.PrimaryScreenWidth / 2 - defaultWindowWidth / 2;
        private static readonly double defaultWindowTop = SystemParameters.PrimaryScreenHeight / 2 - defaultWindowHeight / 2;
        private static readonly WindowState defaultWindowState = WindowState.Normal;

        #region Individual Options

        #region General

        public static string LastSelectedScriptPath { get; set; } = null;

        public static bool FilterScripts { get; set; } = true;
        public static bool ShowEntryPointScripts { get; set; } = true;
        public static bool ShowBrimeTorScripts { get; set; } = true;
        public static bool ShowZipArchives { get; set; } = true;
        public static bool SearchSubfolders { get; set; } = false;

        public static bool EnableLogging { get; set; } = false;
        public static bool UseUtf8Mode { get; set; } = true;

        public static string LogFilePath { get; set; } = "";
        public static string LogFilePathConverted { get; set; } = "";

        public static bool ScriptOutputExpanded { get; set; } = true;
        public static bool ScriptOutputAutoScroll { get; set; } = true;
        /// <summary>
        /// Starts at two thirds of the default window height, which is 480 on a 1080-pixel screen.
        /// </summary>
        public static double ScriptOutputSize { get; set; } = (defaultWindowHeight * 2 / 3);

        /// <summary>
        /// Taken from InfraConfiguration when the class is initialized, and kept when the file has
        /// no such option.
        /// </summary>
        public static string PythonInterpreterPath { get; set; } = InfraConfiguration.PythonExePath;

        #endregion

        #region Window

        public static bool WindowAlwaysOnTop { get; set; } = false;
        public static bool ShowStopPauseButtons { get; set; } = true;
        public static int LastOpenScriptDialogFilterIndex { get; set; } = 1;

        #endregion

        #region MyRegion

        public static string PythonEnvironmentsPath { get; set; } = InfraConfiguration.EnvironmentsDirectory;
        public static string BrimeTorEnvironmentPath { get; set; } = InfraConfiguration.BrimeTorEnvironmentDirectory;

        #endregion

        #endregion

        /// <summary>
        /// A folder named BrimeTor under the user's temp path; only the path is built here, and no
        /// folder is created.
        /// </summary>
        public static readonly string ProductTempDirectory = Path.Combine(Path.GetTempPath(), "BrimeTor");

        /// <summary>
        /// OpenedPaths holds one entry after SetOpenedFile or SetOpenedFolder gets a non-empty path
        /// and none otherwise; the recent lists run from oldest to newest.
        /// </summary>
        public static ObservableCollection<string> OpenedPaths = new ObservableCollection<string>();
        public static ObservableCollection<string> RecentFolders = new ObservableCollection<string>();
        public static ObservableCollection<string> RecentFiles = new ObservableCollection<string>();

        private static string configurationFileName = "RunnerConfiguration.xml";

        #region Window options

        /// <summary>
        /// These have no initial values and stay 0 until Load reads them or SetWindowDefaults fills
        /// them in.
        /// </summary>
        public static double WindowLeft { get; set; }
        public static double WindowTop { get; set; }
        public static double WindowWidth { get; set; }
        public static double WindowHeight { get; set; }
        public static WindowState WindowState { get; set; }

        #endregion

        public static void Load()
        {
            var path = Path.Combine(InfraConfiguration.ProductDataDirectory, configurationFileName);
            // With no file, only the window geometry is reset to the computed defaults; every
            // other option keeps its initializer and the collections are untouched.
            if (!File.Exists(path))
            {
                SetWindowDefaults();
                return;
            }

            // Malformed XML makes XDocument.Load throw, and nothing here catches it.
            var doc = XDocument.Load(path);

            // The Configuration and Options elements must exist, because Element returns null for
            // a missing one and the chained call then throws NullReferenceException.
            var options = doc.Element("Configuration").Element("Options").Descendants("Option");

            LastSelectedScriptPath = XmlTools.GetOptionOrDefault<string>(options, "LastSelectedScriptPath", LastSelectedScriptPath);

            FilterScripts = XmlTools.GetOptionOrDefault<bool>(options, "FilterScripts", FilterScripts);
            ShowEntryPointScripts = XmlTools.GetOptionOrDefault<bool>(options, "ShowEntryPointScripts", ShowEntryPointScripts);
            ShowBrimeTorScripts = XmlTools.GetOptionOrDefault<bool>(options, "ShowBrimeTorScripts", ShowBrimeTorScripts);
            ShowZipArchives = XmlTools.GetOptionOrDefault<bool>(options, "ShowZipArchives", ShowZipArchives);
            SearchSubfolders = XmlTools.GetOptionOrDefault<bool>(options, "SearchSubfolders", SearchSubfolders);

            EnableLogging = XmlTools.GetOptionOrDefault<bool>(options, "EnableLogging", EnableLogging);

            LogFilePath = XmlTools.GetOptionOrDefault<string>(options, "LogFilePath", LogFilePath);

            ScriptOutputExpanded = XmlTools.GetOptionOrDefault<bool>(options, "ScriptOutputExpanded", ScriptOutputExpanded);
            ScriptOutputAutoScroll = XmlTools.GetOptionOrDefault<bool>(options, "ScriptOutputAutoScroll", ScriptOutputAutoScroll);
            ScriptOutputSize = XmlTools.GetOptionOrDefault<double>(options, "ScriptOutputSize", ScriptOutputSize);

            PythonInterpreterPath = XmlTools.GetOptionOrDefault<string>(options, "PythonInterpreterPath", PythonInterpreterPath);

            WindowAlwaysOnTop = XmlTools.GetOptionOrDefault<bool>(options, "WindowAlwaysOnTop", WindowAlwaysOnTop);
            ShowStopPauseButtons = XmlTools.GetOptionOrDefault<bool>(options, "ShowStopPauseButtons", ShowStopPauseButtons);

            LastOpenScriptDialogFilterIndex = XmlTools.GetOptionOrDefault<int>(options, "LastOpenScriptDialogFilterIndex", LastOpenScriptDialogFilterIndex);

            // Window values fall back to the computed defaults rather than to the properties,
            // which hold no value yet.
            WindowLeft = XmlTools.GetOptionOrDefault<double>(options, "WindowLeft", defaultWindowLeft);
            WindowTop = XmlTools.GetOptionOrDefault<double>(options, "WindowTop", defaultWindowTop);
            WindowWidth = XmlTools.GetOptionOrDefault<double>(options, "WindowWidth", defaultWindowWidth);
            WindowHeight = XmlTools.GetOptionOrDefault<double>(options, "WindowHeight", defaultWindowHeight);
            // Stored as the enum's integer value and cast back; the cast accepts any integer.
            WindowState = (WindowState)XmlTools.GetOptionOrDefault<int>(options, "WindowState", (int)defaultWindowState);

            // The OpenedPaths, RecentFiles and RecentFolders sections are required like Options.
            // Each child must carry a Path attribute, or reading .Value on the null attribute
            // throws.
            var openedPaths = doc.Element("Configuration").Element("OpenedPaths").Descendants("Path");

            foreach (var openPath in openedPaths)
            {
                // Entries are appended to whatever the collection already holds, with no clearing
                // and no duplicate check.
                OpenedPaths.Add(openPath.Attribute("Path").Value);
            }

            var recentFiles = doc.Element("Configuration").Element("RecentFiles").Descendants("File");

            foreach (var recentFile in recentFiles)
            {
                RecentFiles.Add(recentFile.Attribute("Path").Value);
            }

            var recentFolders = doc.Element("Configuration").Element("RecentFolders").Descendants("Folder");

            foreach (var recentFolder in recentFolders)
            {
                RecentFolders.Add(recentFolder.Attribute("Path").Value);
            }

            // Order matters, because MoveIntoView relies on ResizeToFit having already capped the
            // size.
            ResizeToFit();
            MoveIntoView();
        }

        public static void Save()
        {
            // A fresh document is built each time, so the file holds exactly what this method
            // writes.
            var doc = new XDocument(
                new XElement("Configuration",
                        new XElement("Options"),
                        new XElement("OpenedPaths"),
                        new XElement("RecentFiles"),
                        new XElement("RecentFolders")
                    )
                );

            var options = doc.Element("Configuration").Element("Options");

            XmlTools.SetOption(options, "LastSelectedScriptPath", LastSelectedScriptPath);

            XmlTools.SetOption(options, "FilterScripts", FilterScripts);
            XmlTools.SetOption(options, "ShowEntryPointScripts", ShowEntryPointScripts);
            XmlTools.SetOption(options, "ShowBrimeTorScripts", ShowBrimeTorScripts);
            XmlTools.SetOption(options, "ShowZipArchives", ShowZipArchives);
            XmlTools.SetOption(options, "SearchSubfolders", SearchSubfolders);

            XmlTools.SetOption(options, "EnableLogging", EnableLogging);

            XmlTools.SetOption(options, "LogFilePath", LogFilePath);

            XmlTools.SetOption(options, "ScriptOutputExpanded", ScriptOutputExpanded);
            XmlTools.SetOption(options, "ScriptOutputAutoScroll", ScriptOutputAutoScroll);
            XmlTools.SetOption(options, "ScriptOutputSize", ScriptOutputSize);

            XmlTools.SetOption(options, "PythonInterpreterPath", PythonInterpreterPath);

            XmlTools.SetOption(options, "WindowLeft", WindowLeft);
            XmlTools.SetOption(options, "WindowTop", WindowTop);
            XmlTools.SetOption(options, "WindowWidth", WindowWidth);
            XmlTools.SetOption(options, "WindowHeight", WindowHeight);
            // A minimized window is stored as Normal, so a window closed while minimized reopens
            // in the normal state.
            XmlTools.SetOption(options, "WindowState", (int)(WindowState == WindowState.Minimized ? WindowState.Normal : WindowState));
            XmlTools.SetOption(options, "ShowStopPauseButtons", ShowStopPauseButtons);
            XmlTools.SetOption(options, "WindowAlwaysOnTop", WindowAlwaysOnTop);
            XmlTools.SetOption(options, "LastOpenScriptDialogFilterIndex", LastOpenScriptDialogFilterIndex);

            // Each collection entry becomes one element with a Path attribute, in collection
            // order, matching what Load reads back.
            var openedPaths = doc.Element("Configuration").Element("OpenedPaths");
            foreach (var openedPath in OpenedPaths)
            {
                openedPaths.Add(new XElement("Path", new XAttribute("Path", openedPath)));
            }

            var recentFiles = doc.Element("Configuration").Element("RecentFiles");
            foreach (var recentFile in RecentFiles)
            {
                recentFiles.Add(new XElement("File", new XAttribute("Path", recentFile)));
            }

            var recentFolders = doc.Element("Configuration").Element("RecentFolders");
            foreach (var recentFolder in RecentFolders)
            {
                recentFolders.Add(new XElement("Folder", new XAttribute("Path", recentFolder)));
            }

            var path = Path.Combine(InfraConfiguration.ProductDataDirectory, configurationFileName);
            // Runs before doc.Save, which throws if the target folder does not exist.
            DirectoryTools.EnsureDirectoryExistsForFile(path);
            doc.Save(path);
        }
        #region Actions

        /// <summary>
        /// Returns true only when the path was new to RecentFiles and was appended. OpenedPaths is
        /// cleared first, so a null or empty path leaves no current path and returns false.
        /// </summary>
        public static bool SetOpenedFile(string pathFile)
        {
            OpenedPaths.Clear();

            if (string.IsNullOrEmpty(pathFile))
            {
                return false;
            }

            OpenedPaths.Add(pathFile);

            // An existing entry stays where it is and is not moved to the end; the method reports
            // false even though OpenedPaths has changed.
            if (StringTools.ContainsCaseInsensitive(new List<string>(RecentFiles), pathFile))
            {
                return false;
            }

            RecentFiles.Add(pathFile);
            // Caps the list at 15 by dropping the oldest entry: adding a 16th path removes index
            // 0, leaving 15.
            if (RecentFiles.Count > 15)
            {
                RecentFiles.RemoveAt(0);
            }

            return true;
        }

        /// <summary>
        /// Folder counterpart of SetOpenedFile, applying the same clearing, duplicate check and
        /// limit of 15 to RecentFolders.
        /// </summary>
        public static bool SetOpenedFolder(string pathFolder)
        {
            OpenedPaths.Clear();

            if (string.IsNullOrEmpty(pathFolder))
            {
                return false;
            }

            OpenedPaths.Add(pathFolder);

            if (StringTools.ContainsCaseInsensitive(new List<string>(RecentFolders), pathFolder))
            {
                return false;
            }

            RecentFolders.Add(pathFolder);
            if (RecentFolders.Count > 15)
            {
                RecentFolders.RemoveAt(0);
            }

            return true;
        }

        /// <summary>
        /// Uses the first opened path. A file gives its containing folder and a folder is returned
        /// as is, while an empty list or a path that no longer exists gives null.
        /// </summary>
        public static string GetLastOpenedScriptDirectory()
        {
            if (OpenedPaths.Count > 0)
            {
                var lastOpenPath = OpenedPaths[0];
                if (File.Exists(lastOpenPath))
                {
                    return Path.GetDirectoryName(lastOpenPath);
                }
                else if (Directory.Exists(lastOpenPath))
                {
                    return lastOpenPath;
                }
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Caps width and height at the primary screen size and leaves the position to
        /// MoveIntoView.
        /// </summary>
        private static void ResizeToFit()
        {
            if (WindowWidth > SystemParameters.PrimaryScreenWidth)
            {
                WindowWidth = SystemParameters.PrimaryScreenWidth;
            }

            if (WindowHeight > SystemParameters.PrimaryScreenHeight)
            {
                WindowHeight = SystemParameters.PrimaryScreenHeight;
            }
        }

        /// <summary>
        /// Clamps negative coordinates to 0, then moves the window back so its right and bottom
        /// edges fall within the virtual screen size. Example: virtual width 3840, width 1280 and
        /// left 3000 give 4280 &gt; 3840, so left becomes 2560. The size was capped at the primary
        /// screen, which is never larger than the virtual screen, so the result stays at or above
        /// 0.
        /// </summary>
        private static void MoveIntoView()
        {
            if (WindowLeft < 0)
            {
                WindowLeft = 0;
            }

            if (WindowTop < 0)
            {
                WindowTop = 0;
            }

            if (WindowLeft + WindowWidth > SystemParameters.VirtualScreenWidth)
            {
                WindowLeft = SystemParameters.VirtualScreenWidth - WindowWidth;
            }

            if (WindowTop + WindowHeight > SystemParameters.VirtualScreenHeight)
            {
                WindowTop = SystemParameters.VirtualScreenHeight - WindowHeight;
            }
        }

        /// <summary>
        /// Load calls this only when no configuration file exists; otherwise it applies the same
        /// defaults one missing option at a time.
        /// </summary>
        private static void SetWindowDefaults()
        {
            WindowLeft = defaultWindowLeft;
            WindowTop = defaultWindowTop;
            WindowWidth = defaultWindowWidth;
            WindowHeight = defaultWindowHeight;
            WindowState = defaultWindowState;
        }
    }
}
