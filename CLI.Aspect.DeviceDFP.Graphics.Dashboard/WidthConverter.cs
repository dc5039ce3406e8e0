namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    using System;
    using System.Windows.Data;
    using System.Globalization;

    /// <summary>
    /// WidthConverter
    /// </summary>
    public class WidthConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="type">Type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>
        /// Object
        /// </returns>
        public object Convert(object value, Type type, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            // The value must be a boxed double, or the cast throws InvalidCastException.
            double myValue = (double)value;
            int intPara = 0;

            // An integer parameter such as "40" returns 40 whatever the value is, and no parameter
            // returns 0.
            if (parameter != null && !int.TryParse(parameter.ToString(), out intPara))
            {
                string para = parameter.ToString();

                // Any other parameter loses its last character and becomes a factor. For example,
                // "0.5*" with a width of 200 gives 100. The parse uses the invariant culture.
                double myPara = double.Parse(para.Substring(0, para.Length - 1), CultureInfo.InvariantCulture);

                return myValue * myPara;
            }
            else
                return intPara;
        }

        /// <summary>
        /// Not supported
        /// </summary>
        /// <param name="o">O</param>
        /// <param name="type">Type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <exception cref="System.NotSupportedException"></exception>
        public object ConvertBack(object o, Type type, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
