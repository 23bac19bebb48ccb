/*
 * Converts a double into a pixel-sized GridLength for WPF bindings and back to its numeric Value;
 * an input of any other type throws on the cast.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BrimeTor.Runner.Converters
{
    class DoubleGridLengthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new GridLength((double)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((GridLength)value).Value;
        }
    }
}
