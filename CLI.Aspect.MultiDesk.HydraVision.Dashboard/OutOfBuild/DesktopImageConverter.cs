/*
 * Maps a multi-desk desktop view model to a 32x32 desktop graphic template chosen by its desktop
 * index; only the forward direction is supported.
 */
namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Dashboard
{
   using System;
   using System.Windows;
   using System.Windows.Data;
   using VELVIVEX.CLI.Component.Dashboard.Shared;
   using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
   using LOG = VELVIVEX.LOG.Foundation.Private;

   [ValueConversion(typeof(DB_MultiDeskDesktopViewModel), typeof(DataTemplate))]
   public class DesktopImageConverter : IValueConverter
   {
      #region Framework

      public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         // UnsetValue makes the binding use its FallbackValue or the target's default whenever no
         // template is produced here.
         object retVal = DependencyProperty.UnsetValue;

         DB_MultiDeskDesktopViewModel dbDesktopViewModel = value as DB_MultiDeskDesktopViewModel;

         if (dbDesktopViewModel != null)
            try
            {
               // make sure the resource is available
               string key = "DB_MultiDeskGraphics_no" + dbDesktopViewModel.DesktopIndex + "_32x32";
               // For example, desktop index 2 builds the key "DB_MultiDeskGraphics_no2_32x32"; a
               // resource that is not a DataTemplate becomes null.
               DataTemplate dataTemplate = DBUI.FindResource(key) as DataTemplate;
               retVal = dataTemplate;
            }
            catch
            {
            }

         return retVal;
      }

      public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         throw new NotImplementedException();
      }
      #endregion Framework
   }
}
