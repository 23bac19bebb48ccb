/*
 * Keeps the test runner's user settings in static members and saves them as a flat list of named
 * Option elements in an XML file under the product data directory. Load reads each option through
 * XmlTools. If the file is absent or any read fails, it falls back to RestoreDefaults, so one
 * missing or malformed option resets the settings together. After a read or a reset it clamps the
 * window bounds to the screens. Save rebuilds the whole document from the current values and
 * overwrites the file, and GetInitialDirectoryPath derives a starting folder from the remembered
 * paths, falling back when they no longer exist.
 */
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.IntegrationTests.Base.Tools;
using BrimeTor.TestsRunnerUI.Tools;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Windows;

namespace BrimeTor.TestsRunnerUI.OptionsNs
{
    public static class Options
    {
        public static bool StopOnFirstError { get; set; }
        public static bool AutoScroll { get; set; }
        public static bool WordWrap { get; set; }
        public static bool WindowAlwaysOnTop { get; set; }
        public static bool HideTestMarkers { get; set; }
        /// <summary>
        /// This is a field rather than a property because Load passes it by ref to
        /// XmlTools.GetOption. That call leaves the field unchanged when the file has no such
        /// entry, so a file without it still loads instead of reverting to defaults.
        /// </summary>
        public static bool HideExitCodeMessages = false;
        public static bool SkipEmptyLines { get; set; }
        public static bool RandomizeTestOrder { get; set; }
        public static bool AttachDebuggerOnStart { get; set; }
        public static bool AllTestsEligible { get; set; }
        public static string IpAddress { get; set; }
        public static string LastConfigurationFilePath { get; set; }
        public static string LastDirectoryPath { get; set; }
        public static ConfigurationSource LastConfigurationSource { get; set; }
        public static bool ReopenTestsOnStartUp { get; set; }
        public static bool ReaplyFilterOnStartUp { get; set; }
        /// <summary>
        /// Like HideExitCodeMessages, this is a by-ref field read leniently, keeping its current
        /// value when the entry is absent.
        /// </summary>
        public static bool ShowActiveConfigurationFileInWindowTitle = false;
        public static string LastFilterText { get; set; }
        public static bool ShowTraitsFilter { get; set; } = false;
        public static string OutputFontFamily { get; set; }
        public static double OutputFontSize { get; set; }
        /// <summary>
        /// This checks the disk on every read, so the result can change between calls if the file
        /// is moved or deleted.
        /// </summary>
        public static bool LastConfigurationFilePathIsValid { get { return !string.IsNullOrEmpty(LastConfigurationFilePath) && File.Exists(LastConfigurationFilePath); } }
        public static bool LastDirectoryPathIsValid { get { return !string.IsNullOrEmpty(LastDirectoryPath) && Directory.Exists(LastDirectoryPath); } }
        /// <summary>
        /// Any source other than File falls back to checking the directory path.
        /// </summary>
        public static bool LastConfigurationSourceIsValid { get { return LastConfigurationSource == ConfigurationSource.File ? LastConfigurationFilePathIsValid : LastDirectoryPathIsValid; } }
        public static double WindowLeft { get; set; }
        public static double WindowTop { get; set; }
        public static double WindowWidth { get; set; }
        public static double WindowHeight { get; set; }
        public static System.Windows.WindowState WindowState { get; set; }

        /// <summary>
        /// The defaults are computed once at type initialization from the primary screen: four
        /// fifths of its size, centered. On a 1920x1080 screen they come to 1536x864 at left 960 -
        /// 768 = 192 and top 540 - 432 = 108.
        /// </summary>
        private static double defaultWindowWidth = SystemParameters.PrimaryScreenWidth * 4 / 5;
        private static double defaultWindowHeight = SystemParameters.PrimaryScreenHeight * 4 / 5;
        private static double defaultWindowLeft = SystemParameters.PrimaryScreenWidth / 2 - defaultWindowWidth / 2;
        private static double defaultWindowTop = SystemParameters.PrimaryScreenHeight / 2 - defaultWindowHeight / 2;
        private static WindowState defaultWindowState = WindowState.Normal;
        /// <summary>
        /// Load and Save both join this name with InfraConfiguration.ProductDataDirectory, so they
        /// always use the same file.
        /// </summary>
        private static readonly string configurationFileName = "TestsRunnerUIConfiguration.xml";

