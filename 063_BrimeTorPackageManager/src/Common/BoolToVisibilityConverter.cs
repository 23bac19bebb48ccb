/*
 * Maps bool to WPF Visibility for bindings: true gives Visible, anything else gives the invisible
 * value fixed at construction, which is Hidden or Collapsed in the two shared instances.
 */
namespace BrimeTor.PackageManager.Common
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class BoolToVisibilityConverter : IValueConverter
    {
        public static IValueConverter HidingVariantInstance = new BoolToVisibilityConverter(Visibility.Hidden);

        public static IValueConverter CollapsingVariantInstance = new BoolToVisibilityConverter(Visibility.Collapsed);

        private readonly Visibility invisibleValue;

        public BoolToVisibilityConverter(Visibility invisibleValue)
        {
            this.invisibleValue = invisibleValue;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // False, null or any non-bool value all fall through to the invisible value.
            if (value is bool val && val)
            {
                return Visibility.Visible;
            }

            return this.invisibleValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Visible maps back to true, so Hidden and Collapsed both read as false.
            return value is Visibility visibility && visibility == Visibility.Visible;
        }
    }
}
