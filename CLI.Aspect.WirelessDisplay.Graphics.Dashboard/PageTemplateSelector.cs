/*
 * Chooses a WPF data template for a page from the view mode held in its view model, falling back
 * to an empty template when no mode applies.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Dashboard
{
    /// <summary>
    /// This class is used to select the page template.
    /// </summary>
    public class PageTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// SelectTemplate method to select the page template.
        /// </summary>
        /// <param name="item">The DataContext property of the data-bound object</param>
        /// <param name="container">The data-bound object</param>
        /// <returns>Returns a DataTemplate</returns>
        public override DataTemplate SelectTemplate(Object item, DependencyObject container)
        {
            // This empty template is returned if the item is not a page view model, the container
            // is not a FrameworkElement, or the mode is neither "List" nor "Icon".
            DataTemplate dataTemplate = new DataTemplate();

            try
            {
                // Resource lookup goes through this element.
                FrameworkElement element = container as FrameworkElement;

                if (element != null && item != null && item is DB_WirelessDisplayPageViewModel)
                {
                    DB_WirelessDisplayPageViewModel PageViewModel = item as DB_WirelessDisplayPageViewModel;

                    if (PageViewModel != null)
                    {
                        if (PageViewModel.ViewCollectionComboBox_SelectedItem == null)
                        {
                            // A missing mode is written back to the view model, so later
                            // selections also see "List".
                            PageViewModel.ViewCollectionComboBox_SelectedItem = "List";
                        }

                        if (PageViewModel.ViewCollectionComboBox_SelectedItem.Equals("List"))
                        {
                            // FindResource throws when the key is not found, which lands in the
                            // catch below.
                            dataTemplate = element.FindResource("ListViewTemplate") as DataTemplate;
                        }
                        else if (PageViewModel.ViewCollectionComboBox_SelectedItem.Equals("Icon"))
                        {
                            dataTemplate = element.FindResource("IconViewTemplate") as DataTemplate;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Only the message is logged, and the caller still gets the empty template.
                LogMessages.LogError(exception.Message);
            }

            return dataTemplate;
        }
    }
}
