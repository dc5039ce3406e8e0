/*
 * Two one-way WPF value converters. The first inverts a boolean for bool targets. The second shows
 * text-bearing strings as Visible and null, empty or non-string values as Collapsed.
 */
using System.Globalization;
using System;
using System.Windows.Data;
using System.Windows;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
    public class BoolToOppositeBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Only bool targets are accepted. A value that is not a boxed bool fails at the cast
            // below instead of being converted.
            if (targetType != typeof(bool))
                throw new InvalidOperationException("The target must be a boolean");
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is unsupported, so bindings using this converter must not write back
            // to the source.
            throw new NotSupportedException();
        }
    }

    public class StringNullOrEmptyToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If string is null or empty - return Collapsed, otherwise return Visible
            return (string.IsNullOrEmpty(value as string) ? Visibility.Collapsed : Visibility.Visible);
        }

        /// <summary>
        /// Converting back yields null for any input, so two-way bindings push nothing meaningful
        /// back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
