/*
 * Picks the icon DataTemplate for an audio device item by matching the item's DeviceType string
 * against a fixed set of names. It then looks up the mapped resource key through
 * DBUI.FindResource. Matching is an exact, case-sensitive string comparison, so a differently
 * cased or null DeviceType falls through to the unknown-device icon. Items that are not
 * AudioDeviceInfo, and containers that are not FrameworkElement, get a null template.
 */
using System.Windows;
using System.Windows.Controls;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.Audio.Graphics.Dashboard
{
    public class AudioDeviceTypeIconTemplateSelector : DataTemplateSelector
    {
        #region Constants

        /// <summary>
        /// Device type names are compared verbatim against AudioDeviceInfo.DeviceType, including
        /// the mixed casing of "HeadSet" and "HandSet"; each one pairs with one icon key below.
        /// </summary>
        private const string AUDIO_DEVICE_SPEAKERS = "Speakers";
        private const string AUDIO_DEVICE_HEADPHONES = "Headphones";
        private const string AUDIO_DEVICE_SPDIF = "SPDIF";
        private const string AUDIO_DEVICE_DIGITALAUDIODISPLAYDEVICE = "DigitalAudioDisplayDevice";
        private const string AUDIO_DEVICE_HEADSET = "HeadSet";
        private const string AUDIO_DEVICE_HANDSET = "HandSet";
        private const string AUDIO_DEVICE_REMOTENETWORKDEVICE = "RemoteNetworkDevice";

        /// <summary>
        /// Resource keys for the icon templates; a key that resolves to something other than a
        /// DataTemplate leaves the result null because of the as cast.
        /// </summary>
        private const string SPEAKERS_ICON_KEY = "AudioDeviceSpeakerIcon";
        private const string HEADPHONES_ICON_KEY = "AudioDeviceHeadphonesIcon";
        private const string SPDIF_ICON_KEY = "AudioDeviceSPDIFIcon";
        private const string DIGITAL_AUDIO_DISPLAY_DEVICE_ICON_KEY = "DisplayDFPDisabledIcon";
        private const string HEADSET_ICON_KEY = "AudioDeviceHeadsetIcon";
        private const string HANDSET_ICON_KEY = "AudioDeviceHandsetIcon";
        private const string NETWORK_DEVICE_ICON_KEY = "AudioDeviceNetworkIcon";
        private const string UNKNOWN_DEVICE_ICON_KEY = "AudioDeviceUnknownIcon";

        #endregion

        #region DataTemplateSelector

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate selectedDataTemplate = null;

            // The element is only tested for null; a container that is not a FrameworkElement
            // makes the method return null without looking at the item.
            FrameworkElement frameworkElement = container as FrameworkElement;

            if (frameworkElement != null && item != null && item is AudioDeviceInfo)
            {
                AudioDeviceInfo adi = (AudioDeviceInfo)item;
                string Device_Type = adi.DeviceType;

                // A C# switch on a string compares ordinally, so "Speakers" matches but "speakers"
                // goes to default, and a null DeviceType also goes to default.
                switch (Device_Type)
                {
                    case AUDIO_DEVICE_SPEAKERS:
                        selectedDataTemplate = DBUI.FindResource(SPEAKERS_ICON_KEY) as DataTemplate;
                        break;

                    case AUDIO_DEVICE_HEADPHONES:
                        selectedDataTemplate = DBUI.FindResource(HEADPHONES_ICON_KEY) as DataTemplate;
                        break;

                    case AUDIO_DEVICE_SPDIF:
                        selectedDataTemplate = DBUI.FindResource(SPDIF_ICON_KEY) as DataTemplate;
                        break;

                    case AUDIO_DEVICE_DIGITALAUDIODISPLAYDEVICE:
                        selectedDataTemplate = DBUI.FindResource(DIGITAL_AUDIO_DISPLAY_DEVICE_ICON_KEY) as DataTemplate;
                        break;

                    case AUDIO_DEVICE_HEADSET:
                        selectedDataTemplate = DBUI.FindResource(HEADSET_ICON_KEY) as DataTemplate;
                        break;

                    case AUDIO_DEVICE_HANDSET:
                        selectedDataTemplate = DBUI.FindResource(HANDSET_ICON_KEY) as DataTemplate;
                        break;

                     case AUDIO_DEVICE_REMOTENETWORKDEVICE:
                        selectedDataTemplate = DBUI.FindResource(NETWORK_DEVICE_ICON_KEY) as DataTemplate;
                        break;

                    // Any unmatched type, including an empty string, still gets the unknown-device
                    // icon rather than null.
                    default:                        
                        selectedDataTemplate = DBUI.FindResource(UNKNOWN_DEVICE_ICON_KEY) as DataTemplate;
                        break;

                }             
            }
           
            // Null here means no lookup was attempted: the item was null or not an
            // AudioDeviceInfo, or the container was not a FrameworkElement.
            return selectedDataTemplate;
        }

        #endregion        
    }
}
