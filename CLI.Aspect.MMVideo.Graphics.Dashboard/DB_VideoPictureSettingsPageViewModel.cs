/*
 * Holds the bindable state of a video picture settings page: colour sliders with their ranges and
 * commands, mode and preset check flags, advanced colour feature toggles, info messages and page
 * visibility. Every public property stores its backing field and then raises OnPropertyChanged
 * with its own name, so a view bound to these names follows each assignment. The command
 * properties only hold ICommand instances assigned from outside, so clicks and slider moves go to
 * whatever sets them. The two anchor section visibility setters also update the matching entry in
 * AnchorSections and ask the page controller to rebuild its anchor list, which only works after
 * AddAnchorSection has registered that id. NotifyFeaturePropertiesChange passes a refresh on to
 * every nested feature view model in FeatureCollection.
 */
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using CUI = VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// Derives from DBPageViewModel, which supplies the OnPropertyChanged every setter calls and
    /// the ViewModelController that the anchor setters and UpdateAnchorSection cast to
    /// DB_VideoPictureSettingsPageVMController.
    /// </summary>
    public class DB_VideoPictureSettingsPageViewModel : DBPageViewModel
    {
        #region Private Variables

        /// <summary>
        /// Has no initializer, so it starts false and content bound to it stays disabled until
        /// something assigns true.
        /// </summary>
        bool VideoSettingsPage_IsEnabled_;
        /// <summary>
        /// Visibility fields with no initializer start at Visibility.Visible, the WPF enum's zero
        /// value, so both info messages show until they are set to Hidden or Collapsed.
        /// </summary>
        Visibility InfoMessageBatteryState_Visibility_;
        Visibility InfoMessageVQOnDX11_Visibility_;
        Visibility VideoSettingsPage_Visibility_ = Visibility.Visible;
        Visibility AnchorSection_BasicColorVisibility_;
        Visibility AnchorSection_AdvancedColorVisibility_;
        Visibility BasicColorInfoVisibility_;

        /// <summary>
        /// These three references start null and are only stored and exposed here; no member of
        /// this class reads through them.
        /// </summary>
        DB_MMVideo DBAspect_ = null;
        SGraphicsAdapter CurrentAdapter_ = null;
        SMMVideo SMMVideo_ = null;

        #region Overlay Section
        /// <summary>
        /// The group box flags use the name gbOverylay as spelled; its visibility starts Visible by
        /// default and its enabled flag starts false.
        /// </summary>
        Visibility gbOverylay_Visibility_;
        bool gbOverylay_IsEnabled_ = false;
        #endregion

        #region Brightness
        /// <summary>
        /// Brightness is the only basic colour control held as int; Min, Max and Step all start at
        /// 0, so a bound slider has an empty range until they are assigned.
        /// </summary>
        int Brightness_Value_ = 0;
        ICommand Brightness_Value_Command_ = null;
        int Brightness_Min_ = 0;
        int Brightness_Max_ = 0;
        int Brightness_Step_ = 0;
        #endregion Brightness

        #region Saturation
        /// <summary>
        /// Saturation, Contrast and Tint use float for value, range and step, so a bound control
        /// can move in fractional steps such as 0.5.
        /// </summary>
        float Saturation_Value_ = 0;
        ICommand Saturation_Value_Command_ = null;
        float Saturation_Min_ = 0;
        float Saturation_Max_ = 0;
        float Saturation_Step_ = 0;
        #endregion Saturation

        #region Contrast
        float Contrast_Value_ = 0;
        ICommand Contrast_Value_Command_ = null;
        float Contrast_Min_ = 0;
        float Contrast_Max_ = 0;
        float Contrast_Step_ = 0;
        #endregion Constrast

        #region Hue
        /// <summary>
        /// The Tint fields back the region labelled Hue; the public properties keep the Tint names.
        /// </summary>
        float Tint_Value_ = 0;
        ICommand Tint_Value_Command_ = null;
        float Tint_Min_ = 0;
        float Tint_Max_ = 0;
        float Tint_Step_ = 0;
        #endregion Hue

        #region UseAppSettings
        /// <summary>
        /// The two source flags start false, so until one is set neither mode shows as checked.
        /// </summary>
        bool UseAppSettings_IsChecked_ = false;
        ICommand UseAppSettings_IsChecked_Command_ = null;
        #endregion UseAppSettings

        #region UseDriverSettings
        bool UseLANLETRASettings_IsChecked_ = false;
        ICommand UseLANLETRASettings_IsChecked_Command_ = null;
        #endregion UseDriverSettings

        /// <summary>
        /// Has no initializer and so starts false, leaving the UseAppSettings control disabled
        /// until it is set.
        /// </summary>
        bool UseAppSettings_IsEnabled_;

        #region Preset1
        /// <summary>
        /// Each preset holds its own flag and command; nothing here keeps the five preset flags
        /// exclusive, so the code that checks one preset must clear the others.
        /// </summary>
        bool Preset1_IsChecked_ = false;
        ICommand Preset1_IsChecked_Command_ = null;
        #endregion Preset1

        #region Preset2
        bool Preset2_IsChecked_ = false;
        ICommand Preset2_IsChecked_Command_ = null;
        #endregion Preset2

        #region Preset3
        bool Preset3_IsChecked_ = false;
        ICommand Preset3_IsChecked_Command_ = null;
        #endregion Preset3

        #region Preset4
        bool Preset4_IsChecked_ = false;
        ICommand Preset4_IsChecked_Command_ = null;
        #endregion Preset4

        #region PresetCustom
        bool PresetCustom_IsChecked_ = false;
        ICommand PresetCustom_IsChecked_Command_ = null;
        #endregion PresetCustom

        #region AdvancedColor
        /// <summary>
        /// Advanced colour group flags: visibility starts Visible by default and the enabled flag
        /// starts false.
        /// </summary>
        Visibility gbAdvancedColor_Visibility_;
        bool gbAdvancedColor_IsEnabled_ = false;
        #endregion AdvancedColor

        #region FleshTone
        /// <summary>
        /// Flesh tone is the only advanced feature whose visibility is set to Visible explicitly;
        /// the other feature visibilities reach the same value through the enum default.
        /// </summary>
        Visibility FleshTone_Visibility_ = Visibility.Visible;
        bool FleshTone_IsEnabled_;
        bool FleshTone_IsChecked_ = false;
        ICommand FleshTone_IsChecked_Command_ = null;

        /// <summary>
        /// The flesh tone slider uses int range and value, unlike the float static gamma slider,
        /// and its range stays 0 to 0 until assigned.
        /// </summary>
        bool FleshToneCtrl_IsEnabled_;
        int FleshToneCtrl_Min_ = 0;
        int FleshToneCtrl_Max_ = 0;
        int FleshToneCtrl_Step_ = 0;
        int FleshToneCtrl_Value_ = 0;
        ICommand FleshToneCtrl_Value_Command_ = null;
        #endregion FleshTone

        #region StaticGamma
        Visibility StaticGamma_Visibility_;
        bool StaticGamma_IsEnabled_;
        bool StaticGamma_IsChecked_ = false;
        ICommand StaticGamma_IsChecked_Command_ = null;

        bool StaticGammaCtrl_IsEnabled_ = false;
        float StaticGammaCtrl_Min_ = 0;
        float StaticGammaCtrl_Max_ = 0;
        float StaticGammaCtrl_Step_ = 0;
        float StaticGammaCtrl_Value_ = 0;
        ICommand StaticGammaCtrl_Value_Command_ = null;
        /// <summary>
        /// Starts null, so a bound text element shows nothing until text is assigned.
        /// </summary>
        string StaticGammaCtrl_ValueText_ = null;
        #endregion StaticGamma

        #region Blue Stretch
        /// <summary>
        /// Blue stretch has only a check flag and command, with no slider fields.
        /// </summary>
        Visibility BlueStretch_Visibility_;
        bool BlueStretch_IsEnabled_ = false;
        bool BlueStretch_IsChecked_ = false;
        ICommand BlueStretch_IsChecked_Command_ = null;
        #endregion Blue Stretch

        #region Dynamic Range
        Visibility DynamicRange_Visibility_;
        bool DynamicRange_IsEnabled_;
        bool DynamicRange_IsChecked_ = false;
        ICommand DynamicRange_IsChecked_Command_ = null;

        /// <summary>
        /// The Full and Limited flags are stored separately from DynamicRange_IsChecked and from
        /// each other; the code that sets one must clear the other itself.
        /// </summary>
        bool DynamicRangeCtrl_IsEnabled_ = false;
        bool DynamicRangeFull_IsChecked_ = false;
        ICommand DynamicRangeFull_IsChecked_Command_ = null;

        bool DynamicRangeLimited_IsChecked_ = false;
        ICommand DynamicRangeLimited_IsChecked_Command_ = null;
        #endregion Dynamic Range

        /// <summary>
        /// Unlike the other visibility fields this one starts Collapsed, so the section bound to it
        /// stays hidden until it is set Visible; its header starts as an empty string.
        /// </summary>
        Visibility StaticAdvColorVisibility_ = Visibility.Collapsed;
        string StaticAdvColorHeader_ = String.Empty;
        #endregion Private Variables

        #region Public Proporites

        /// <summary>
        /// Like every setter in this class, it has no equality check, so assigning the current
        /// value still raises PropertyChanged; the string passed must match the property name
        /// exactly or bindings never see the change.
        /// </summary>
        public bool VideoSettingsPage_IsEnabled
        {
            get { return VideoSettingsPage_IsEnabled_; }
            set
            {
                VideoSettingsPage_IsEnabled_ = value;
                base.OnPropertyChanged("VideoSettingsPage_IsEnabled");
            }
        }

        /// <summary>
        /// Separate flags control the two info messages, so both can be visible at once.
        /// </summary>
        public Visibility InfoMessageBatteryState_Visibility
        {
            get { return InfoMessageBatteryState_Visibility_; }
            set
            {
                InfoMessageBatteryState_Visibility_ = value;
                base.OnPropertyChanged("InfoMessageBatteryState_Visibility");
            }
        }

        public Visibility InfoMessageVQOnDX11_Visibility
        {
            get { return InfoMessageVQOnDX11_Visibility_; }
            set
            {
                InfoMessageVQOnDX11_Visibility_ = value;
                base.OnPropertyChanged("InfoMessageVQOnDX11_Visibility");
            }
        }

        public Visibility VideoSettingsPage_Visibility
        {
            get { return VideoSettingsPage_Visibility_; }
            set
            {
                VideoSettingsPage_Visibility_ = value;
                base.OnPropertyChanged("VideoSettingsPage_Visibility");
            }
        }

        /// <summary>
        /// Reads only the stored field; the visible flag kept in AnchorSections is changed only
        /// through the setter.
        /// </summary>
        public Visibility AnchorSection_BasicColorVisibility
        {
            get
            {
                return AnchorSection_BasicColorVisibility_;
            }
            // Stores the value, then, only if "AnchorSectionBasicColor" is registered, maps it
            // onto the anchor entry and has the controller rebuild the anchor list. Only
            // Visibility.Visible gives IsVisible true, so both Hidden and Collapsed give false.
            // With no registered key, such as before AddAnchorSection or after ClearAnchorSection,
            // only the field and the notification change.
            set
            {
                AnchorSection_BasicColorVisibility_ = value;
                if (AnchorSections.ContainsKey("AnchorSectionBasicColor"))
                {
                    AnchorSectionItem item = AnchorSections["AnchorSectionBasicColor"];
                    item.IsVisible = (Visibility.Visible == value);
                    // Writing the item back keeps the dictionary entry current even if
                    // AnchorSectionItem is a value type, where the change to the local copy would
                    // otherwise be lost.
                    AnchorSections["AnchorSectionBasicColor"] = item;
                    (this.ViewModelController as DB_VideoPictureSettingsPageVMController).UpdateAnchorSection();
                }
                // Raised in both branches, so the bound element updates whether or not the anchor
                // entry exists.
                base.OnPropertyChanged("AnchorSection_BasicColorVisibility");
            }
        }

        /// <summary>
        /// Same flow as the basic colour setter but keyed by "AnchorSectionAdvancedColor"; that key
        /// must match the id passed to AddAnchorSection for the anchor list to follow.
        /// </summary>
        public Visibility AnchorSection_AdvancedColorVisibility
        {
            get
            {
                return AnchorSection_AdvancedColorVisibility_;
            }
            set
            {
                AnchorSection_AdvancedColorVisibility_ = value;
                // A missing key is not an error: the rebuild is skipped and the value is still
                // stored.
                if (AnchorSections.ContainsKey("AnchorSectionAdvancedColor"))
                {
                    AnchorSectionItem item = AnchorSections["AnchorSectionAdvancedColor"];
                    item.IsVisible = (Visibility.Visible == value);
                    AnchorSections["AnchorSectionAdvancedColor"] = item;
                    (this.ViewModelController as DB_VideoPictureSettingsPageVMController).UpdateAnchorSection();
                }
                base.OnPropertyChanged("AnchorSection_AdvancedColorVisibility");
            }
        }

        public Visibility BasicColorInfoVisibility
        {
            get { return BasicColorInfoVisibility_; }
            set
            {
                BasicColorInfoVisibility_ = value;
                base.OnPropertyChanged("BasicColorInfoVisibility");
            }
        }

        /// <summary>
        /// Setting this raises a change under the name "DBAspect" but does not refresh any other
        /// property that depends on it.
        /// </summary>
        public DB_MMVideo DBAspect
        {
            get { return DBAspect_; }
            set
            {
                DBAspect_ = value;
                base.OnPropertyChanged("DBAspect");
            }
        }

        public SGraphicsAdapter CurrentAdapter
        {
            get { return CurrentAdapter_; }
            set
            {
                CurrentAdapter_ = value;
                base.OnPropertyChanged("CurrentAdapter");
            }
        }

        public SMMVideo SMMVideo
        {
            get { return SMMVideo_; }
            set
            {
                SMMVideo_ = value;
                base.OnPropertyChanged("SMMVideo");
            }
        }

        #region Overlay Section

        /// <summary>
        /// Controls whether the overlay group is shown; enabling it is the separate flag below.
        /// </summary>
        public Visibility gbOverylay_Visibility
        {
            get { return gbOverylay_Visibility_; }
            set
            {
                gbOverylay_Visibility_ = value;
                base.OnPropertyChanged("gbOverylay_Visibility");
            }
        }

        public bool gbOverylay_IsEnabled
        {
            get { return gbOverylay_IsEnabled_; }
            set
            {
                gbOverylay_IsEnabled_ = value;
                base.OnPropertyChanged("gbOverylay_IsEnabled");
            }
        }

        #endregion

        #region Brightness

        /// <summary>
        /// The value is stored as given, with no clamp to Brightness_Min and Brightness_Max, so a
        /// value of 120 with a maximum of 100 is kept as 120.
        /// </summary>
        public int Brightness_Value
        {
            get { return Brightness_Value_; }
            set
            {
                Brightness_Value_ = value;
                base.OnPropertyChanged("Brightness_Value");
            }
        }

        /// <summary>
        /// Stays null until assigned; replacing the command raises a change, so a control bound to
        /// it picks up the new instance.
        /// </summary>
        public ICommand Brightness_Value_Command
        {
            get { return Brightness_Value_Command_; }
            set
            {
                Brightness_Value_Command_ = value;
                base.OnPropertyChanged("Brightness_Value_Command");
            }
        }


        /// <summary>
        /// Min, Max and Step are plain stored values with no check that Min is at most Max or that
        /// Step is above zero.
        /// </summary>
        public int Brightness_Min
        {
            get { return Brightness_Min_; }
            set
            {
                Brightness_Min_ = value;
                base.OnPropertyChanged("Brightness_Min");
            }
        }


        public int Brightness_Max
        {
            get { return Brightness_Max_; }
            set
            {
                Brightness_Max_ = value;
                base.OnPropertyChanged("Brightness_Max");
            }
        }

        public int Brightness_Step
        {
            get { return Brightness_Step_; }
            set
            {
                Brightness_Step_ = value;
                base.OnPropertyChanged("Brightness_Step");
            }
        }

        #endregion Brightness

        #region Saturation

        /// <summary>
        /// Stored without rounding to Saturation_Step or clamping to the range, so 0.37 with a step
        /// of 0.5 is kept as 0.37.
        /// </summary>
        public float Saturation_Value
        {
            get { return Saturation_Value_; }
            set
            {
                Saturation_Value_ = value;
                base.OnPropertyChanged("Saturation_Value");
            }
        }

        public ICommand Saturation_Value_Command
        {
            get { return Saturation_Value_Command_; }
            set
            {
                Saturation_Value_Command_ = value;
                base.OnPropertyChanged("Saturation_Value_Command");
            }
        }

        public float Saturation_Min
        {
            get { return Saturation_Min_; }
            set
            {
                Saturation_Min_ = value;
                base.OnPropertyChanged("Saturation_Min");
            }
        }

        public float Saturation_Max
        {
            get { return Saturation_Max_; }
            set
            {
                Saturation_Max_ = value;
                base.OnPropertyChanged("Saturation_Max");
            }
        }

        public float Saturation_Step
        {
            get { return Saturation_Step_; }
            set
            {
                Saturation_Step_ = value;
                base.OnPropertyChanged("Saturation_Step");
            }
        }

        #endregion Saturation

        #region Contrast

        /// <summary>
        /// Like saturation, the contrast value is neither clamped nor rounded.
        /// </summary>
        public float Contrast_Value
        {
            get { return Contrast_Value_; }
            set
            {
                Contrast_Value_ = value;
                base.OnPropertyChanged("Contrast_Value");
            }
        }

        public ICommand Contrast_Value_Command
        {
            get { return Contrast_Value_Command_; }
            set
            {
                Contrast_Value_Command_ = value;
                base.OnPropertyChanged("Contrast_Value_Command");
            }
        }

        public float Contrast_Min
        {
            get { return Contrast_Min_; }
            set
            {
                Contrast_Min_ = value;
                base.OnPropertyChanged("Contrast_Min");
            }
        }

        public float Contrast_Max
        {
            get { return Contrast_Max_; }
            set
            {
                Contrast_Max_ = value;
                base.OnPropertyChanged("Contrast_Max");
            }
        }

        public float Contrast_Step
        {
            get { return Contrast_Step_; }
            set
            {
                Contrast_Step_ = value;
                base.OnPropertyChanged("Contrast_Step");
            }
        }

        #endregion Constrast

        #region Tint

        /// <summary>
        /// Stored as given, with no link to Tint_Min or Tint_Max.
        /// </summary>
        public float Tint_Value
        {
            get { return Tint_Value_; }
            set
            {
                Tint_Value_ = value;
                base.OnPropertyChanged("Tint_Value");
            }
        }

        public ICommand Tint_Value_Command
        {
            get { return Tint_Value_Command_; }
            set
            {
                Tint_Value_Command_ = value;
                base.OnPropertyChanged("Tint_Value_Command");
            }
        }

        public float Tint_Min
        {
            get { return Tint_Min_; }
            set
            {
                Tint_Min_ = value;
                base.OnPropertyChanged("Tint_Min");
            }
        }

        public float Tint_Max
        {
            get { return Tint_Max_; }
            set
            {
                Tint_Max_ = value;
                base.OnPropertyChanged("Tint_Max");
            }
        }

        public float Tint_Step
        {
            get { return Tint_Step_; }
            set
            {
                Tint_Step_ = value;
                base.OnPropertyChanged("Tint_Step");
            }
        }

        #endregion Hue

        #region UseAppSettings

        /// <summary>
        /// UseAppSettings_IsChecked and UseLANLETRASettings_IsChecked are stored separately. This
        /// class does not make them exclusive, so whoever sets one must clear the other.
        /// </summary>
        public bool UseAppSettings_IsChecked
        {
            get { return UseAppSettings_IsChecked_; }
            set
            {
                UseAppSettings_IsChecked_ = value;
                base.OnPropertyChanged("UseAppSettings_IsChecked");
            }
        }

        /// <summary>
        /// Holds the command for the application settings choice; it is independent of the check
        /// flag, which changes only when a caller assigns it.
        /// </summary>
        public ICommand UseAppSettings_IsChecked_Command
        {
            get { return UseAppSettings_IsChecked_Command_; }
            set
            {
                UseAppSettings_IsChecked_Command_ = value;
                base.OnPropertyChanged("UseAppSettings_IsChecked_Command");
            }
        }

        /// <summary>
        /// Independent of UseAppSettings_IsChecked, as noted on that property, so a caller that
        /// sets this true must clear the other.
        /// </summary>
        public bool UseLANLETRASettings_IsChecked
        {
            get { return UseLANLETRASettings_IsChecked_; }
            set
            {
                UseLANLETRASettings_IsChecked_ = value;
                base.OnPropertyChanged("UseLANLETRASettings_IsChecked");
            }
        }

        public ICommand UseLANLETRASettings_IsChecked_Command
        {
            get { return UseLANLETRASettings_IsChecked_Command_; }
            set
            {
                UseLANLETRASettings_IsChecked_Command_ = value;
                base.OnPropertyChanged("UseLANLETRASettings_IsChecked_Command");
            }
        }

        #endregion UseAppSettings

        /// <summary>
        /// Enables the application settings choice separately from its check flag, so it can stay
        /// checked while disabled.
        /// </summary>
        public bool UseAppSettings_IsEnabled
        {
            get { return UseAppSettings_IsEnabled_; }
            set
            {
                UseAppSettings_IsEnabled_ = value;
                base.OnPropertyChanged("UseAppSettings_IsEnabled");
            }
        }

        #region Preset1

        /// <summary>
        /// Setting this does not clear Preset2 to Preset4 or PresetCustom.
        /// </summary>
        public bool Preset1_IsChecked
        {
            get { return Preset1_IsChecked_; }
            set
            {
                Preset1_IsChecked_ = value;
                base.OnPropertyChanged("Preset1_IsChecked");
            }
        }

        public ICommand Preset1_IsChecked_Command
        {
            get { return Preset1_IsChecked_Command_; }
            set
            {
                Preset1_IsChecked_Command_ = value;
                base.OnPropertyChanged("Preset1_IsChecked_Command");
            }
        }

        #endregion Preset1

        #region Preset2

        /// <summary>
        /// Independent of the other preset flags, like Preset1.
        /// </summary>
        public bool Preset2_IsChecked
        {
            get { return Preset2_IsChecked_; }
            set
            {
                Preset2_IsChecked_ = value;
                base.OnPropertyChanged("Preset2_IsChecked");
            }
        }

        public ICommand Preset2_IsChecked_Command
        {
            get { return Preset2_IsChecked_Command_; }
            set
            {
                Preset2_IsChecked_Command_ = value;
                base.OnPropertyChanged("Preset2_IsChecked_Command");
            }
        }

        #endregion Preset2

        #region Preset3

        public bool Preset3_IsChecked
        {
            get { return Preset3_IsChecked_; }
            set
            {
                Preset3_IsChecked_ = value;
                base.OnPropertyChanged("Preset3_IsChecked");
            }
        }

        public ICommand Preset3_IsChecked_Command
        {
            get { return Preset3_IsChecked_Command_; }
            set
            {
                Preset3_IsChecked_Command_ = value;
                base.OnPropertyChanged("Preset3_IsChecked_Command");
            }
        }

        #endregion Preset3

        #region Preset4

        public bool Preset4_IsChecked
        {
            get { return Preset4_IsChecked_; }
            set
            {
                Preset4_IsChecked_ = value;
                base.OnPropertyChanged("Preset4_IsChecked");
            }
        }

        public ICommand Preset4_IsChecked_Command
        {
            get { return Preset4_IsChecked_Command_; }
            set
            {
                Preset4_IsChecked_Command_ = value;
                base.OnPropertyChanged("Preset4_IsChecked_Command");
            }
        }

        #endregion Preset4

        #region PresetCustom

        /// <summary>
        /// The custom preset flag has no tie to the slider values; moving a slider does not set it
        /// here.
        /// </summary>
        public bool PresetCustom_IsChecked
        {
            get { return PresetCustom_IsChecked_; }
            set
            {
                PresetCustom_IsChecked_ = value;
                base.OnPropertyChanged("PresetCustom_IsChecked");
            }
        }

        public ICommand PresetCustom_IsChecked_Command
        {
            get { return PresetCustom_IsChecked_Command_; }
            set
            {
                PresetCustom_IsChecked_Command_ = value;
                base.OnPropertyChanged("PresetCustom_IsChecked_Command");
            }
        }

        #endregion PresetCustom

        #region Advanced Color

        /// <summary>
        /// Shows or hides the whole advanced colour group; each feature inside also has its own
        /// visibility.
        /// </summary>
        public Visibility gbAdvancedColor_Visibility
        {
            get { return gbAdvancedColor_Visibility_; }
            set
            {
                gbAdvancedColor_Visibility_ = value;
                base.OnPropertyChanged("gbAdvancedColor_Visibility");
            }
        }

        /// <summary>
        /// Enables the group as a whole; each feature inside has its own enabled flags that this
        /// does not change.
        /// </summary>
        public bool gbAdvancedColor_IsEnabled
        {
            get { return gbAdvancedColor_IsEnabled_; }
            set
            {
                gbAdvancedColor_IsEnabled_ = value;
                base.OnPropertyChanged("gbAdvancedColor_IsEnabled");
            }
        }

        #region Flesh Tone

        public Visibility FleshTone_Visibility
        {
            get { return FleshTone_Visibility_; }
            set
            {
                FleshTone_Visibility_ = value;
                base.OnPropertyChanged("FleshTone_Visibility");
            }
        }

        /// <summary>
        /// Flesh tone has three separate flags: this one enables the check box, FleshTone_IsChecked
        /// holds its state and FleshToneCtrl_IsEnabled enables the slider. Nothing here derives one
        /// from another.
        /// </summary>
        public bool FleshTone_IsEnabled
        {
            get { return FleshTone_IsEnabled_; }
            set
            {
                FleshTone_IsEnabled_ = value;
                base.OnPropertyChanged("FleshTone_IsEnabled");
            }
        }

        public bool FleshTone_IsChecked
        {
            get { return FleshTone_IsChecked_; }
            set
            {
                FleshTone_IsChecked_ = value;
                base.OnPropertyChanged("FleshTone_IsChecked");
            }
        }

        public ICommand FleshTone_IsChecked_Command
        {
            get { return FleshTone_IsChecked_Command_; }
            set
            {
                FleshTone_IsChecked_Command_ = value;
                base.OnPropertyChanged("FleshTone_IsChecked_Command");
            }
        }

        /// <summary>
        /// Not tied to FleshTone_IsChecked; a caller has to enable the slider when the box is
        /// checked.
        /// </summary>
        public bool FleshToneCtrl_IsEnabled
        {
            get { return FleshToneCtrl_IsEnabled_; }
            set
            {
                FleshToneCtrl_IsEnabled_ = value;
                base.OnPropertyChanged("FleshToneCtrl_IsEnabled");
            }
        }

        public int FleshToneCtrl_Min
        {
            get { return FleshToneCtrl_Min_; }
            set
            {
                FleshToneCtrl_Min_ = value;
                base.OnPropertyChanged("FleshToneCtrl_Min");
            }
        }

        public int FleshToneCtrl_Max
        {
            get { return FleshToneCtrl_Max_; }
            set
            {
                FleshToneCtrl_Max_ = value;
                base.OnPropertyChanged("FleshToneCtrl_Max");
            }
        }

        public int FleshToneCtrl_Step
        {
            get { return FleshToneCtrl_Step_; }
            set
            {
                FleshToneCtrl_Step_ = value;
                base.OnPropertyChanged("FleshToneCtrl_Step");
            }
        }

        /// <summary>
        /// Stored as given, with no clamp to FleshToneCtrl_Min and FleshToneCtrl_Max.
        /// </summary>
        public int FleshToneCtrl_Value
        {
            get { return FleshToneCtrl_Value_; }
            set
            {
                FleshToneCtrl_Value_ = value;
                base.OnPropertyChanged("FleshToneCtrl_Value");
            }
        }

        public ICommand FleshToneCtrl_Value_Command
        {
            get { return FleshToneCtrl_Value_Command_; }
            set
            {
                FleshToneCtrl_Value_Command_ = value;
                base.OnPropertyChanged("FleshToneCtrl_Value_Command");
            }
        }

        #endregion FleshTone

        #region Static Gamma

        public Visibility StaticGamma_Visibility
        {
            get { return StaticGamma_Visibility_; }
            set
            {
                StaticGamma_Visibility_ = value;
                base.OnPropertyChanged("StaticGamma_Visibility");
            }
        }

        public bool StaticGamma_IsEnabled
        {
            get { return StaticGamma_IsEnabled_; }
            set
            {
                StaticGamma_IsEnabled_ = value;
                base.OnPropertyChanged("StaticGamma_IsEnabled");
            }
        }

        /// <summary>
        /// Static gamma follows the same three-flag pattern as flesh tone: enabled, checked and
        /// slider enabled are each set separately.
        /// </summary>
        public bool StaticGamma_IsChecked
        {
            get { return StaticGamma_IsChecked_; }
            set
            {
                StaticGamma_IsChecked_ = value;
                base.OnPropertyChanged("StaticGamma_IsChecked");
            }
        }

        public ICommand StaticGamma_IsChecked_Command
        {
            get { return StaticGamma_IsChecked_Command_; }
            set
            {
                StaticGamma_IsChecked_Command_ = value;
                base.OnPropertyChanged("StaticGamma_IsChecked_Command");
            }
        }

        public bool StaticGammaCtrl_IsEnabled
        {
            get { return StaticGammaCtrl_IsEnabled_; }
            set
            {
                StaticGammaCtrl_IsEnabled_ = value;
                base.OnPropertyChanged("StaticGammaCtrl_IsEnabled");
            }
        }

        public float StaticGammaCtrl_Min
        {
            get { return StaticGammaCtrl_Min_; }
            set
            {
                StaticGammaCtrl_Min_ = value;
                base.OnPropertyChanged("StaticGammaCtrl_Min");
            }
        }

        public float StaticGammaCtrl_Max
        {
            get { return StaticGammaCtrl_Max_; }
            set
            {
                StaticGammaCtrl_Max_ = value;
                base.OnPropertyChanged("StaticGammaCtrl_Max");
            }
        }

        public float StaticGammaCtrl_Step
        {
            get { return StaticGammaCtrl_Step_; }
            set
            {
                StaticGammaCtrl_Step_ = value;
                base.OnPropertyChanged("StaticGammaCtrl_Step");
            }
        }

        /// <summary>
        /// Setting the value does not update StaticGammaCtrl_ValueText; the two are assigned
        /// separately, so the shown text can differ from the number.
        /// </summary>
        public float StaticGammaCtrl_Value
        {
            get { return StaticGammaCtrl_Value_; }
            set
            {
                StaticGammaCtrl_Value_ = value;
                base.OnPropertyChanged("StaticGammaCtrl_Value");
            }
        }

        public ICommand StaticGammaCtrl_Value_Command
        {
            get { return StaticGammaCtrl_Value_Command_; }
            set
            {
                StaticGammaCtrl_Value_Command_ = value;
                base.OnPropertyChanged("StaticGammaCtrl_Value_Command");
            }
        }

        /// <summary>
        /// The text is raised under its own name, so it can be refreshed without touching the float
        /// value.
        /// </summary>
        public string StaticGammaCtrl_ValueText
        {
            get { return StaticGammaCtrl_ValueText_; }
            set
            {
                StaticGammaCtrl_ValueText_ = value;
                base.OnPropertyChanged("StaticGammaCtrl_ValueText");
            }
        }

        #endregion Static Gamma

        #region Blue Stretch

        public Visibility BlueStretch_Visibility
        {
            get { return BlueStretch_Visibility_; }
            set
            {
                BlueStretch_Visibility_ = value;
                base.OnPropertyChanged("BlueStretch_Visibility");
            }
        }

        public bool BlueStretch_IsEnabled
        {
            get { return BlueStretch_IsEnabled_; }
            set
            {
                BlueStretch_IsEnabled_ = value;
                base.OnPropertyChanged("BlueStretch_IsEnabled");
            }
        }

        /// <summary>
        /// Stores only the state; applying it goes through BlueStretch_IsChecked_Command.
        /// </summary>
        public bool BlueStretch_IsChecked
        {
            get { return BlueStretch_IsChecked_; }
            set
            {
                BlueStretch_IsChecked_ = value;
                base.OnPropertyChanged("BlueStretch_IsChecked");
            }
        }

        public ICommand BlueStretch_IsChecked_Command
        {
            get { return BlueStretch_IsChecked_Command_; }
            set
            {
                BlueStretch_IsChecked_Command_ = value;
                base.OnPropertyChanged("BlueStretch_IsChecked_Command");
            }
        }

        #endregion Blue Stretch

        #region Dynamic Range

        public Visibility DynamicRange_Visibility
        {
            get { return DynamicRange_Visibility_; }
            set
            {
                DynamicRange_Visibility_ = value;
                base.OnPropertyChanged("DynamicRange_Visibility");
            }
        }

        public bool DynamicRange_IsEnabled
        {
            get { return DynamicRange_IsEnabled_; }
            set
            {
                DynamicRange_IsEnabled_ = value;
                base.OnPropertyChanged("DynamicRange_IsEnabled");
            }
        }

        /// <summary>
        /// Checking dynamic range does not enable DynamicRangeCtrl_IsEnabled or pick Full or
        /// Limited.
        /// </summary>
        public bool DynamicRange_IsChecked
        {
            get { return DynamicRange_IsChecked_; }
            set
            {
                DynamicRange_IsChecked_ = value;
                base.OnPropertyChanged("DynamicRange_IsChecked");
            }
        }

        public ICommand DynamicRange_IsChecked_Command
        {
            get { return DynamicRange_IsChecked_Command_; }
            set
            {
                DynamicRange_IsChecked_Command_ = value;
                base.OnPropertyChanged("DynamicRange_IsChecked_Command");
            }
        }

        public bool DynamicRangeCtrl_IsEnabled
        {
            get { return DynamicRangeCtrl_IsEnabled_; }
            set
            {
                DynamicRangeCtrl_IsEnabled_ = value;
                base.OnPropertyChanged("DynamicRangeCtrl_IsEnabled");
            }
        }

        /// <summary>
        /// Setting Full true leaves DynamicRangeLimited_IsChecked as it was.
        /// </summary>
        public bool DynamicRangeFull_IsChecked
        {
            get { return DynamicRangeFull_IsChecked_; }
            set
            {
                DynamicRangeFull_IsChecked_ = value;
                base.OnPropertyChanged("DynamicRangeFull_IsChecked");
            }
        }

        public ICommand DynamicRangeFull_IsChecked_Command
        {
            get { return DynamicRangeFull_IsChecked_Command_; }
            set
            {
                DynamicRangeFull_IsChecked_Command_ = value;
                base.OnPropertyChanged("DynamicRangeFull_IsChecked_Command");
            }
        }

        /// <summary>
        /// Independent of DynamicRangeFull_IsChecked, as above.
        /// </summary>
        public bool DynamicRangeLimited_IsChecked
        {
            get { return DynamicRangeLimited_IsChecked_; }
            set
            {
                DynamicRangeLimited_IsChecked_ = value;
                base.OnPropertyChanged("DynamicRangeLimited_IsChecked");
            }
        }

        public ICommand DynamicRangeLimited_IsChecked_Command
        {
            get { return DynamicRangeLimited_IsChecked_Command_; }
            set
            {
                DynamicRangeLimited_IsChecked_Command_ = value;
                base.OnPropertyChanged("DynamicRangeLimited_IsChecked_Command");
            }
        }

        #endregion Dynamic Range
        #endregion Advanced Color

        /// <summary>
        /// Starts Collapsed, unlike the other visibility properties, so the section stays hidden
        /// until this is set Visible.
        /// </summary>
        public Visibility StaticAdvColorVisibility
        {
            get { return StaticAdvColorVisibility_; }
            set
            {
                StaticAdvColorVisibility_ = value;
                base.OnPropertyChanged("StaticAdvColorVisibility");
            }
        }
        public string StaticAdvColorHeader
        {
            get { return StaticAdvColorHeader_; }
            set
            {
                StaticAdvColorHeader_ = value;
                base.OnPropertyChanged("StaticAdvColorHeader");
            }
        }

        /// <summary>
        /// Maps an int instance id to the feature view models for that instance. Assigning replaces
        /// the whole dictionary and raises one change; adding to or removing from a nested
        /// collection raises nothing here.
        /// </summary>
        public Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection
        {
            get { return FeatureCollection_; }
            set
            {
                FeatureCollection_ = value;
                base.OnPropertyChanged("FeatureCollection");
            }
        }

        /// <summary>
        /// Read directly by NotifyFeaturePropertiesChange; null until assigned, which that method
        /// treats as having no features.
        /// </summary>
        private Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection_;

        /// <summary>
        /// Set from outside the class and not raised as a property change; UpdatePreview checks it
        /// for null before use.
        /// </summary>
        internal DB_VideoPictureSettingsView DB_VideoPictureSettingsView_;
        /// <summary>
        /// Maps an anchor section id to its title, element, priority and visible flag. The two
        /// anchor visibility setters look up entries here, so it must be created before them, which
        /// the constructor does.
        /// </summary>
        internal Dictionary<string, AnchorSectionItem> AnchorSections;

        #endregion Public Proporites

        #region Constructors
        /// <summary>
        /// Passes the name to the base page view model and creates AnchorSections so the anchor
        /// setters can call ContainsKey without a null check.
        /// </summary>
        internal DB_VideoPictureSettingsPageViewModel(String name) : base(name)
        {
            AnchorSections = new Dictionary<string, AnchorSectionItem>();
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Sealed, so classes derived from this one cannot override Destroy again.
        /// </summary>
        public sealed override void Destroy()
        {

        }
        #endregion Public Methods

        #region Internal Methods
        /// <summary>
        /// Passes the preview refresh on to the view only when a view reference has been set;
        /// otherwise the call has no effect.
        /// </summary>
        internal void UpdatePreview()
        {
            if (null != DB_VideoPictureSettingsView_)
            {
                DB_VideoPictureSettingsView_.UpdatePreview();
            }
        }

        /// <summary>
        /// Uses the indexer, so registering an id a second time replaces the earlier entry instead
        /// of throwing. The anchor list is not rebuilt here; the rebuild happens on a later
        /// UpdateAnchorSection call or when an anchor visibility setter finds this id.
        /// </summary>
        public void AddAnchorSection(String id, String title, FrameworkElement element, int priorty, bool isVisible)
        {
            AnchorSections[id] = new AnchorSectionItem(title, element, priorty, isVisible);
        }
        /// <summary>
        /// Runs the same controller call that the anchor visibility setters make, so callers can
        /// rebuild after a batch of AddAnchorSection calls.
        /// </summary>
        public void UpdateAnchorSection()
        {
            (this.ViewModelController as DB_VideoPictureSettingsPageVMController).UpdateAnchorSection();
        }

        /// <summary>
        /// Empties the dictionary but keeps the instance, so later anchor visibility setters find
        /// no key and only store their value until the sections are added again.
        /// </summary>
        public void ClearAnchorSection()
        {
            if (null != AnchorSections)
            {
                AnchorSections.Clear();
            }

        }

        /// <summary>
        /// Walks every instance id and then every feature view model under it, asking each to raise
        /// its own property changes. Any exception ends the whole walk at that point, so features
        /// after the failing one are not notified, and the error is only logged.
        /// </summary>
        public void NotifyFeaturePropertiesChange()
        {
            try
            {
                // A null collection is treated as no features, so calling this before
                // FeatureCollection is assigned does nothing.
                if (FeatureCollection_ != null)
                {
                    // Enumerating Keys while the dictionary changes makes the enumerator throw,
                    // and that exception goes to the catch below like any other.
                    foreach (int instanceId in FeatureCollection_.Keys)
                    {
                        ObservableCollection<DBVideoPageViewModel> featureCollection = FeatureCollection_[instanceId];
                        foreach (DBVideoPageViewModel feature in featureCollection)
                        {
                            feature.NotifyFeaturePropertiesChange();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs only the exception message, without its type or stack trace, and does not
                // rethrow, so callers cannot tell that the refresh stopped early.
                LogMessages.LogError(ex.Message);
            }
        }
        #endregion Internal Methods

    }
}
