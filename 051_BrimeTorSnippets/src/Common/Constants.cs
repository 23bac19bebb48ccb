/*
 * Defaults for tab size, theme choice and names, and the main window's position, size and state;
 * as const fields, their values are compiled into the code that reads them.
 */
using System.Windows;

namespace BrimeTor.Snippets.Common
{
    /// <summary>
    /// Application defaults; constants, so reading them loads no window types.
    /// </summary>
    public static class Constants
    {
        public const int defaultTabSize = 4;
        public const bool defaultUseDarkTheme = false;
        public const string defaultThemeNameLight = "Light";
        public const string defaultThemeNameDark = "Dark";
        public const double defaultWindowLeft = 100;
        public const double defaultWindowTop = 100;
        public const double defaultWindowWidth = 1000;
        public const double defaultWindowHeight = 700;
        public const WindowState defaultWindowState = WindowState.Normal;
    }
}
