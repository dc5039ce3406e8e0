/*
 * Chooses the border template for a block of feature rows, passed as an ObservableCollection of
 * DBVideoPageViewModel. The block gets a headered template when its first feature has a positive
 * VisualID_, and a plain one otherwise.
 */
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public class BorderTypeTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Unlike the other selectors, the default here is null. Non-collection items and empty
            // collections therefore get no chosen template.
            DataTemplate dataTemplate = null;

            try
            {
                FrameworkElement element = container as FrameworkElement;
                if (element != null && item != null && item is ObservableCollection<DBVideoPageViewModel>)
                {
                    ObservableCollection<DBVideoPageViewModel> dbCollection = item as ObservableCollection<DBVideoPageViewModel>;
                    if (dbCollection != null && dbCollection.Count > 0)
                    {
                        DBVideoPageViewModel dbvqcViewModel = dbCollection[0];

                        if (dbvqcViewModel != null)
                        {
                            // Only the first element decides. For example, VisualID_ 3 gives
                            // BTHeaderedTemplate, while 0 or a negative value gives
                            // BTNormalTemplate.
                            if (dbvqcViewModel.VisualID_ > 0)
                            {
                                dataTemplate = element.FindResource("BTHeaderedTemplate") as DataTemplate;
                            }
                            else
                            {
                                dataTemplate = element.FindResource("BTNormalTemplate") as DataTemplate;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(e.Message);
            }

            return dataTemplate;
        }
    }
}
