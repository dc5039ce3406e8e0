/*
 * Maps a bool to an opacity for dimming: false gives 0.5, while true or null gives full opacity
 * 1.0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VELVIVEX.CLI.Aspect.Audio.Graphics.Dashboard
{
    class BooleanToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double val = 1.0;
            if (value != null)
            {
                // A non-null value that is not a bool makes this unboxing cast throw
                // InvalidCastException.
                if (!(bool)value)
                {
                    val = 0.5;
                }
            }

            return val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion is one-way; any binding that writes back gets NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