        /// <summary>
        /// Call this before reading the settings; until then most members hold false, null or 0.
        /// </summary>
        public static void Load()
        {
            string configurationFilePath = Path.Combine(InfraConfiguration.ProductDataDirectory, configurationFileName);
            // This path returns before the try, so ValidateWindowPosition does not run here; the
            // default bounds already fit the primary screen.
            if (!File.Exists(configurationFilePath))
            {
                RestoreDefaults();
                return;
            }

            try
            {
                var document = XDocument.Load(configurationFilePath);
                // If the Configuration or Options element is missing, Element returns null and the
                // chained call throws, which the catch turns into a reset. Descendants collects
                // Option elements at any depth under Options.
                var options = document.Element("Configuration").Element("Options").Descendants("Option");
                // Each GetOptionX call throws KeyNotFoundException when its option is absent, so a
                // single missing entry sends control to the catch and the values already assigned
                // are discarded.
                StopOnFirstError = XmlTools.GetOptionBool(options, "StopOnFirstError");
                AutoScroll = XmlTools.GetOptionBool(options, "AutoScroll");
                WordWrap = XmlTools.GetOptionBool(options, "WordWrap");
                WindowAlwaysOnTop = XmlTools.GetOptionBool(options, "WindowAlwaysOnTop");
                HideTestMarkers = XmlTools.GetOptionBool(options, "HideTestMarkers");
                SkipEmptyLines = XmlTools.GetOptionBool(options, "SkipEmptyLines");
                RandomizeTestOrder = XmlTools.GetOptionBool(options, "RandomizeTestOrder");
                AttachDebuggerOnStart = XmlTools.GetOptionBool(options, "AttachDebuggerOnStart");
                AllTestsEligible = XmlTools.GetOptionBool(options, "AllTestsEligible");
                IpAddress = XmlTools.GetOptionString(options, "IpAddress");
                LastConfigurationFilePath = XmlTools.GetOptionString(options, "LastConfigurationFilePath");
                LastDirectoryPath = XmlTools.GetOptionString(options, "LastDirectoryPath");
                // The stored integer is cast to the enum without a range check.
                LastConfigurationSource = (ConfigurationSource)XmlTools.GetOptionInt(options, "LastConfigurationSource");
                ReopenTestsOnStartUp = XmlTools.GetOptionBool(options, "ReopenTestsOnStartUp");
                ReaplyFilterOnStartUp = XmlTools.GetOptionBool(options, "ReaplyFilterOnStartUp");
                LastFilterText = XmlTools.GetOptionString(options, "LastFilterText");
                OutputFontFamily = XmlTools.GetOptionString(options, "OutputFontFamily");
                OutputFontSize = XmlTools.GetOptionDouble(options, "OutputFontSize");
                WindowLeft = XmlTools.GetOptionDouble(options, "WindowLeft");
                WindowTop = XmlTools.GetOptionDouble(options, "WindowTop");
                WindowWidth = XmlTools.GetOptionDouble(options, "WindowWidth");
                WindowHeight = XmlTools.GetOptionDouble(options, "WindowHeight");
                WindowState = (WindowState)XmlTools.GetOptionInt(options, "WindowState");
                // These two use the lenient ref overload, which returns false and leaves the field
                // untouched when the option is absent instead of throwing.
                XmlTools.GetOption(options, "HideExitCodeMessages", ref HideExitCodeMessages);
                XmlTools.GetOption(options, "ShowActiveConfigurationFileInWindowTitle", ref ShowActiveConfigurationFileInWindowTitle);
            }
            catch
            {
                // This resets every option RestoreDefaults covers, replacing values assigned
                // before the failing read.
                RestoreDefaults();
            }
            finally
            {
                // The finally block runs after both a successful read and a reset, so bounds saved
                // under a larger or different monitor layout are pulled back onto the screens.
                ValidateWindowPosition();
            }
        }

        /// <summary>
        /// Every option is written into a fresh document each time, and the file on disk is
        /// overwritten rather than merged. Element order does not matter to Load, which looks
        /// options up by Name.
        /// </summary>
        public static void Save()
        {
            var options = new XElement("Options");
            var document = new XDocument(new XElement("Configuration", options));

            XmlTools.SetOption(options, "StopOnFirstError", StopOnFirstError);
            XmlTools.SetOption(options, "AutoScroll", AutoScroll);
            XmlTools.SetOption(options, "WordWrap", WordWrap);
            XmlTools.SetOption(options, "WindowAlwaysOnTop", WindowAlwaysOnTop);
            XmlTools.SetOption(options, "HideTestMarkers", HideTestMarkers);
            XmlTools.SetOption(options, "HideExitCodeMessages", HideExitCodeMessages);
            XmlTools.SetOption(options, "SkipEmptyLines", SkipEmptyLines);
            XmlTools.SetOption(options, "RandomizeTestOrder", RandomizeTestOrder);
            XmlTools.SetOption(options, "AttachDebuggerOnStart", AttachDebuggerOnStart);
            XmlTools.SetOption(options, "AllTestsEligible", AllTestsEligible);
            XmlTools.SetOption(options, "IpAddress", IpAddress);
            XmlTools.SetOption(options, "LastConfigurationFilePath", LastConfigurationFilePath);
            XmlTools.SetOption(options, "LastDirectoryPath", LastDirectoryPath);
            XmlTools.SetOption(options, "LastConfigurationSource", (int)LastConfigurationSource);
            XmlTools.SetOption(options, "ReopenTestsOnStartUp", ReopenTestsOnStartUp);
            XmlTools.SetOption(options, "ReaplyFilterOnStartUp", ReaplyFilterOnStartUp);
            XmlTools.SetOption(options, "LastFilterText", LastFilterText);
            XmlTools.SetOption(options, "OutputFontFamily", OutputFontFamily);
            XmlTools.SetOption(options, "OutputFontSize", OutputFontSize);
            XmlTools.SetOption(options, "ShowActiveConfigurationFileInWindowTitle", ShowActiveConfigurationFileInWindowTitle);
            XmlTools.SetOption(options, "WindowLeft", WindowLeft);
            XmlTools.SetOption(options, "WindowTop", WindowTop);
            XmlTools.SetOption(options, "WindowWidth", WindowWidth);
            XmlTools.SetOption(options, "WindowHeight", WindowHeight);
            // A minimized window is stored as Normal, so Load never restores the window in the
            // minimized state.
            XmlTools.SetOption(options, "WindowState", (int)(WindowState == WindowState.Minimized ? WindowState.Normal : WindowState));

            string configurationFilePath = Path.Combine(InfraConfiguration.ProductDataDirectory, configurationFileName);
            // The data directory is created first if needed, because XDocument.Save does not
            // create missing folders.
            DirectoryTools.EnsureDirectoryExistsForFile(configurationFilePath);
            document.Save(configurationFilePath);
        }

