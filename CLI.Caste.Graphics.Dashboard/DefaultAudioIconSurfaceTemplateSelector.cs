/*
 * Picks the surface-sized icon template for a DefaultDeviceStateInfo item. It uses the same flag
 * priority as the palette selector but different resource keys, and falls back to the shared
 * IconBlank template.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public class DefaultAudioIconSurfaceTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(Object item, DependencyObject container)
        {
            DataTemplate dataTemplate = null;

            // Returns null unless the item is a DefaultDeviceStateInfo and the container is a
            // FrameworkElement.
            if ((container != null) && (container is FrameworkElement) && (item != null) && (item is DefaultDeviceStateInfo))
            {
                DefaultDeviceStateInfo deviceStateInfo = (DefaultDeviceStateInfo)item;

                // When both flags are true, the audio branch wins, so DefaultDeviceSurfaceIcon is
                // chosen rather than the communication icon.
                if (deviceStateInfo.IsDefaultAudioDevice == true)
                {
                    // Any resource found under this key that is not a DataTemplate becomes null
                    // through the as cast.
                    dataTemplate = DBUI.FindResource("DefaultDeviceSurfaceIcon") as DataTemplate;
                }
                else if (deviceStateInfo.IsDefaultCommunicationDevice == true)
                {
                    dataTemplate = DBUI.FindResource("DefaultCommunicationDeviceSurfaceIcon") as DataTemplate;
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
