/*
 * Keeps the main window's position, size and state in memory and persists them as Option elements
 * in an XML file under the product data directory. Load fills them from that file, or from
 * defaults centred on the primary screen at two thirds of its size, then clamps them to the
 * screen. Save writes all five values into a new document that replaces the file. Load is meant to
 * run before the values are read, because nothing sets them until Load runs.
 */
using System.IO;
using System.Xml.Linq;
using System.Windows;
using BrimeTor.PackageManager.Tools;

namespace BrimeTor.PackageManager.OptionsNs
{
    public static class Options
    {
        private const WindowState defaultWindowState = WindowState.Normal;
        /// <summary>
        /// For a 1920×1080 primary screen the defaults are 1280×720 at left 320, top 180.
        /// </summary>
        private static readonly double defaultWindowWidth = SystemParameters.PrimaryScreenWidth * 2.0 / 3.0;
        private static readonly double defaultWindowHeight = SystemParameters.PrimaryScreenHeight * 2.0 / 3.0;
        private static readonly double defaultWindowLeft = (SystemParameters.PrimaryScreenWidth / 2.0) - (defaultWindowWidth / 2.0);
        private static readonly double defaultWindowTop = (SystemParameters.PrimaryScreenHeight / 2.0) - (defaultWindowHeight / 2.0);

        private static string configurationFileName = "PackageManagerConfiguration.xml";

        public static double WindowLeft { get; set; }
        public static double WindowTop { get; set; }
        public static double WindowWidth { get; set; }
        public static double WindowHeight { get; set; }
        public static WindowState WindowState { get; set; }

        public static void Load()
        {
            var configurationPath = Path.Combine(BrimeTor.Common.CSharp.Utilities.InfraConfiguration.ProductDataDirectory, configurationFileName);

            if (!File.Exists(configurationPath))
            {
                SetWindowDefaults();
                return;
            }

            try
            {
                // A missing Configuration or Options element throws and falls to the catch; a
                // missing single option only takes its default.
                var options = XDocument.Load(configurationPath).Element("Configuration").Element("Options").Descendants("Option");
                WindowLeft = XmlTools.GetOptionOrDefault(options, nameof(WindowLeft), defaultWindowLeft);
                WindowTop = XmlTools.GetOptionOrDefault(options, nameof(WindowTop), defaultWindowTop);
                WindowWidth = XmlTools.GetOptionOrDefault(options, nameof(WindowWidth), defaultWindowWidth);
                WindowHeight = XmlTools.GetOptionOrDefault(options, nameof(WindowHeight), defaultWindowHeight);
                // The state is stored as its integer value, e.g. "2" reads back as
                // WindowState.Maximized.
                WindowState = (WindowState)(int)XmlTools.GetOptionOrDefault(options, nameof(WindowState), (int)defaultWindowState);
            }
            //In case of error, just don't load options and go with default ones
            catch
            {
                // Any failure discards every value read so far, not only the bad one.
                SetWindowDefaults();
            }
            finally
            {
                // Loaded and default values are both clamped here; the missing-file path returns
                // before the try and is not clamped.
                ResizeToFit();
                MoveIntoView();
            }
        }

        public static void Save()
        {
            var optionsXml = new XElement("Options");
            var configuration = new XDocument(new XElement("Configuration", optionsXml));
            XmlTools.SetOption(optionsXml, nameof(WindowLeft), WindowLeft);
            XmlTools.SetOption(optionsXml, nameof(WindowTop), WindowTop);
            XmlTools.SetOption(optionsXml, nameof(WindowWidth), WindowWidth);
            XmlTools.SetOption(optionsXml, nameof(WindowHeight), WindowHeight);
            // A minimized window is saved as Normal, so the next start never opens minimized.
            XmlTools.SetOption(optionsXml, nameof(WindowState), (int)(WindowState == WindowState.Minimized ? WindowState.Normal : WindowState));

            var configurationPath = Path.Combine(BrimeTor.Common.CSharp.Utilities.InfraConfiguration.ProductDataDirectory, configurationFileName);
            DirectoryTools.EnsureDirectoryExistsForFile(configurationPath);

            // The whole file is rewritten, keeping only these five options.
            configuration.Save(configurationPath);
        }

        private static void ResizeToFit()
        {
            // Width and height are limited by the primary screen's size.
            if (WindowWidth > SystemParameters.PrimaryScreenWidth)
                WindowWidth = SystemParameters.PrimaryScreenWidth;
            if (WindowHeight > SystemParameters.PrimaryScreenHeight)
                WindowHeight = SystemParameters.PrimaryScreenHeight;
        }

        private static void MoveIntoView()
        {
            // Runs after ResizeToFit so the right and bottom edges are computed from the clamped
            // size; e.g. left 1000 with width 1280 on a 1920-wide virtual screen becomes 640.
            if (WindowLeft < 0)
                WindowLeft = 0;
            if (WindowTop < 0)
                WindowTop = 0;
            if (WindowLeft + WindowWidth > SystemParameters.VirtualScreenWidth)
                WindowLeft = SystemParameters.VirtualScreenWidth - WindowWidth;
            if (WindowTop + WindowHeight > SystemParameters.VirtualScreenHeight)
                WindowTop = SystemParameters.VirtualScreenHeight - WindowHeight;
        }

        private static void SetWindowDefaults()
        {
            WindowLeft = defaultWindowLeft;
            WindowTop = defaultWindowTop;
            WindowWidth = defaultWindowWidth;
            WindowHeight = defaultWindowHeight;
            WindowState = WindowState.Normal;
        }
    }
}
