/*
 * Builds the list of HDMI audio devices from each adapter's displays, publishes it with an
 * availability flag, and picks a default device from a stored setting or from the first active
 * device. Refresh fills the list and the defaults, then calls Audio_Cancel so the request under
 * S.Audio matches the current default. Audio_Apply checks a pending request against the list,
 * stores it and makes it current, or reverts it through Audio_Cancel. Audio_Factory only sets the
 * request; Audio_Apply must run to make it take effect.
 */
using System.Collections.Generic;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    /// <summary>
    /// The caste's audio feature: the HDMI audio output device of each display that carries audio (a digital flat panel
    /// that the display library reports with HDMI and base audio support) and the one that plays by default, which the
    /// caste keeps as a setting of the Runtime.
    /// </summary>
    public abstract partial class RT_GraphicsCaste
    {
        private const string DefaultAudioDevice_Name = "DefaultAudioDevice";
        /// <summary>
        /// The same prefixes are used for reading and writing, so a device stored by Audio_Apply is
        /// found again by the next Audio_Refresh.
        /// </summary>
        private static readonly string[] AudioRegistryPrefixes = { "Runtime", SGraphicsCaste.CasteName, Audio_Feature.MyName };

        private readonly Secured<Usability, Value_Usability> UsabilityAudio;
        /// <summary>
        /// Replaced as a whole list on each refresh, never edited in place.
        /// </summary>
        private readonly Secured<AudioDeviceInfoList, Value_AudioDeviceInfoList> AudioDevices_Current;
        private readonly Secured<AudioDeviceInfo, Value_AudioDeviceInfo> DefaultAudioDevice_Current;
        private readonly Secured<AudioDeviceInfo, Value_AudioDeviceInfo> DefaultAudioDevice_Default;
        private readonly Secured<AudioDeviceInfo, Value_AudioDeviceInfo> DefaultCommunicationDevice_Current;
        private readonly Secured<AudioDeviceInfo, Value_AudioDeviceInfo> DefaultCommunicationDevice_Default;
        private readonly Secured<bool, Value_bool> AudioMessage_Current;
        private readonly Secured<bool, Value_bool> AudioMessage_Default;

        /// <summary>
        /// Reads the displays' audio devices over every adapter; the default device is the one kept, while it is
        /// there, else the first one plugged in.
        /// </summary>
        internal void Audio_Refresh()
        {
            List<AudioDeviceInfo> devices = new List<AudioDeviceInfo>();
            foreach (RT_GraphicsAdapter adapter in this.AdapterList)
            {
                foreach (DisplayInfo display in adapter.AvailableDisplays)
                {
                    // Both start as ADL_FALSE, so a display whose query is skipped or fails is not
                    // taken as supporting audio.
                    int baseAudio = ADL.ADL.ADL_FALSE, hdmi = ADL.ADL.ADL_FALSE;
                    // Short-circuiting runs the two queries only when both function entry points
                    // are present. Each query must return ADL_OK and report ADL_TRUE.
                    if (DisplayType.DFP == display.DisplayType && ADL.ADL.ADL_DFP_BaseAudioSupport_Get != null && ADL.ADL.ADL_DFP_HDMISupport_Get != null
                        && ADL.ADL.ADL_OK == ADL.ADL.ADL_DFP_BaseAudioSupport_Get(adapter.S.Index, display.DisplayIndex, ref baseAudio)
                        && ADL.ADL.ADL_OK == ADL.ADL.ADL_DFP_HDMISupport_Get(adapter.S.Index, display.DisplayIndex, ref hdmi)
                        && ADL.ADL.ADL_TRUE == baseAudio && ADL.ADL.ADL_TRUE == hdmi)
                    {
                        AudioDeviceInfo device = new AudioDeviceInfo();
                        // The ID is built from the adapter and display indexes. For example,
                        // adapter 1 and display 2 give "HDMI\1.2", and the stored setting is
                        // matched against this ID.
                        device.DeviceID = "HDMI\\" + adapter.S.Index + "." + display.DisplayIndex;
                        device.DeviceFriendlyName = display.DisplayName;
                        device.DeviceType = "HDMI";
                        // Disconnected displays are still listed, but as unplugged, so Audio_Apply
                        // refuses them.
                        device.DeviceStatus = display.DisplayStatus ? DeviceStatus.DEVICE_STATE_ACTIVE : DeviceStatus.DEVICE_STATE_UNPLUGGED;
                        devices.Add(device);
                    }
                }
            }
            this.AudioDevices_Current.SetValue(new AudioDeviceInfoList(devices));
            // Usable whenever at least one device is listed, even if every device is unplugged.
            this.UsabilityAudio.SetValue(new Usability(0 < devices.Count));

            string kept = Settings.ReadSetting(AudioRegistryPrefixes, DefaultAudioDevice_Name);
            // A null DeviceID is how a missing match from Find is detected, here and below.
            AudioDeviceInfo first = devices.Find(d => DeviceStatus.DEVICE_STATE_ACTIVE == d.DeviceStatus);
            // With no active device, the defaults keep their earlier values and the request is not
            // reset.
            if (first.DeviceID != null)
            {
                AudioDeviceInfo current = devices.Find(d => d.DeviceID == kept);
                this.DefaultAudioDevice_Default.SetValue(first);
                // The kept ID is matched without checking status, so a kept device that is now
                // unplugged still becomes current.
                this.DefaultAudioDevice_Current.SetValue(current.DeviceID != null ? current : first);
                this.Audio_Cancel();
            }
        }

        /// <summary>
        /// Discards any pending request by copying the current default over it. Nothing changes
        /// while no current device is known.
        /// </summary>
        internal void Audio_Cancel()
        {
            if (this.S.Audio.DefaultAudioDevice.Current.DeviceID != null)
            {
                this.S.Audio.DefaultAudioDevice.Requested = this.S.Audio.DefaultAudioDevice.Current;
            }
        }

        internal void Audio_Factory()
        {
            if (this.S.Audio.DefaultAudioDevice.Default.DeviceID != null)
            {
                this.S.Audio.DefaultAudioDevice.Requested = this.S.Audio.DefaultAudioDevice.Default;
            }
        }

        /// <summary>
        /// A device of the list that is plugged in becomes the default one; another request is put back.
        /// </summary>
        internal void Audio_Apply()
        {
            AudioDeviceInfo requested = this.S.Audio.DefaultAudioDevice.Requested;
            // An empty request, or one equal to the current default, leaves the stored setting
            // untouched.
            if (requested.DeviceID == null || requested.Equals(this.DefaultAudioDevice_Current.Value.Value))
            {
                return;
            }
            // The request must equal a listed device that is active.
            if (this.S.Audio.AudioDevicesInfoList.Current.AudioDevicesInfoList.Exists(d => d.Equals(requested) && DeviceStatus.DEVICE_STATE_ACTIVE == d.DeviceStatus))
            {
                // The setting is written first, so the next refresh treats this device as the kept
                // one.
                Settings.WriteSetting(AudioRegistryPrefixes, DefaultAudioDevice_Name, requested.DeviceID);
                this.DefaultAudioDevice_Current.SetValue(requested);
            }
            else
            {
                // A refused request is replaced by the current default.
                this.Audio_Cancel();
            }
        }
    }
}
