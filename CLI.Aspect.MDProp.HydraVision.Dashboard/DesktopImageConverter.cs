/*
 * Converts an integer into a DataTemplate resource whose name is built from that number, for
 * one-way bindings only, since ConvertBack throws. Values of 1 or less, or a lookup that throws,
 * return DependencyProperty.UnsetValue so the binding uses its fallback.
 */
using System;
using System.Windows;
using System.Windows.Data;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Dashboard
{
    [ValueConversion( typeof( int ), typeof( DataTemplate ) )]
    public class DesktopImageConverter : IValueConverter
    {
        public object Convert( object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            object brush = DependencyProperty.UnsetValue;
            // Value must be a boxed int; the cast sits outside the try, so a null or other type
            // throws here.
            int valueToConvert = (int)value;
            if( 1 < valueToConvert )
            {
                try
                {
                    // For example, 3 gives DB_MDPropGraphics_no3_32x32.
                    string resourceName = "DB_MDPropGraphics_no" + valueToConvert + "_32x32";


                    // The as cast yields null when the resource exists but is not a DataTemplate,
                    // so null rather than UnsetValue is returned then.
                    DataTemplate temp = DBUI.FindResource( resourceName ) as DataTemplate;
                    brush = temp;
                }
                catch
                {
                }
            }
            return brush;
        }

        public object ConvertBack( object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }
}
