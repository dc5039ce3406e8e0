/*
 * Picks the icon template for a display entry in a WPF data-bound view, given a DisplayInfo item.
 * It first chooses between a normal and a disabled set of icons from the display's adapter index
 * and status, then picks one icon within that set from the display's show type. Each template is
 * looked up by resource key through DBUI.FindResource and cast with "as", so a missing resource,
 * or one that is not a DataTemplate, gives null rather than an exception.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    using System.Windows;
    using System.Windows.Controls;
    using CS2010GraphicsShared = VELVIVEX.CLI.Caste.Graphics.Shared;

    /// <summary>
    /// Custom template selector to handle icon selection
    /// </summary>
    public class DisplayTypeIconTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.DataTemplate"/> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>
        /// Returns a <see cref="T:System.Windows.DataTemplate"/> or null. The default value is null.
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Stays null, and so no icon template is chosen, when the container is not a
            // FrameworkElement, the item is not a DisplayInfo, or the show type matches none of
            // the six DisplayType values tested below.
            DataTemplate selectedTemplate = null;
            if (container is FrameworkElement && item != null && item is CS2010GraphicsShared.DisplayInfo)
            {
                CS2010GraphicsShared.DisplayInfo currentDisplayInfo = (CS2010GraphicsShared.DisplayInfo)item;
                // The show type is an int code, compared against the DisplayType constants with ==
                // in both branches.
                int type = currentDisplayInfo.DisplayShowType;

                // The normal icons need both conditions: an adapter index other than -1 and a true
                // DisplayStatus. For example, adapter index 0 with DisplayStatus false, or index
                // -1 with DisplayStatus true, both fall through to the disabled icons.
                if ((currentDisplayInfo.AdapterIndex != -1) && (currentDisplayInfo.DisplayStatus))
                {
                    if (CS2010GraphicsShared.DisplayType.CRT == type)
                    {
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayCRTIcon") as DataTemplate;
                    }
                    else if (CS2010GraphicsShared.DisplayType.CV == type)
                    {
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayCVIcon") as DataTemplate;
                    }
                    else if (CS2010GraphicsShared.DisplayType.DFP == type)
                    {
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayDFPIcon") as DataTemplate;
                    }
                    else if (CS2010GraphicsShared.DisplayType.LCD == type)
                    {
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayLCDIcon") as DataTemplate;
                    }
                    else if (CS2010GraphicsShared.DisplayType.TV == type)
                    {
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayTVIcon") as DataTemplate;
                    }
                    else if (CS2010GraphicsShared.DisplayType.Generic == type)
                    {
                        // Generic displays have no icon key of their own and reuse the DFP icon.
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayDFPIcon") as DataTemplate;
                    }
                }
                else
                {
                    // Tests the same six types in the same order as the branch above, but uses the
                    // "Disabled" variant of each resource key.
                    if (CS2010GraphicsShared.DisplayType.CRT == type)
                    {
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayCRTDisabledIcon") as DataTemplate;
                    }
                    else if (CS2010GraphicsShared.DisplayType.CV == type)
                    {
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayCVDisabledIcon") as DataTemplate;
                    }
                    else if (CS2010GraphicsShared.DisplayType.DFP == type)
                    {
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayDFPDisabledIcon") as DataTemplate;
                    }
                    else if (CS2010GraphicsShared.DisplayType.LCD == type)
                    {
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayLCDDisabledIcon") as DataTemplate;
                    }
                    else if (CS2010GraphicsShared.DisplayType.TV == type)
                    {
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayTVDisabledIcon") as DataTemplate;
                    }
                    else if (CS2010GraphicsShared.DisplayType.Generic == type)
                    {
                        // As in the normal branch, Generic reuses the DFP icon, here in its
                        // disabled form.
                        selectedTemplate = Component.Dashboard.Shared.Private.DBUI.FindResource("DisplayDFPDisabledIcon") as DataTemplate;
                    }
                }
            }

            return selectedTemplate;
        }
    }
}
