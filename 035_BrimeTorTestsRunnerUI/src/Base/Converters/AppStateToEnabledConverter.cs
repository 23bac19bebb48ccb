/*
 * Converts the console app state into an enabled flag for WPF bindings, so controls are disabled
 * only while tests are running and enabled in any other state; ConvertBack maps a flag back to a
 * state.
 */
using BrimeTor.IntegrationTests.Base.Model;
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrimeTor.TestsRunnerUI.Base.Converters
{
    public class AppStateToEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed ConsoleAppState; anything else makes the unboxing cast
            // throw.
            switch ((Enums.ConsoleAppState)value)
            {
                case Enums.ConsoleAppState.TestsRunning:
                    return false;
                case Enums.ConsoleAppState.TestsFinished:
                    return true;
                case Enums.ConsoleAppState.Undefined:
                    return true;
                default:
                    return true;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool boolValue = (bool)value;

            // True cannot tell which enabled state it came from, so it comes back as Undefined.
            if (boolValue)
            {
                return Enums.ConsoleAppState.Undefined;
            }
            else
            {
                return Enums.ConsoleAppState.TestsRunning;
            }
        }
    }
}
