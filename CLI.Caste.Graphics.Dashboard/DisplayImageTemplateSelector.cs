/*
 * Maps a display item to an icon template. The item's text is parsed as an integer display-type
 * code and switched over the DisplayType constants to get a resource key. That key is then looked
 * up through DBUI.FindResource. Codes that match no constant fall back to the generic IconDisplays
 * key.
 */
using System.Windows.Controls;
using System.Windows;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    class DisplayImageTemplateSelector : DataTemplateSelector
    {

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate dataTemplate = null;

            if (item != null)
            {
                // The item must format as integer text, such as a boxed int. Text like an enum
                // member name makes int.Parse throw a FormatException, which leaves SelectTemplate
                // uncaught.
                dataTemplate = DBUI.FindResource(GetDisplayIconName(item.ToString())) as DataTemplate;
            }
            else
            {
                dataTemplate = null;
            }

            return dataTemplate;
        }



        /// <summary>
        /// The parameter holds the item's text, not a DisplayType value, so it shadows the type
        /// name only inside this method.
        /// </summary>
        string GetDisplayIconName(string DisplayType)
        {
            int itemType = int.Parse(DisplayType);

            string resourceName = "";
            // Case labels must be compile-time constants, so the DisplayType members used here are
            // integer constants. A code that matches none of them, for example a negative number,
            // takes the default branch.
            switch (itemType)
            {

                case Graphics.Shared.DisplayType.CRT:
                    resourceName = "DisplayCRTIcon";
                    break;
                case Graphics.Shared.DisplayType.TV:
                    resourceName = "DisplayTVIcon";
                    break;
                case Graphics.Shared.DisplayType.LCD:
                    resourceName = "DisplayLCDIcon";
                    break;
                case Graphics.Shared.DisplayType.DFP:
                    resourceName = "DisplayDFPIcon";
                    break;
                case Graphics.Shared.DisplayType.CV:
                    resourceName = "DisplayCVIcon";
                    break;
                case Graphics.Shared.DisplayType.WD:
                    resourceName = "DisplayWDIcon";
                    break;
                default:
                    // This generic display icon is returned for every unlisted code, so adding a
                    // display type needs a new case here and a matching resource.
                    resourceName = "IconDisplays";
                    break;
            }

            return resourceName;
        }

    }
}
