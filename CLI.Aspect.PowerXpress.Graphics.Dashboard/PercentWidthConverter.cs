/*
 * Scales a bound double by a factor taken from the binding parameter for width bindings;
 * converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    public class PercentWidthConverter : IValueConverter
    {
        public object Convert(object value, System.Type type, object parameter, CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }

            // Any non-null input must be a boxed double, or this cast throws.
            double rawValue = (double)value;
            int succeeded = 0;
            // A parameter like "0.5%" loses its last character and multiplies, so value 200 gives
            // 100. A whole-number parameter such as "120" is returned as is, ignoring the value. A
            // null parameter returns 0.
            if (null != parameter &&
                !Int32.TryParse(parameter.ToString(), out succeeded))
            {
                string rawPercent = parameter.ToString();
                string percentString = rawPercent.Substring(0, rawPercent.Length - 1);
                double percent = Double.Parse(percentString, CultureInfo.InvariantCulture);
                return rawValue * percent;
            }
            return succeeded;
        }

        public object ConvertBack(object o, System.Type type, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
