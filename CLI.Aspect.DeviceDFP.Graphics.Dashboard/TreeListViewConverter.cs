namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// TreeListViewConverter
    /// </summary>
    public class TreeListViewConverter : IValueConverter
    {
        public const double Indentation = 30.0;

        #region IValueConverter Members

        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="targetType">Target Type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>Indentation of the tree item</returns>
        /// <exception cref="System.NotSupportedException">
        /// Cannot convert from <" + value.GetType() + "> to <" + targetType + "> using <TreeListViewConverter>.
        /// </exception>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // Only a DependencyObject converted to double is handled; any other combination throws
            // below.
            if (targetType == typeof(double) && typeof(DependencyObject).IsAssignableFrom(value.GetType()))
            {
                DependencyObject depObj = value as DependencyObject;

                // Starts at -1 so the nearest TreeViewItem containing the value gives level 0.
                // Example: three TreeViewItem ancestors give level 2, so 2 * 30 = 60.
                int level = -1;

                while (depObj != null)
                {
                    if (typeof(TreeViewItem).IsAssignableFrom(depObj.GetType()))
                        level++;

                    // Walks up the visual tree and stops when GetParent returns null at the root.
                    depObj = VisualTreeHelper.GetParent(depObj);
                }

                // An element with no TreeViewItem ancestor gives -1 * 30 = -30.
                return Indentation * level;
            }

            throw new NotSupportedException("Cannot convert from <" + value.GetType() + "> to <" + targetType +
                                            "> using <TreeListViewConverter>.");
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="targetType">Target Type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <exception cref="System.NotSupportedException">
        /// This method is not supported.
        /// </exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        #endregion
    }
}
