/*
 * Chooses the WPF DataTemplate for an item that is an ITEMTYPE value. ROOT and SPLITTER templates
 * are looked up through the container, and the ON and OFF icon templates through
 * DBUI.FindResource. A null item, a non-ITEMTYPE item, an unlisted ITEMTYPE value or a container
 * that is not a FrameworkElement all yield null.
 */
namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    #region Using Directives

    using VELVIVEX.CLI.Component.Dashboard.Shared;

    using System.Windows;

    using System.Windows.Controls;

    #endregion

    /// <summary>
    /// Class for Selecting template according to DP Mode
    /// </summary>
    public class DisplayTypeIconTemplateSelector : DataTemplateSelector
    {
        #region Public Methods

        /// <summary>
        /// SelectTemplate
        /// </summary>
        /// <param name="item">Item</param>
        /// <param name="container">Container</param>
        /// <returns>
        /// DataTemplate
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = null;
            FrameworkElement element = container as FrameworkElement;

            // The container must be a FrameworkElement because FindResource is an instance method
            // of that class.
            if (element != null && item != null && item is ITEMTYPE)
            {
                switch ((ITEMTYPE)item)
                {
                    case ITEMTYPE.ROOT:
                        // FrameworkElement.FindResource searches this element, its ancestors and
                        // the application resources, and throws if the key is found nowhere.
                        template = element.FindResource("DPRoot") as DataTemplate;
                        break;
                    case ITEMTYPE.SPLITTER:
                        template = element.FindResource("DPSplitter") as DataTemplate;
                        break;
                    case ITEMTYPE.ON:
                        // Unlike the two cases above, this lookup does not depend on the
                        // container.
                        template = DBUI.FindResource("DisplayDFPIcon") as DataTemplate;
                        break;
                    case ITEMTYPE.OFF:
                        template = DBUI.FindResource("DisplayDFPDisabledIcon") as DataTemplate;
                        break;
                }
            }

            return template;
        }
        #endregion
    }
}
