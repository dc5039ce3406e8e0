/*
 * Chooses an icon DataTemplate for a bound item by passing the item's ToString text through
 * SectionIconLookup and finding that name in the dashboard resources.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public class SectionIconTemplateSelector : DataTemplateSelector
    {

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate dt = null;

            SectionIconLookup lookup = SectionIconLookup.Instance();

            if (item != null)
            {
                dt = DBUI.FindResource(lookup.GetIconTemplateName(item.ToString())) as DataTemplate;
            }else {
                dt = null;
            }

            // Covers a null item and a resource that is missing or not a DataTemplate; the
            // IconBlank fallback may itself resolve to null.
            if (dt == null)
            {
                dt = DBUI.FindResource("IconBlank") as DataTemplate;
            }

            return dt;
        }
    }
}
