/*
 * Holds the bindable state of one audio device tile built from an AudioDeviceInfo. The constructor
 * and the AudioDeviceInfo setter both run UpdateProperties, which rebuilds the tooltip from the
 * device name and type. It then raises change notifications for every name in
 * DisplayModel_BindingLists. The remaining properties are stored values whose setters raise their
 * own notification, while DeviceIsEnabled is computed on each read from the current DeviceStatus.
 * Tile size starts at 120 by 120 until a setter changes it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Automation;
using System.Windows.Controls;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;

namespace VELVIVEX.CLI.Aspect.Audio.Graphics.Dashboard
{
    public class DBAudioDeviceItemViewModel : BaseViewModel
    {
        #region Fields

        ICommand DeviceIsSelectedCommand_;
        AudioDeviceInfo AudioDeviceInfo_;
        DefaultDeviceStateInfo DefaultDeviceStateInfo_;
        ContextMenu DeviceContextMenu_;
        
        /// <summary>
        /// Reads a static readonly field declared further down. Static initializers finish before
        /// any instance exists, so it already holds "DevicePaletteItemGroup" here, which puts every
        /// tile in the same radio group unless the setter changes it.
        /// </summary>
        string DeviceRadioGroupName_ = Audio_Devices_Group_Name;

        double DeviceWidth_ = 120;
        double DeviceHeight_ = 120;
        string AudioDeviceTooltip_ = "";
        string DeviceAutomationId_ = "";

        /// <summary>
        /// Property names raised by UpdateProperties after the device changes; each must match a
        /// public property name exactly, or bound views won't refresh.
        /// </summary>
        static readonly string[] DisplayModel_BindingLists = {
                "AudioDeviceInfo",
                "AudioDeviceTooltip",
                "DefaultDeviceStateInfo",
        };

        static readonly string Audio_Devices_Group_Name = "DevicePaletteItemGroup";

        const string AUDIODEVICETOOLTIP_PROPERTY = "AudioDeviceTooltip";
        const string DEVICEISSELECTEDCOMMAND_PROPERTY = "DeviceIsSelectedCommand";
        const string DEVICERADIOGROUPNAME_PROPERTY = "DeviceRadioGroupName";
        const string DEVICEWIDTH_PROPERTY = "DeviceWidth";
        const string DEVICEHEIGHT_PROPERTY = "DeviceHeight";
        const string DEFAULT_DEVICE_STATE_PROPERTY = "DefaultDeviceStateInfo";
        const string DEVICECONTEXTMENU_PROPERTY = "DeviceContextMenu";
        const string DEVICEAUTOMATIONID_PROPERTY = "DeviceAutomationId";

        #endregion

        #region Constructor
        public DBAudioDeviceItemViewModel(AudioDeviceInfo audioDeviceInfo)
            : base("Display")
        {
            // A null device makes UpdateTooltip throw NullReferenceException, since it reads the
            // device's name and type without a check.
            AudioDeviceInfo_ = audioDeviceInfo;
            UpdateProperties();
        }
        #endregion

        #region Methods
        void UpdateProperties()
        {            
            UpdateTooltip();

            // UpdateTooltip has to run first so that the AudioDeviceTooltip notification raised in
            // this loop reports the new text.
            foreach (string PropertyName in DisplayModel_BindingLists)
            {
                OnPropertyChanged(PropertyName);
            }
        }

        private void UpdateTooltip()
        {
            string tooltip = string.Empty;

            // Example: name ", Front" and type "Speakers, " give ", Front\nSpeakers, ", which the
            // Trim below turns into "Front\nSpeakers"; the newline in the middle is kept.
            tooltip = string.Format("{0}\n{1}", AudioDeviceInfo_.DeviceFriendlyName, AudioDeviceInfo_.DeviceType);
            // Collapses an empty comma-separated part, so "A, , B" becomes "A, B".
            tooltip = tooltip.Replace(", ,", ",");
            tooltip = tooltip.Trim(new char[] { ',', ' ' });

            AudioDeviceTooltip_ = tooltip;

            OnPropertyChanged(AUDIODEVICETOOLTIP_PROPERTY);

        }

        #endregion

        #region Properties

        public ICommand DeviceIsSelectedCommand
        {
            get { return DeviceIsSelectedCommand_; }
            set
            {
                DeviceIsSelectedCommand_ = value;
                OnPropertyChanged(DEVICEISSELECTEDCOMMAND_PROPERTY);
            }
        }

        public string DeviceRadioGroupName
        {
            get { return DeviceRadioGroupName_; }
            set
            {
                DeviceRadioGroupName_ = value;
                OnPropertyChanged(DEVICERADIOGROUPNAME_PROPERTY);
            }
        }

        public AudioDeviceInfo AudioDeviceInfo
        {
            get { return AudioDeviceInfo_; }
            // Assigning a new device reruns UpdateProperties so the tooltip and the listed
            // bindings refresh; assigning null throws inside UpdateTooltip.
            set { AudioDeviceInfo_ = value; UpdateProperties(); }
        }

        /// <summary>
        /// True only for DeviceStatus.DEVICE_STATE_ACTIVE. Every other status dims the tile through
        /// BooleanToOpacityConverter.
        /// </summary>
        public bool DeviceIsEnabled
        {
            get
            {
                if (this.AudioDeviceInfo_.DeviceStatus == DeviceStatus.DEVICE_STATE_ACTIVE)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }

        public double DeviceWidth
        {
            get { return DeviceWidth_; }
            set { DeviceWidth_ = value; OnPropertyChanged(DEVICEWIDTH_PROPERTY); }
        }
        public double DeviceHeight
        {
            get { return DeviceHeight_; }
            set { DeviceHeight_ = value; OnPropertyChanged(DEVICEHEIGHT_PROPERTY); }
        }

        public string AudioDeviceTooltip
        {
            get { return AudioDeviceTooltip_; }
            set { AudioDeviceTooltip_ = value; OnPropertyChanged(AUDIODEVICETOOLTIP_PROPERTY); }
        }

        public DefaultDeviceStateInfo DefaultDeviceStateInfo
        {
            get { return DefaultDeviceStateInfo_; }
            set { DefaultDeviceStateInfo_ = value; OnPropertyChanged(DEFAULT_DEVICE_STATE_PROPERTY); }
        }

        public ContextMenu DeviceContextMenu
        {
            get { return DeviceContextMenu_; }
            set { DeviceContextMenu_ = value; OnPropertyChanged(DEVICECONTEXTMENU_PROPERTY); }
        }

        public string DeviceAutomationId
        {
            get { return DeviceAutomationId_; }
            set { DeviceAutomationId_ = value; OnPropertyChanged(DEVICEAUTOMATIONID_PROPERTY); }
        }

        #endregion

        #region IDisposable
        override public void Destroy()
        {            
        }
        #endregion
    }
}
