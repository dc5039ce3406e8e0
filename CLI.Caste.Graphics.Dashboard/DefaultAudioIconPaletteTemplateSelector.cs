/*
 * Picks the palette-sized icon template for a DefaultDeviceStateInfo item. It looks up a named
 * resource through DBUI.FindResource, prefers the default-audio icon over the
 * default-communication icon, and falls back to a blank icon.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public class DefaultAudioIconPaletteTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(Object item, DependencyObject container)
        {
            DataTemplate dataTemplate = null;

            // Any other item type, a null item, or a container that is not a FrameworkElement
            // leaves the result null.
            if ((container != null) && (container is FrameworkElement) && (item != null) && (item is DefaultDeviceStateInfo))
            {
                DefaultDeviceStateInfo deviceStateInfo = (DefaultDeviceStateInfo)item;

                // Audio is tested first, so an item with both flags true gets the default-audio
                // icon, and one with neither flag set gets IconBlank.
                if (deviceStateInfo.IsDefaultAudioDevice == true)
                {
                    // The as cast turns a resource that is not a DataTemplate into null instead of
                    // throwing.
                    dataTemplate = DBUI.FindResource("DefaultAudioDevicePaletteIcon") as DataTemplate;
                }
                else if (deviceStateInfo.IsDefaultCommunicationDevice == true)
                {
                    dataTemplate = DBUI.FindResource("DefaultCommunicationDevicePaletteIcon") as DataTemplate;
                }
                else
                {
                    dataTemplate = DBUI.FindResource("IconBlank") as DataTemplate;
                }
            }

            return dataTemplate;
        }
    }
}
