/*
 * Chooses a display template for a collection of feature view models by its size, finding the
 * template among the container element's resources; any other item yields an empty template, and
 * lookup errors are logged instead of thrown.
 */
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.SDI.Graphics.Dashboard
{
    public class PageTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            // This empty template is returned if the container is not a FrameworkElement, the item
            // is not the expected collection, or the lookup throws.
            DataTemplate returnTemplate = new DataTemplate();
            try
            {
                 FrameworkElement element = container as FrameworkElement;
                
                if (element != null && item != null && item is ObservableCollection<DB_SDIFeatureViewModel>)
                {
                   ObservableCollection<DB_SDIFeatureViewModel> featureViewModelList = item as ObservableCollection<DB_SDIFeatureViewModel>;

                   if (featureViewModelList != null)
                   {
                       // With two or more entries the multi template is used; with one or zero,
                       // the single template.
                       if (featureViewModelList.Count > 1)
                       {
                           returnTemplate = element.FindResource("MutliGPUTemplate") as DataTemplate;
                       }
                       else
                       {
                           returnTemplate = element.FindResource("SingleGPUTemplate") as DataTemplate;
                       }
                   }
                }
               
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the template set before the exception is still
                // returned.
                LogMessages.LogError(ex.Message);
            }

            return returnTemplate;
        }
    }
}
