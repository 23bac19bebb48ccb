/*
 * WPF binding converter that doubles every underscore for display and halves doubled underscores
 * on conversion back; null or non-string input yields an empty string.
 */
using System;
using System.Windows.Data;

namespace BrimeTor.Runner.Converters
{
    class DoubleUnderscoreConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (value as string)?.Replace("_", "__") ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Example: "a___b" becomes "a__b", since pairs are replaced left to right.
            return (value as string)?.Replace("__", "_") ?? string.Empty;
        }
    }
}
