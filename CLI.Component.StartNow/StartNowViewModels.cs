/*
 * Holds the state that a quick-start page binds to for its video, display and gaming options, plus
 * a converter that renders inline XAML text. GraphicsViewModel only stores values: each setter
 * saves the value and raises change notifications through BaseViewModel's OnPropertyChanged. Each
 * option's visibility setter also raises its group's derived visibility and the combined info
 * text, so bound views recompute both. Commands, adapters, slider ranges and lists are all
 * assigned from outside, and the class makes no device calls of its own. The converter stands
 * apart and turns a string into a newly parsed TextBlock.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared;
using VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Component.StartNow
{
/// <summary>
/// Backs the quick-start page's video, display and gaming groups. Each option has a visibility, a
/// checked state and a command, and all of them start collapsed until something sets them.
/// </summary>
class GraphicsViewModel : BaseViewModel
{
    /// <summary>
    /// Internal, so only code in this assembly can create it. The name given to the base
    /// constructor matches the class name.
    /// </summary>
    internal GraphicsViewModel() : base("GraphicsViewModel")
    {
    }

    #region Class Events

    /// <summary>
    /// There is nothing to release here. Sealing the override stops any subclass from adding
    /// teardown through this method.
    /// </summary>
    public override sealed void Destroy()
    {
    }

    #endregion

    #region Private Members

    /// <summary>
    /// This field has no initializer, so it takes the enum's default value, Visible. That makes the
    /// whole group start shown, unlike the option visibilities below.
    /// </summary>
    Visibility GroupSettingVisibility_;
    /// <summary>
    /// The gaming group's visibility is stored directly, not derived from its options the way the
    /// video and display groups are.
    /// </summary>
    Visibility GamingSettingsVisibility_ = Visibility.Collapsed;

    Visibility Video_SteadyVideo_Visibility_ = Visibility.Collapsed;
    /// <summary>
    /// Each IsChecked field starts false and only changes when its setter is called.
    /// </summary>
    bool Video_SteadyVideo_IsChecked_;
    /// <summary>
    /// Each command field is null until an outside caller assigns it, so a control bound to it has
    /// nothing to run before then.
    /// </summary>
    ICommand Video_SteadyVideo_Command_;
    /// <summary>
    /// The icon text starts as the string from AFM.SVIconTextWithoutCCC and keeps it until the
    /// setter replaces it.
    /// </summary>
    string Video_SteadyVideo_IconText_ = AFM.SVIconTextWithoutCCC;
    /// <summary>
    /// The icon stays collapsed until the setter shows it, whatever the icon text holds.
    /// </summary>
    Visibility Video_SteadyVideo_IconVisibility_ = Visibility.Collapsed;
    ICommand Video_SteadyVideo_Hyperlink_Command_;

    Visibility Video_BatteryMode_Visibility_ = Visibility.Collapsed;
    bool Video_BatteryMode_IsChecked_;
    ICommand Video_BatteryMode_Command_;

    Visibility Video_ColorPresets_Visibility_ = Visibility.Collapsed;
    bool Video_ColorPresets_IsChecked_;
    ICommand Video_ColorPresets_Command_;
    /// <summary>
    /// Starts at 0, the first entry once the list has items. Nothing here checks the index against
    /// the size of AvailablePresets.
    /// </summary>
    int SelectedPresetIndex_;
    /// <summary>
    /// Starts as an empty collection rather than null, so a bound list shows nothing instead of
    /// failing. The setter can swap in a whole new collection.
    /// </summary>
    ObservableCollection<String> AvailablePresets_ = new ObservableCollection<string>();
    ICommand Video_ColorPresets_ValueChanged_;

    Visibility Video_DemoMode_Visibility_ = Visibility.Collapsed;
    bool Video_DemoMode_IsChecked_;
    ICommand Video_DemoMode_Command_;

    /// <summary>
    /// A reference held for whoever handles the video commands. This class only stores it and
    /// raises its change.
    /// </summary>
    SGraphicsAdapter SMMVideoGraphicsAdapter_;
    /// <summary>
    /// Starts true, but the setter stores the negation of what it is given, so assigning true reads
    /// back as false.
    /// </summary>
    bool CanStopPreview_ = true;

    Visibility Display_VariBright_Visibility_ = Visibility.Collapsed;
    bool Display_VariBright_IsChecked_;
    ICommand Display_VariBright_Command_;

    SGraphicsAdapter SVariBrightGraphicsAdapter_;
    ICommand SliderVariBright_ValueChanged_Command_;
    /// <summary>
    /// Value, Min, Max and Step all default to 0, so the slider has an empty range until each one
    /// is set. No ordering between them is checked.
    /// </summary>
    int SliderVariBright_Value_;
    int SliderVariBright_Min_;
    int SliderVariBright_Max_;
    int SliderVariBright_Step_;
    /// <summary>
    /// Field initializers read the AFM texts once, when the object is created. Later changes reach
    /// the view only through the setters.
    /// </summary>
    string SliderVariBright_MinText_ = AFM.VariBright_Min_ControlText;
    string SliderVariBright_MaxText_ = AFM.VariBright_Max_ControlText;

    Visibility Display_Scaling_Visibility_ = Visibility.Collapsed;
    /// <summary>
    /// Kept apart from Display_Scaling_IsChecked_. Each one raises only its own notification, so
    /// changing one never updates the other.
    /// </summary>
    bool Display_Scaling_Enabled_;
    bool Display_Scaling_IsChecked_;
    ICommand Display_Scaling_Command_;

    /// <summary>
    /// Scaling keeps a display object here rather than an adapter like the other groups. It is only
    /// stored.
    /// </summary>
    SDeviceDFP SHDMIScalingDisplay_;
    int SliderScaling_Min_;
    int SliderScaling_Max_;
    int SliderScaling_Step_;
    int SliderScaling_Value_;
    ICommand SliderScaling_ValueChanged_Command_;
    /// <summary>
    /// The minimum and maximum labels use the underscan and overscan texts.
    /// </summary>
    string SliderScaling_MinText_ = AFM.HDMIScaling_Underscan_ControlText;
    string SliderScaling_MaxText_ = AFM.HDMIScaling_Overscan_ControlText;

    Visibility WD_ConfigLink_Visibility_ = Visibility.Collapsed;
    ICommand WD_Configure_Command_;

    bool GamingSettings_IsChecked_;
    ICommand GamingSettings_Command_;

    /// <summary>
    /// Starts at 0, like SelectedPresetIndex_, and is not checked against the size of
    /// AvailableQualityPrefList.
    /// </summary>
    int SelectedQualityPrefIndex_;
    ObservableCollection<String> AvailableQualityPrefList_ = new ObservableCollection<string>();
    ICommand Gaming_QualityPref_ValueChanged_;

    SGraphicsAdapter S3DSettingsGraphicsAdapter_;
    /// <summary>
    /// Starts at 0 until something assigns a count.
    /// </summary>
    int numGPUS_;

    /// <summary>
    /// Null until assigned, so a bound media element has no source before then.
    /// </summary>
    Uri MediaSource_;

    #endregion

    #region Public Properties
    public Visibility GroupSettingVisibility
    {
        get { return GroupSettingVisibility_; }
        set { GroupSettingVisibility_ = value; OnPropertyChanged("GroupSettingVisibility"); }
    }

    /// <summary>
    /// Derived from the four video visibilities. Each of its four input setters raises its change.
    /// </summary>
    public Visibility VideoSettingsVisibility
    {
        get
        {
            // This is recomputed on every read. Only Visible counts, so four options that are all
            // Hidden still give Collapsed. If one option is Visible and the rest are Collapsed,
            // the result is Visible.
            if (Video_SteadyVideo_Visibility_ == Visibility.Visible
                 || Video_BatteryMode_Visibility_ == Visibility.Visible
                 || Video_ColorPresets_Visibility_ == Visibility.Visible
                 || Video_DemoMode_Visibility_ == Visibility.Visible)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }
    }

    /// <summary>
    /// Derived like VideoSettingsVisibility. Each of its three input setters raises its change.
    /// </summary>
    public Visibility DisplaySettingsVisibility
    {
        get
        {
            // The wireless display link counts the same as the two display options. If only
            // WD_ConfigLink_Visibility_ is Visible, the display group shows even though VariBright
            // and scaling are collapsed.
            if (WD_ConfigLink_Visibility_ == Visibility.Visible
                 || Display_VariBright_Visibility_ == Visibility.Visible
                 || Display_Scaling_Visibility_ == Visibility.Visible)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }
    }

    public Visibility GamingSettingsVisibility
    {
        // No setter of an option raises this property, because its value is stored rather than
        // derived.
        get { return GamingSettingsVisibility_; }
        set { GamingSettingsVisibility_ = value; OnPropertyChanged("GamingSettingsVisibility"); }
    }

        /// <summary>
        /// Joins the info texts of the visible video options with blank lines between them. Each
        /// hidden option is removed along with the separator in front of it.
        /// </summary>
        public string LANLETRAVideoSettings_InfoText
        {
            get
            {
                // The four texts are read from AFM again on every get, so the result follows their
                // current values.
                var steadyVideo = AFM.LANLETRAVideoSettings_InfoText_SteadyVideo;
                var batteryMode = AFM.LANLETRAVideoSettings_InfoText_BatteryMode;
                var presets = AFM.LANLETRAVideoSettings_InfoText_Presets;
                var demoMode = AFM.LANLETRAVideoSettings_InfoText_DemoMode;
                // For example, with steady video hidden and battery mode shown, the first Replace
                // leaves "\n\nB\n\nP\n\nD". The leading separator is trimmed at the end.
                string output = steadyVideo + "\n\n" + batteryMode + "\n\n" + presets + "\n\n" + demoMode;

                if (Video_SteadyVideo_Visibility_ != Visibility.Visible)
                {
                    // The first entry has no separator in front of it, so only its own text is
                    // removed. That can leave a leading "\n\n", which the check below strips.
                    output = output.Replace(steadyVideo, String.Empty);
                }
                // Removing the separator together with the text keeps the spacing even. For
                // example, with everything shown except battery mode, "S\n\nB\n\nP\n\nD" becomes
                // "S\n\nP\n\nD".
                if (Video_BatteryMode_Visibility_ != Visibility.Visible)
                {
                    output = output.Replace("\n\n" + batteryMode, String.Empty);
                }
                // With steady video and presets hidden, the text goes from "S\n\nB\n\nP\n\nD" to
                // "\n\nB\n\nP\n\nD" and then to "\n\nB\n\nD". The trim below then leaves "B\n\nD".
                if (Video_ColorPresets_Visibility_ != Visibility.Visible)
                {
                    output = output.Replace("\n\n" + presets, String.Empty);
                }
                // When only demo mode is hidden, the trailing entry goes with its separator and
                // "S\n\nB\n\nP" is left, with no separator at the end.
                if (Video_DemoMode_Visibility_ != Visibility.Visible)
                {
                    output = output.Replace("\n\n" + demoMode, String.Empty);
                }
                // Trims a separator left over from removing the first entry. If every option is
                // hidden, the result is the empty string.
                if (output.StartsWith("\n\n"))
                {
                    // Only one "\n\n" is cut, which is enough because each later removal takes its
                    // own separator with it.
                    return output.Substring(output.IndexOf("\n\n") + 2);
                }

                // When all four options are visible, the full text is returned: four entries
                // separated by three blank lines.
                return output;
            }
        }

        /// <summary>
        /// Built the same way as the video info text, for VariBright, HDMI scaling and wireless
        /// display.
        /// </summary>
        public string LANLETRADisplaySettings_InfoText
        {
            get
            {
                var variBright = AFM.VariBright_InfoText;
                var hdmiScaling = AFM.HDMIScaling_InfoText;
                var wirelessDisplay = AFM.AWD_InfoText;
                // The text has three entries: VariBright first, then HDMI scaling, then wireless
                // display. Only the first one lacks a separator in front of it.
                string output = variBright + "\n\n" + hdmiScaling + "\n\n" + wirelessDisplay;

                if (Display_VariBright_Visibility_ != Visibility.Visible)
                {
                    // If VariBright is hidden, the text starts with "\n\n" and the trim below
                    // removes it.
                    output = output.Replace(variBright, String.Empty);
                }
                if (Display_Scaling_Visibility_ != Visibility.Visible)
                {
                    // For example, with scaling hidden and the other two shown, "V\n\nH\n\nW"
                    // becomes "V\n\nW".
                    output = output.Replace("\n\n" + hdmiScaling, String.Empty);
                }
                if (WD_ConfigLink_Visibility_ != Visibility.Visible)
                {
                    // When only VariBright is visible, both later removals leave just "V". When
                    // only wireless display is visible, "\n\nW" is left and then trimmed.
                    output = output.Replace("\n\n" + wirelessDisplay, String.Empty);
                }
                if (output.StartsWith("\n\n"))
                {
                    // IndexOf is 0 at this point, so this is the same as removing the first two
                    // characters.
                    return output.Substring(output.IndexOf("\n\n") + 2);
                }
                return output;
            }
        }

    public Visibility Video_SteadyVideo_Visibility
    {
        get { return Video_SteadyVideo_Visibility_; }
        // The field is stored before the three notifications, so VideoSettingsVisibility and the
        // info text read the new value when bindings query them.
        set { Video_SteadyVideo_Visibility_ = value; OnPropertyChanged("Video_SteadyVideo_Visibility"); OnPropertyChanged("VideoSettingsVisibility"); OnPropertyChanged("LANLETRAVideoSettings_InfoText"); }
    }

    public bool Video_SteadyVideo_IsChecked
    {
        get { return Video_SteadyVideo_IsChecked_; }
        // This raises only its own name. Checking an option changes neither the group's visibility
        // nor the info text.
        set { Video_SteadyVideo_IsChecked_ = value; OnPropertyChanged("Video_SteadyVideo_IsChecked"); }
    }

    public ICommand Video_SteadyVideo_Command
    {
        get { return Video_SteadyVideo_Command_; }
        set { Video_SteadyVideo_Command_ = value; OnPropertyChanged("Video_SteadyVideo_Command"); }
    }

    public String Video_SteadyVideo_IconText
    {
        get { return Video_SteadyVideo_IconText_; }
        // This replaces the initial text taken from AFM.SVIconTextWithoutCCC. The icon's
        // visibility is set separately.
        set { Video_SteadyVideo_IconText_ = value; OnPropertyChanged("Video_SteadyVideo_IconText"); }
    }

    public Visibility Video_SteadyVideo_IconVisibility
    {
        get { return Video_SteadyVideo_IconVisibility_; }
        set { Video_SteadyVideo_IconVisibility_ = value; OnPropertyChanged("Video_SteadyVideo_IconVisibility"); }
    }

    public ICommand Video_SteadyVideo_Hyperlink_Command
    {
        get { return Video_SteadyVideo_Hyperlink_Command_; }
        set { Video_SteadyVideo_Hyperlink_Command_ = value; OnPropertyChanged("Video_SteadyVideo_Hyperlink_Command"); }
    }

    public Visibility Video_BatteryMode_Visibility
    {
        get { return Video_BatteryMode_Visibility_; }
        // This raises the same three notifications as steady video. Battery mode is the second
        // entry in the video info text.
        set { Video_BatteryMode_Visibility_ = value; OnPropertyChanged("Video_BatteryMode_Visibility"); OnPropertyChanged("VideoSettingsVisibility"); OnPropertyChanged("LANLETRAVideoSettings_InfoText"); }
    }

    public bool Video_BatteryMode_IsChecked
    {
        get { return Video_BatteryMode_IsChecked_; }
        set { Video_BatteryMode_IsChecked_ = value; OnPropertyChanged("Video_BatteryMode_IsChecked"); }
    }

    public ICommand Video_BatteryMode_Command
    {
        get { return Video_BatteryMode_Command_; }
        set { Video_BatteryMode_Command_ = value; OnPropertyChanged("Video_BatteryMode_Command"); }
    }

    public Visibility Video_ColorPresets_Visibility
    {
        get { return Video_ColorPresets_Visibility_; }
        // Color presets are the third entry in the video info text. Hiding them does not clear
        // AvailablePresets or SelectedPresetIndex.
        set { Video_ColorPresets_Visibility_ = value; OnPropertyChanged("Video_ColorPresets_Visibility"); OnPropertyChanged("VideoSettingsVisibility"); OnPropertyChanged("LANLETRAVideoSettings_InfoText"); }
    }

    public bool Video_ColorPresets_IsChecked
    {
        get { return Video_ColorPresets_IsChecked_; }
        set { Video_ColorPresets_IsChecked_ = value; OnPropertyChanged("Video_ColorPresets_IsChecked"); }
    }

    public ICommand Video_ColorPresets_Command
    {
        get { return Video_ColorPresets_Command_; }
        set { Video_ColorPresets_Command_ = value; OnPropertyChanged("Video_ColorPresets_Command"); }
    }

    public int SelectedPresetIndex
    {
        get { return SelectedPresetIndex_; }
        // This raises only SelectedPresetIndex. The preset list and the value-changed command are
        // not touched.
        set { SelectedPresetIndex_ = value; OnPropertyChanged("SelectedPresetIndex"); }
    }

    public ObservableCollection<String> AvailablePresets
    {
        get { return AvailablePresets_; }
        // Replacing the collection raises AvailablePresets. Items added to the existing collection
        // notify through ObservableCollection itself, with no call here.
        set { AvailablePresets_ = value; OnPropertyChanged("AvailablePresets"); }
    }

    public ICommand Video_ColorPresets_ValueChanged
    {
        get { return Video_ColorPresets_ValueChanged_; }
        set { Video_ColorPresets_ValueChanged_ = value; OnPropertyChanged("Video_ColorPresets_ValueChanged"); }
    }

    public Visibility Video_DemoMode_Visibility
    {
        get { return Video_DemoMode_Visibility_; }
        // Demo mode is the last video entry, so hiding it takes the separator in front of it and
        // leaves no trailing blank line.
        set { Video_DemoMode_Visibility_ = value; OnPropertyChanged("Video_DemoMode_Visibility"); OnPropertyChanged("VideoSettingsVisibility"); OnPropertyChanged("LANLETRAVideoSettings_InfoText"); }
    }

    public bool Video_DemoMode_IsChecked
    {
        get { return Video_DemoMode_IsChecked_; }
        set { Video_DemoMode_IsChecked_ = value; OnPropertyChanged("Video_DemoMode_IsChecked"); }
    }

    public ICommand Video_DemoMode_Command
    {
        get { return Video_DemoMode_Command_; }
        set { Video_DemoMode_Command_ = value; OnPropertyChanged("Video_DemoMode_Command"); }
    }

    public SGraphicsAdapter SMMVideoGraphicsAdapter
    {
        get { return SMMVideoGraphicsAdapter_; }
        // The reference is stored and announced. Nothing else in this class reads it.
        set
        {
            SMMVideoGraphicsAdapter_ = value;
            OnPropertyChanged("SMMVideoGraphicsAdapter");
        }
    }

    public bool CanStopPreview
    {
        // Before any assignment this reads true. After CanStopPreview = false it still reads true.
        get { return CanStopPreview_; }
        // The value is inverted on store, so CanStopPreview = x reads back as !x. Callers and
        // bindings rely on this inversion, so removing it would flip the preview behaviour.
        set { CanStopPreview_ = !value; OnPropertyChanged("CanStopPreview"); }
    }

    public Visibility Display_VariBright_Visibility
    {
        get { return Display_VariBright_Visibility_; }
        // The VariBright setter raises the display group and the display info text, not the video
        // ones.
        set { Display_VariBright_Visibility_ = value; OnPropertyChanged("Display_VariBright_Visibility"); OnPropertyChanged("DisplaySettingsVisibility"); OnPropertyChanged("LANLETRADisplaySettings_InfoText"); }
    }

    public bool Display_VariBright_IsChecked
    {
        get { return Display_VariBright_IsChecked_; }
        set { Display_VariBright_IsChecked_ = value; OnPropertyChanged("Display_VariBright_IsChecked"); }
    }

    public ICommand Display_VariBright_Command
    {
        get { return Display_VariBright_Command_; }
        set { Display_VariBright_Command_ = value; OnPropertyChanged("Display_VariBright_Command"); }
    }

    public SGraphicsAdapter SVariBrightGraphicsAdapter
    {
        get { return SVariBrightGraphicsAdapter_; }
        set { SVariBrightGraphicsAdapter_ = value; OnPropertyChanged("SVariBrightGraphicsAdapter"); }
    }

    public ICommand SliderVariBright_ValueChanged_Command
    {
        get { return SliderVariBright_ValueChanged_Command_; }
        set { SliderVariBright_ValueChanged_Command_ = value; OnPropertyChanged("SliderVariBright_ValueChanged_Command"); }
    }

    public int SliderVariBright_Value
    {
        get { return SliderVariBright_Value_; }
        // The value is stored as given and is not clamped here. With Min 0 and Max 10, a Value of
        // 15 is kept as 15 and left to the bound control.
        set { SliderVariBright_Value_ = value; OnPropertyChanged("SliderVariBright_Value"); }
    }

    public int SliderVariBright_Min
    {
        get { return SliderVariBright_Min_; }
        // Min, Max and Step each raise only their own name, so a view may briefly see a range that
        // is only partly updated while they are set one by one.
        set { SliderVariBright_Min_ = value; OnPropertyChanged("SliderVariBright_Min"); }
    }

    public int SliderVariBright_Max
    {
        get { return SliderVariBright_Max_; }
        set { SliderVariBright_Max_ = value; OnPropertyChanged("SliderVariBright_Max"); }
    }

    public int SliderVariBright_Step
    {
        get { return SliderVariBright_Step_; }
        set { SliderVariBright_Step_ = value; OnPropertyChanged("SliderVariBright_Step"); }
    }

    public string SliderVariBright_MinText
    {
        get { return SliderVariBright_MinText_; }
        // These setters replace the AFM texts taken at construction. Nothing else depends on them.
        set { SliderVariBright_MinText_ = value; OnPropertyChanged("SliderVariBright_MinText"); }
    }

    public string SliderVariBright_MaxText
    {
        get { return SliderVariBright_MaxText_; }
        set { SliderVariBright_MaxText_ = value; OnPropertyChanged("SliderVariBright_MaxText"); }
    }

    /// <summary>
    /// Also raises DisplaySettingsVisibility, so the display group can appear or vanish when only
    /// scaling changes.
    /// </summary>
    public Visibility Display_Scaling_Visibility
    {
        get { return Display_Scaling_Visibility_; }
        set
        {
            // The field is stored first, so the two derived properties raised below see the new
            // visibility.
            Display_Scaling_Visibility_ = value;

            OnPropertyChanged("Display_Scaling_Visibility");
            OnPropertyChanged("DisplaySettingsVisibility");
            OnPropertyChanged("LANLETRADisplaySettings_InfoText");
        }
    }

    public bool Display_Scaling_Enabled
    {
        get { return Display_Scaling_Enabled_; }
        // This raises only its own name and does not affect DisplaySettingsVisibility or the info
        // text.
        set { Display_Scaling_Enabled_ = value; OnPropertyChanged("Display_Scaling_Enabled"); }
    }

    public bool Display_Scaling_IsChecked
    {
        get { return Display_Scaling_IsChecked_; }
        set { Display_Scaling_IsChecked_ = value; OnPropertyChanged("Display_Scaling_IsChecked"); }
    }

    public ICommand Display_Scaling_Command
    {
        get { return Display_Scaling_Command_; }
        set { Display_Scaling_Command_ = value; OnPropertyChanged("Display_Scaling_Command"); }
    }

    public SDeviceDFP SHDMIScalingDisplay
    {
        get { return SHDMIScalingDisplay_; }
        set
        {
            // The display object is stored and announced. Nothing in this class reads it.
            SHDMIScalingDisplay_ = value;
            OnPropertyChanged("SHDMIScalingDisplay");
        }
    }

    public int SliderScaling_Min
    {
        get { return SliderScaling_Min_; }
        // Like the VariBright slider, the scaling range and value are plain stored integers with
        // no cross-checks between them.
        set { SliderScaling_Min_ = value; OnPropertyChanged("SliderScaling_Min"); }
    }

    public int SliderScaling_Max
    {
        get { return SliderScaling_Max_; }
        set { SliderScaling_Max_ = value; OnPropertyChanged("SliderScaling_Max"); }
    }

    public int SliderScaling_Step
    {
        get { return SliderScaling_Step_; }
        set { SliderScaling_Step_ = value; OnPropertyChanged("SliderScaling_Step"); }
    }

    public int SliderScaling_Value
    {
        get { return SliderScaling_Value_; }
        // This is not clamped to SliderScaling_Min or SliderScaling_Max here.
        set { SliderScaling_Value_ = value; OnPropertyChanged("SliderScaling_Value"); }
    }

    public ICommand SliderScaling_ValueChanged_Command
    {
        get { return SliderScaling_ValueChanged_Command_; }
        set
        {
            // The command is stored and announced. Nothing in this class calls it.
            SliderScaling_ValueChanged_Command_ = value;
            OnPropertyChanged("SliderScaling_ValueChanged_Command");
        }
    }

    public string SliderScaling_MinText
    {
        get { return SliderScaling_MinText_; }
        set { SliderScaling_MinText_ = value; OnPropertyChanged("SliderScaling_MinText"); }
    }

    public string SliderScaling_MaxText
    {
        get { return SliderScaling_MaxText_; }
        set { SliderScaling_MaxText_ = value; OnPropertyChanged("SliderScaling_MaxText"); }
    }

    public Visibility WD_ConfigLink_Visibility
    {
        get { return WD_ConfigLink_Visibility_; }
        // The wireless display link is the third display entry. Hiding it removes "\n\n" followed
        // by the AWD text, and the group collapses if VariBright and scaling are not visible
        // either.
        set { WD_ConfigLink_Visibility_ = value; OnPropertyChanged("WD_ConfigLink_Visibility"); OnPropertyChanged("DisplaySettingsVisibility"); OnPropertyChanged("LANLETRADisplaySettings_InfoText"); }
    }

    public ICommand WD_Configure_Command
    {
        get { return WD_Configure_Command_; }
        set { WD_Configure_Command_ = value; OnPropertyChanged("WD_Configure_Command"); }
    }

    public bool GamingSettings_IsChecked
    {
        get { return GamingSettings_IsChecked_; }
        // The checked state does not change GamingSettingsVisibility. The two are set separately.
        set { GamingSettings_IsChecked_ = value; OnPropertyChanged("GamingSettings_IsChecked"); }
    }

    public ICommand GamingSettings_Command
    {
        get { return GamingSettings_Command_; }
        set { GamingSettings_Command_ = value; OnPropertyChanged("GamingSettings_Command"); }
    }

    public int SelectedQualityPrefIndex
    {
        get { return SelectedQualityPrefIndex_; }
        // Starts at 0 and is not checked against AvailableQualityPrefList.
        set { SelectedQualityPrefIndex_ = value; OnPropertyChanged("SelectedQualityPrefIndex"); }
    }

    public ObservableCollection<String> AvailableQualityPrefList
    {
        get { return AvailableQualityPrefList_; }
        // This mirrors AvailablePresets. Setting it replaces the whole list, while changes to its
        // items notify through the collection.
        set { AvailableQualityPrefList_ = value; OnPropertyChanged("AvailableQualityPrefList"); }
    }

    public ICommand Gaming_QualityPref_ValueChanged
    {
        get { return Gaming_QualityPref_ValueChanged_; }
        set { Gaming_QualityPref_ValueChanged_ = value; OnPropertyChanged("Gaming_QualityPref_ValueChanged"); }
    }

    public SGraphicsAdapter S3DSettingsGraphicsAdapter
    {
        get { return S3DSettingsGraphicsAdapter_; }
        set
        {
            // Like the other adapters, this is stored for whoever handles the gaming commands.
            S3DSettingsGraphicsAdapter_ = value;
            OnPropertyChanged("S3DSettingsGraphicsAdapter");
        }
    }

    /// <summary>
    /// The backing field is spelled numGPUS_, but the notification name must stay "numGPUs" to
    /// match the property that bindings use.
    /// </summary>
    public int numGPUs
    {
        get { return numGPUS_; }
        set
        {
            // Any int is accepted, including 0 or a negative number.
            numGPUS_ = value;
            OnPropertyChanged("numGPUs");
        }
    }

    public Uri MediaSource
    {
        get { return MediaSource_; }
        set
        {
            // Assigning null clears the source and still raises the notification.
            MediaSource_ = value;
            OnPropertyChanged("MediaSource");
        }
    }
    #endregion

 }

/// <summary>
/// Turns a XAML inline fragment, such as Run or Bold elements, into a styled TextBlock so info
/// texts can carry formatting.
/// </summary>
public class XamlToTextBlockConverter : IValueConverter
{
    /// <summary>
    /// Wraps the string in a TextBlock that declares the WPF presentation namespace, so tags such
    /// as Bold or Run in the text resolve without a prefix. The fixed margin, light grey colour,
    /// italic 12-point font and wrapping apply to every converted text. The targetType, parameter
    /// and culture arguments are ignored.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The "as" cast gives null for any value that is not a string, so a number or other object
        // takes the same path as null.
        var text = value as string;
        // A non-string or null value leaves the target unchanged instead of clearing it.
        if (text == null)
            return Binding.DoNothing;

        // The text is placed unescaped as element content. It must be well-formed XAML, and a bare
        // "<" or "&" in it makes Parse throw.
        string XamlWrapper = string.Format(@"<TextBlock xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
                                    AutomationProperties.AutomationId=""tbClockInfo""
                                   Margin=""5,1,0,0""
                                   Foreground=""LightGray""
                                   FontSize=""12""
                                   FontStyle=""Italic""
                                   DockPanel.Dock=""Left""                                       
                                   TextWrapping=""Wrap"">{0}
                        </TextBlock>", text);

        // Every call builds a new TextBlock. An element can have only one parent, so each binding
        // target needs its own instance.
        return (TextBlock)XamlReader.Parse(XamlWrapper);
    }

    /// <summary>
    /// One-way only. A TwoWay binding that pushes back will throw.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Every call ends here with the exception, so no value is ever returned.
        throw new NotImplementedException();
    }
}
}
