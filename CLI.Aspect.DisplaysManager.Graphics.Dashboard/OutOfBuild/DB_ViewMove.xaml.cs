/*
 * DB_ViewMove only loads its XAML. Two one-way converters map a Visibility value for bindings: one
 * to a grid size, the other to the opposite visibility. Both throw NotSupportedException from
 * ConvertBack.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_ViewMove.xaml
    /// </summary>
    public partial class DB_ViewMove : UserControl
    {
        public DB_ViewMove()
        {
            InitializeComponent();
        }
    }

    [ValueConversion(typeof(Visibility), typeof(GridLength))]
    class VisibilityToGridLengthConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a Visibility makes this cast throw.
            Visibility visibility = (Visibility)value;

            if (visibility == Visibility.Visible)
            {
                // A visible item gets a 50* share of the space, so two visible items at 50* split
                // it evenly. Hidden or Collapsed gives 0 pixels, so the row or column takes no
                // space.
                return new GridLength(50, GridUnitType.Star);
            }

            return new GridLength(0, GridUnitType.Pixel);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion IValueConverter Members
    }

    [ValueConversion(typeof(Visibility), typeof(Visibility))]
    class ReverseVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility visibility = (Visibility)value;

            // Visible becomes Collapsed; Hidden and Collapsed both become Visible.
            if (visibility == Visibility.Visible)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion IValueConverter Members
    }

}