        /// <summary>
        /// The window bounds come from the values computed at type initialization, not from the
        /// current screen layout.
        /// </summary>
        public static void RestoreDefaults()
        {
            StopOnFirstError = false;
            AutoScroll = true;
            WordWrap = true;
            WindowAlwaysOnTop = false;
            HideTestMarkers = false;
            SkipEmptyLines = false;
            RandomizeTestOrder = false;
            AttachDebuggerOnStart = false;
            AllTestsEligible = false;
            ReaplyFilterOnStartUp = false;
            HideExitCodeMessages = false;
            ShowActiveConfigurationFileInWindowTitle = false;
            IpAddress = "localhost";
            WindowLeft = defaultWindowLeft;
            WindowTop = defaultWindowTop;
            WindowWidth = defaultWindowWidth;
            WindowHeight = defaultWindowHeight;
            WindowState = defaultWindowState;
            LastConfigurationFilePath = "";
            LastDirectoryPath = "";
            LastFilterText = "";
            OutputFontFamily = "Segoe UI";
            OutputFontSize = 13;
        }

        /// <summary>
        /// Returns an empty string for any source other than File or Directory.
        /// </summary>
        public static string GetInitialDirectoryPath(ConfigurationSource source)
        {
            string directoryPath = "";

            if (source == ConfigurationSource.File)
            {
                // For File, the folder of the last configuration file is used while that file
                // still exists; otherwise the folder of the executing assembly is used.
                if (string.IsNullOrEmpty(LastConfigurationFilePath) || !File.Exists(LastConfigurationFilePath))
                {
                    directoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                else
                {
                    directoryPath = Path.GetDirectoryName(LastConfigurationFilePath);
                }
            }
            else if (source == ConfigurationSource.Directory)
            {
                directoryPath = LastDirectoryPath;

                // For Directory, a missing or deleted last directory falls back to
                // InfraConfiguration.PythonTestsDirectory.
                if (string.IsNullOrEmpty(directoryPath) || !Directory.Exists(directoryPath))
                {
                    directoryPath = InfraConfiguration.PythonTestsDirectory;
                }
            }

            return directoryPath;
        }

        /// <summary>
        /// The clamps run in a fixed order. The size is clamped to the primary screen first, then
        /// left and top are raised to at least 0, then the window is shifted back so its right and
        /// bottom edges lie within the virtual screen. The shift uses the already clamped size,
        /// e.g. virtual width 3840, width 1536 and left 3000 give 4536 &gt; 3840, so left becomes
        /// 3840 - 1536 = 2304.
        /// </summary>
        private static void ValidateWindowPosition()
        {
            if (WindowWidth > SystemParameters.PrimaryScreenWidth)
            {
                WindowWidth = SystemParameters.PrimaryScreenWidth;
            }

            if (WindowHeight > SystemParameters.PrimaryScreenHeight)
            {
                WindowHeight = SystemParameters.PrimaryScreenHeight;
            }
            // Negative WindowLeft makes the window stick to the left border of the first screen.
            // => Need to move window "back" to start at X:0
            if (WindowLeft < 0)
            {
                WindowLeft = 0;
            }

            // Negative WindowTop value makes the window stick to the top border of the first screen.
            // => Need to move window "back" to start at Y:0
            if (WindowTop < 0)
            {
                WindowTop = 0;
            }

            // Moving window over the right border of last screen (default: second screen).
            // => Moving window "back" to stick to right border again
            if (WindowLeft + WindowWidth > SystemParameters.VirtualScreenWidth)
            {
                WindowLeft = SystemParameters.VirtualScreenWidth - WindowWidth;
            }

            // Moving window over the bottom border of last screen (default: second screen).
            // => Moving window "back" to stick to bottom border again
            if (WindowTop + WindowHeight > SystemParameters.VirtualScreenHeight)
            {
                WindowTop = SystemParameters.VirtualScreenHeight - WindowHeight;
            }
        }
    }
}
