/*
 * Backs a WPF dashboard page for video enhancement settings by exposing bindable visibility,
 * enabled, checked, range and value properties over one SMMVideo data object. PopulateAspect
 * stores that object and the current graphics adapter, builds the table of deinterlace methods,
 * raises change notifications for the names in the static binding lists, and builds the grouped
 * feature view models that DBVideoPageViewModel reads through static fields. Each setter writes a
 * Requested value into the shared object and reads it back. It then either blocks the periodic
 * driver query and sends the whole object with Put, or raises a notification so the control
 * re-reads. Combobox rows for deinterlacing, dynamic range, theater mode and demo mode are
 * translated to and from driver codes by helper methods and by remembered choices held in fields.
 * Many getters read SMMVideo_ without a null test, so PopulateAspect must have supplied data
 * before those bindings are evaluated.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private;

using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;

using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    using MMVideo = VELVIVEX.Localization.Foundation.Private.MMVideo;
    using Localization = VELVIVEX.Localization.Foundation.Private.Localization;

    #region DB_VideoSettingsPageViewModel Class

    /// <summary>
    /// Holds one page's state: the current SMMVideo data, the adapter, the deinterlace method table
    /// and the remembered combobox choices. Put and OnPropertyChanged come from DBPageViewModel and
    /// are the only calls this class uses to send data or refresh the view. PopulateAspect
    /// refreshes a property only if its name appears in one of the binding lists below, so a new
    /// bindable property must also be added to the matching list.
    /// </summary>
    public class DB_VideoSettingsPageViewModel : DBPageViewModel
    {

        #region Localization Helpers
        /// <summary>
        /// Each string is passed to OnPropertyChanged by PopulateAspect, so it must match a
        /// property name of this class exactly, including spelling and case. A misspelt entry
        /// raises a notification that no binding listens to, and the intended property silently
        /// keeps its old value.
        /// </summary>
        private static readonly string[] Page_BindingLists =
        {
            "VideoSettingsPage_IsEnabled",
            "VideoSettingsPage_Visibility"
        };

        /// <summary>
        /// Covers the overlay group and its four sliders. The group names keep the spelling
        /// gbOverylay used by the properties, and each slider contributes Value, Min, Max and Step
        /// so that the range is refreshed together with the value.
        /// </summary>
        private static readonly string[] BasicColor_BindingLists = 
        {
            "gbOverylay_Visibility",
            "gbOverylay_IsEnabled",
            "Brightness_Value",
            "Brightness_Min",
            "Brightness_Max",
            "Brightness_Step",
            "Saturation_Value",
            "Saturation_Min",
            "Saturation_Max",
            "Saturation_Step",
            "Contrast_Value",
            "Contrast_Min",
            "Contrast_Max",
            "Contrast_Step",
            "Tint_Value",
            "Tint_Min",
            "Tint_Max",
            "Tint_Step",
            "UseAppSettings_IsChecked",
            "UseAppSettings_IsEnabled"
        };

        /// <summary>
        /// Covers the basic quality group, the deinterlacing combobox, its label, its item count
        /// and the pulldown checkbox. Deinterlacing_Max is listed because its getter recounts the
        /// methods from the caps currently reported in the data.
        /// </summary>
        private static readonly string[] BasicQuality_BindingLists =
        {
            "gbBasicQuality_Visibility",
            "gbBasicQuality_IsEnabled",
            "Deinterlacing_Visibility",
            "Deinterlacing_IsEnabled",
            "Deinterlacing_Value",
            "Deinterlacing_Text",
            "Deinterlacing_Max",
            "DeinterlacingUseApp_IsEnabled",
            "DeinterlacingUseApp_IsChecked",
            "DeinterlacingUseApp_Visibility",
            "PullDownSupport_Visibility",
            "PullDownSupport_IsEnabled",
            "PullDownSupport_IsChecked"
        };

        /// <summary>
        /// Covers the advanced quality group: four features with a checkbox plus slider (edge
        /// enhance, denoise, mosquito noise removal, deblocking) and dynamic contrast, which has
        /// only a checkbox.
        /// </summary>
        private static readonly string[] AdvancedQuality_BindingLists =
        {
            "gbAdvancedQuality_Visibility",
            "gbAdvancedQuality_IsEnabled",
            "EdgeEnhance_Visibility",
            "EdgeEnhance_IsEnabled",
            "EdgeEnhance_IsChecked",
            "EdgeEnhanceCtrl_IsEnabled",
            "EdgeEnhanceCtrl_Min",
            "EdgeEnhanceCtrl_Max",
            "EdgeEnhanceCtrl_Step",
            "EdgeEnhanceCtrl_Value",
            "Denoise_Visibility",
            "Denoise_IsEnabled",
            "Denoise_IsChecked",
            "DenoiseCtrl_IsEnabled",
            "DenoiseCtrl_Min",
            "DenoiseCtrl_Max",
            "DenoiseCtrl_Step",
            "DenoiseCtrl_Value",
            "MosquitoNoiseRemoval_Visibility",
            "MosquitoNoiseRemoval_IsEnabled",
            "MosquitoNoiseRemoval_IsChecked",
            "MosquitoNoiseRemovalCtrl_IsEnabled",
            "MosquitoNoiseRemovalCtrl_Min",
            "MosquitoNoiseRemovalCtrl_Max",
            "MosquitoNoiseRemovalCtrl_Step",
            "MosquitoNoiseRemovalCtrl_Value",
            "Deblocking_Visibility",
            "Deblocking_IsEnabled",
            "Deblocking_IsChecked",
            "DeblockingCtrl_IsEnabled",
            "DeblockingCtrl_Min",
            "DeblockingCtrl_Max",
            "DeblockingCtrl_Step",
            "DeblockingCtrl_Value",
            "DynamicContrast_Visibility",
            "DynamicContrast_IsEnabled",
            "DynamicContrast_IsChecked"
        };

        /// <summary>
        /// Covers the theater mode section. Raising OTMModeList makes a listening binding re-read
        /// it, and that getter clears and refills the one shared collection, while
        /// OTMModeSelectedIndex recomputes cloneMode and extendedMode as a side effect.
        /// </summary>
        private static readonly string[] TheaterMode_BindingLists =
        {
            "TheaterMode_Visibility",
            "TheaterMode_IsEnabled",
            "CurrentDisplayModeDesc",
            "CurrentDisplayMode",
            "OTMModeList",
            "OTMModeSelectedIndex",
            "TheaterModeSourceVideo_Value",
            "TheaterModeFullScreenVideo_Value",
            "DisplayModeToolTip"
        };

        /// <summary>
        /// Covers the advanced colour group, including the gamma value text and the dynamic range
        /// checkbox and combobox, which have no Min, Max or Step entries.
        /// </summary>
        private static readonly string[] AdvancedColor_BindingLists =
        {
            "gbAdvancedColor_Visibility",
            "gbAdvancedColor_IsEnabled",
            "FleshTone_Visibility",
            "FleshTone_IsEnabled",
            "FleshTone_IsChecked",
            "FleshToneCtrl_IsEnabled",
            "FleshToneCtrl_Min",
            "FleshToneCtrl_Max",
            "FleshToneCtrl_Step",
            "FleshToneCtrl_Value",
            "ColorVibrance_Visibility",
            "ColorVibrance_IsEnabled",
            "ColorVibrance_IsChecked",
            "ColorVibranceCtrl_IsEnabled",
            "ColorVibranceCtrl_Min",
            "ColorVibranceCtrl_Max",
            "ColorVibranceCtrl_Step",
            "ColorVibranceCtrl_Value",
            "StaticGamma_Visibility",
            "StaticGamma_IsEnabled",
            "StaticGamma_IsChecked",
            "StaticGammaCtrl_IsEnabled",
            "StaticGammaCtrl_Min",
            "StaticGammaCtrl_Max",
            "StaticGammaCtrl_Step",
            "StaticGammaCtrl_Value",
            "StaticGammaCtrl_ValueText",
            "BlueStretch_Visibility",
            "BlueStretch_IsEnabled",
            "BlueStretch_IsChecked",
            "DynamicRange_Visibility",
            "DynamicRange_IsEnabled",
            "DynamicRange_IsChecked",
            "DynamicRangeCtrl_IsEnabled",
            "DynamicRangeCtrl_Value"
        };

        /// <summary>
        /// Covers the playback group, whose two features are plain checkboxes with no slider
        /// values.
        /// </summary>
        private static readonly string[] VideoPlayback_BindingLists =
        {
            "gbVideoPlayBack_Visibility",
            "gbVideoPlayBack_IsEnabled",
            "SmoothVideoPlayBack_Visibility",
            "SmoothVideoPlayBack_IsEnabled",
            "SmoothVideoPlayBack_IsChecked",
            "InternetVideo_Visibility",
            "InternetVideo_IsEnabled",
            "InternetVideo_IsChecked"
        };

        /// <summary>
        /// Covers demo mode: its checkbox and the three radio buttons whose values are derived from
        /// DemoModeMode and the remembered DemoMode_SelectedIndex.
        /// </summary>
        private static readonly string[] DemoMode_BindingLists =
        {
            "DemoMode_Visibility",
            "DemoMode_IsEnabled",
            "DemoMode_IsChecked",
            "DemoModeSplitScreen_Visibility",
            "DemoModeSplitScreen_IsEnabled",
            "DemoModeSplitScreen_Value",
            "DemoModeEnhanceVideoOn_Value",
            "DemoModeEnhanceVideoOff_Value"
        };

        /// <summary>
        /// Raised on its own at the end of PopulateAspect, after LoadFeatureData and the static
        /// assignments, so the feature views see the collection built in the same pass.
        /// </summary>
        private static readonly string[] VideoFeatures_BindingLists =
        {
            "FeatureCollection"
        };

        /// <summary>
        /// Written only as a side effect of reading OTMModeSelectedIndex, from the packed
        /// displayMode code. It is Invalid for code 5 and for unknown codes, and it then suppresses
        /// a clone selection.
        /// </summary>
        internal DB_MMVideo.DisplayMode cloneMode;

        /// <summary>
        /// The extended-display half of the same decoding, written in the same getter and tested
        /// there before an extended row is selected.
        /// </summary>
        internal DB_MMVideo.DisplayMode extendedMode;

        /// <summary>
        /// Read without a null test in TheaterMode_IsEnabled, OTMModeSelectedIndex and
        /// SetDisplayModeFromClone for the extended display manager support flag.
        /// </summary>
        private SGraphicsAdapter curAdapter;

        /// <summary>
        /// The caps last seen either by GetSupportedDeinterlaceList or by the Deinterlacing_Max
        /// getter. Both write it, so the rebuild test in GetSupportedDeinterlaceList compares new
        /// caps against whichever of the two ran last.
        /// </summary>
        private VIDEOCAPS_DEINTERLACE deinterlaceCaps;

        /// <summary>
        /// Maps combobox rows to deinterlace methods: row 0 is AUTODETECT and later rows follow a
        /// fixed order. It stays null until a PopulateAspect call with SMMVideo data has built it.
        /// </summary>
        private DEINTERLACINGMETHOD[] supportedDiMethods;

        /// <summary>
        /// When true, the clone list omits its first "same on all" row, which shifts the row
        /// arithmetic in OTMModeSelectedIndex and SetDisplayModeFromClone by one.
        /// </summary>
        private bool hideSameOnAllVideo;

        /// <summary>
        /// The page's aspect, fixed at construction. It is used for the query timer, the query
        /// block before each Put, and the adapter read in PopulateAspect.
        /// </summary>
        private DB_MMVideo dBAspect;

        /// <summary>
        /// A scratch float shared by the saturation, contrast and gamma setters. It holds the
        /// converted value between the write and the read-back of a single setter call.
        /// </summary>
        private float tempF;

        /// <summary>
        /// The current settings object. Every setter writes its Requested values into it before Put
        /// sends it, and a non-SMMVideo argument to PopulateAspect sets it to null.
        /// </summary>
        private SMMVideo SMMVideo_;

        /// <summary>
        /// Feature view models grouped by VisualID. It is null until the first LoadFeatureData with
        /// a feature list, and later loads change its collections in place.
        /// </summary>
        private Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection_;

        /// <summary>
        /// Localized feature strings keyed by the upper-cased feature name plus a suffix. It is
        /// rebuilt on each LoadFeatureData and handed to DBVideoPageViewModel.Strings.
        /// </summary>
        private Dictionary<string, string> Strings_;

        /// <summary>
        /// The last demo mode chosen (1, 2 or 3), or 0 before any choice. It lets the radio buttons
        /// show a choice while DemoModeMode is 0.
        /// </summary>
        private int DemoMode_SelectedIndex;

        /// <summary>
        /// The last dynamic range driver value chosen (1 or higher), or 0 before any choice. Being
        /// static, it is shared by all instances of the page.
        /// </summary>
        private static int DynamicRange_SelectedIndex;

        /// <summary>
        /// The one collection instance returned by OTMModeList. It is refilled rather than
        /// replaced, so a bound ItemsSource keeps the same object.
        /// </summary>
        ObservableCollection<string> OTMModeList_ = new ObservableCollection<string>();

        /// <summary>
        /// The settings path used by Settings.ReadSetting when PopulateAspect looks up the
        /// HideSameOnAllVideo value.
        /// </summary>
        string[] prefixes = { "Dashboard" };

        #endregion

        #region Constructor
        /// <summary>
        /// Only the name is passed to the base class. The aspect is kept for InitializeTimer, for
        /// RegisterBlockGDQueryVideoValuesEvent before every Put, and for its Adapter in
        /// PopulateAspect.
        /// </summary>
        internal DB_VideoSettingsPageViewModel(string name, IDBAspect iDBAspect)
            : base(name)
        {
            // dBAspect stays null when the aspect is not a DB_MMVideo. The next line then throws,
            // so construction requires that type.
            dBAspect = iDBAspect as DB_MMVideo;

            // This starts the periodic query timer that RegisterBlockGDQueryVideoValuesEvent
            // suspends before each Put.
            dBAspect.InitializeTimer();
        }

        /// <summary>
        /// Does nothing. Because it is sealed, a derived page cannot add its own teardown by
        /// overriding it.
        /// </summary>
        public sealed override void Destroy()
        {

        }
        #endregion

        #region User Control Selection Changed Events

        /// <summary>
        /// sender is the slider name. Unknown names are ignored. The double is truncated for
        /// integer properties. Example: 12.9 becomes 12.
        /// </summary>
        public void slider_ValueChanged(string sender, double value)
        {
            // The names are compared by ordinal, case-sensitive string comparison, so they must
            // match the control names exactly, including the capital N in sBrightNess and the
            // lower-case e in sEdgeenhance.
            switch (sender)
            {
                case "sBrightNess":
                    // Saturation is written through an int cast, so fractional slider steps are
                    // dropped before the /100 scaling.
                    Brightness_Value = (int)value;
                    break;
                case "sSaturation":
                    // Example: a slider value of 125.7 reaches Saturation_Value as 125, which its
                    // setter stores as 1.25.
                    Saturation_Value = (int)value;
                    break;
                case "sContrast":
                    // Contrast is passed as a float, so the fraction survives: 125.7 is stored as
                    // 1.257 after the setter divides by 100.
                    Contrast_Value = (float)value;
                    break;
                case "sTint":
                    // Tint is neither truncated nor scaled. The slider value is stored as given.
                    Tint_Value = (float)value;
                    break;
                case "sColorVibrance":
                    // The colour vibrance, flesh tone, edge enhance, denoise, mosquito noise and
                    // deblock properties take int values, so each of these casts drops the
                    // fraction: 7.8 becomes 7.
                    ColorVibranceCtrl_Value = (int)value;
                    break;
                case "sFleshTone":
                    FleshToneCtrl_Value = (int)value;
                    break;
                case "sStaticGamma":
                    // Gamma goes in as a float, but its setter rounds it to a whole number, so
                    // 219.4 is stored as 219.
                    StaticGammaCtrl_Value = (float)value;
                    break;
                case "sEdgeenhance":
                    EdgeEnhanceCtrl_Value = (int)value;
                    break;
                case "sDenoise":
                    DenoiseCtrl_Value = (int)value;
                    break;
                case "sMosquitoNoiseReduction":
                    MosquitoNoiseRemovalCtrl_Value = (int)value;
                    break;
                case "sDeblock":
                    DeblockingCtrl_Value = (int)value;
                    break;
                // Any other sender, including a known name in different letter case, lands here
                // and changes nothing.
                default:
                    break;
            }
        }
        #endregion

        #region To Make the Display Topology Home Page is visible Always
        /// <summary>
        /// navigateTo
        /// </summary>
        public void navigateTo()
        {
            // Power users go straight to the display manager leaf of the current adapter. Everyone
            // else gets the generic display subtree node.
            var uType = DBUI.IDBForm.UserType;
            if (UserType.PowerUser == uType)
            {
                // Both branches pass the form's current caste and adapter names, so only the
                // aspect and leaf arguments depend on the user type.
                DBUI.IDBForm.SelectCurrentView(uType, DBUI.IDBForm.CasteName, DBUI.IDBForm.AdapterName, DB_MMVideo.aspectNameDispMngr, "Leaf_Displays_DnD");
            }
            else
            {
                DBUI.IDBForm.SelectCurrentView(uType, DBUI.IDBForm.CasteName, DBUI.IDBForm.AdapterName, DBTreeNodes.SUB_DISPLAY, "");
            }
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Populate the GPU Caste SMMVideo Values w.r.t Adapter.
        /// </summary>
        /// <param name="newSCCAA">The new SCCAA.</param>
        internal void PopulateAspect(SCCAA newSCCAA)
        {
            // If anything throws before the DBVideoPageViewModel statics are assigned, the feature
            // views keep the strings, aspect and data of the previous pass.
            try
            {
                // The adapter is read from the aspect on every populate, because the theater
                // getters read curAdapter without a null test.
                curAdapter = dBAspect.Adapter.SAdapter as SGraphicsAdapter;
                // A non-SMMVideo argument sets SMMVideo_ to null and skips every notification
                // below. Bindings keep their last values until something re-reads them, and the
                // null-tested getters then return their defaults.
                SMMVideo_ = newSCCAA as SMMVideo;

                if (SMMVideo_ != null)
                {
                    // The hide setting is read only when same-on-all is not treated as standard.
                    // Otherwise the field keeps its earlier value.
                    if (!SMMVideo_.sameOnAllAsStandard)
                    {
                        // The flag is read through the prefixes path. It changes the clone list
                        // layout in OTMModeList and the row arithmetic in OTMModeSelectedIndex and
                        // SetDisplayModeFromClone, so all three use the value read here.
                        hideSameOnAllVideo = Services.TRUE(Settings.ReadSetting(prefixes, "HideSameOnAllVideo"));
                    }
                    GetSupportedDeinterlaceList();
                    
                    // Notifications are raised group by group after the data is set, so each
                    // binding re-reads against the new aspect object.
                    foreach (var item in Page_BindingLists)
                    {
                        OnPropertyChanged(item);
                    }
                    foreach (var item in BasicColor_BindingLists)
                    {
                        OnPropertyChanged(item);
                    }
                    foreach (var item in AdvancedColor_BindingLists)
                    {
                        OnPropertyChanged(item);
                    }
                    foreach (var item in BasicQuality_BindingLists)
                    {
                        OnPropertyChanged(item);
                    }
                    // Raising the theater names makes listening bindings re-read OTMModeList,
                    // which refills the shared collection, and OTMModeSelectedIndex, which
                    // rewrites cloneMode and extendedMode.
                    foreach (var item in TheaterMode_BindingLists)
                    {
                        OnPropertyChanged(item);
                    }
                    foreach (var item in AdvancedQuality_BindingLists)
                    {
                        OnPropertyChanged(item);
                    }
                    foreach (var item in VideoPlayback_BindingLists)
                    {
                        OnPropertyChanged(item);
                    }
                    foreach (var item in DemoMode_BindingLists)
                    {
                        OnPropertyChanged(item);
                    }

                    // Feature data is loaded before the DBVideoPageViewModel statics are set and
                    // before FeatureCollection is notified. This way the feature views see the
                    // strings and collection built in this pass.
                    LoadFeatureData();
                    // These are static, so every feature view shares the most recently populated
                    // page's strings, aspect and data.
                    DBVideoPageViewModel.Strings = Strings_;
                    DBVideoPageViewModel.DBMMVideo = dBAspect;
                    DBVideoPageViewModel.SMMVideo = SMMVideo_;
                    DBVideoPageViewModel.FeatureCollection = FeatureCollection_;

                    // This runs only after the four static assignments above, so a feature view
                    // reacting to FeatureCollection reads the strings and data from this pass.
                    foreach (var item in VideoFeatures_BindingLists)
                    {
                        OnPropertyChanged(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during populate is logged and swallowed. Properties already notified
                // show the new data, and the rest keep the old values.
                LogMessages.LogError(ex.Message);
            }
        }
        #endregion
        #region Video Settings Page Visibility Feature

        /// <summary>
        /// Follows the aspect-level Active flag. It is enabled both when no data exists and when
        /// the data is active.
        /// </summary>
        public Boolean VideoSettingsPage_IsEnabled
        {
            get
            {
                var videoPage_IsEnabled = true;
                // Without aspect data the page defaults to enabled and visible. It is disabled or
                // collapsed only when the data says so.
                if ((SMMVideo_ != null) && (!SMMVideo_.Active))
                {
                    videoPage_IsEnabled = false;
                }

                return videoPage_IsEnabled;
            }
        }

        /// <summary>
        /// Uses the aspect-level VisibleToPRIRETIA flag. Each feature group below tests its own
        /// feature's flag as well.
        /// </summary>
        public Visibility VideoSettingsPage_Visibility
        {
            get
            {
                var videoPage_Visibility = Visibility.Visible;

                if ((SMMVideo_ != null) && (!SMMVideo_.VisibleToPRIRETIA))
                {
                    videoPage_Visibility = Visibility.Collapsed;
                }

                return videoPage_Visibility;
            }
        }
        #endregion
        #region gbOverylay Properties

        /// <summary>
        /// Unlike the per-feature visibilities, this one defaults to Collapsed, so the overlay
        /// group stays hidden until data arrives. Example: an end user on an active aspect makes
        /// isForOtherSettings true, and the group collapses even though the overlay feature is
        /// visible.
        /// </summary>
        public Visibility gbOverylay_Visibility
        {
            get
            {
                var gbOverylay_Visibility = Visibility.Collapsed;
                if ((SMMVideo_ != null) && SMMVideo_.overlayFeature.VisibleToPRIRETIA && (!isForOtherSettings))
                {
                    gbOverylay_Visibility = Visibility.Visible;
                }

                return gbOverylay_Visibility;
            }
        }

        /// <summary>
        /// The overlay group is enabled only when data exists and the overlay feature is visible.
        /// It reads false with null data.
        /// </summary>
        public Boolean gbOverylay_IsEnabled
        {
            get
            {
                var gbOverylay_IsEnabled = false;
                // Enabling depends on the aspect being active, not on the overlay feature's own
                // Active flag.
                if (SMMVideo_ != null && SMMVideo_.overlayFeature.VisibleToPRIRETIA)
                {
                    gbOverylay_IsEnabled = (SMMVideo_).Active;
                }

                return gbOverylay_IsEnabled;
            }
        }
        #endregion
        #region Brightness Feature
        /// <summary>
        /// The getter casts the stored value to int, so a fractional brightness such as 12.6 shows
        /// as 12.
        /// </summary>
        public int Brightness_Value
        {
            get
            {
                var brightness_Value = 0;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    // All getters in this group read only while the overlay group is visible. That
                    // check also guarantees SMMVideo_ is not null, and otherwise 0 is returned so
                    // the slider binds to a neutral range.
                    brightness_Value = (int)SMMVideo_.overlayFeature.brightness.Requested;
                }

                return brightness_Value;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    // Every setter in this class follows one pattern. It writes the value, then
                    // reads it back. If the stored value matches, it blocks the periodic video
                    // value query and sends the object with Put. If it differs (the backing
                    // property altered or refused it), it raises PropertyChanged so the control
                    // re-reads the stored value and nothing is sent.
                    SMMVideo_.overlayFeature.brightness.Requested = value;

                    if (value == SMMVideo_.overlayFeature.brightness.Requested)
                    {
                        // The query block is registered before Put so that the timer started in
                        // the constructor cannot overwrite the just-requested values with driver
                        // values in the meantime.
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("Brightness_Value");
                    }
                }
            }
        }

        /// <summary>
        /// Min is cast to int, so a fractional lower bound loses its fraction in the same way as
        /// the value.
        /// </summary>
        public int Brightness_Min
        {
            get
            {
                var brightness_Min = 0;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    brightness_Min = (int)SMMVideo_.overlayFeature.brightness.Min;
                }

                return brightness_Min;
            }
        }

        /// <summary>
        /// Max is truncated in the same way as Min, so the slider range is always whole numbers.
        /// </summary>
        public int Brightness_Max
        {
            get
            {
                var brightness_Max = 0;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    brightness_Max = (int)SMMVideo_.overlayFeature.brightness.Max;
                }

                return brightness_Max;
            }
        }

        /// <summary>
        /// A fractional step below 1 becomes 0 after the int cast.
        /// </summary>
        public int Brightness_Step
        {
            get
            {
                var brightness_Step = 0;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    brightness_Step = (int)SMMVideo_.overlayFeature.brightness.Step;
                }

                return brightness_Step;
            }
        }
        #endregion
        #region Saturation Feature
        /// <summary>
        /// The getter returns float, but slider_ValueChanged passes an int, so only whole
        /// percentages are written back.
        /// </summary>
        public float Saturation_Value
        {
            get
            {
                var saturation_Value = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    // Saturation is stored as a fraction and shown scaled by 100. Example: a
                    // stored 1.25 appears as 125 on the slider; Min, Max and Step use the same
                    // scale.
                    saturation_Value = SMMVideo_.overlayFeature.saturation.Requested * 100;
                }

                return saturation_Value;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    // The slider value is divided back by 100 before storing. Example: 125 becomes
                    // 1.25. tempF is a field only used as scratch between this write and the
                    // read-back.
                    tempF = value / 100f;
                    SMMVideo_.overlayFeature.saturation.Requested = tempF;

                    // This is exact float equality. Any adjustment by the stored property, however
                    // small, takes the refresh branch and skips Put.
                    if (tempF == SMMVideo_.overlayFeature.saturation.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("Saturation_Value");
                    }
                }
            }
        }

        public float Saturation_Min
        {
            get
            {
                var saturation_Min = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    saturation_Min = SMMVideo_.overlayFeature.saturation.Min * 100;
                }

                return saturation_Min;
            }
        }

        public float Saturation_Max
        {
            get
            {
                var saturation_Max = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    saturation_Max = SMMVideo_.overlayFeature.saturation.Max * 100;
                }

                return saturation_Max;
            }
        }

        /// <summary>
        /// The step uses the same x100 scale. Example: a stored step of 0.01 appears as 1.
        /// </summary>
        public float Saturation_Step
        {
            get
            {
                var saturation_Step = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    saturation_Step = SMMVideo_.overlayFeature.saturation.Step * 100;
                }

                return saturation_Step;
            }
        }
        #endregion
        #region Contrast Feature
        /// <summary>
        /// Example: a stored contrast of 0.5 reads as 50, and a slider write of 50 stores 0.5
        /// again.
        /// </summary>
        public float Contrast_Value
        {
            get
            {
                var contrast_Value = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    // Contrast uses the same x100 scaling as saturation, both ways.
                    contrast_Value = (SMMVideo_.overlayFeature.contrast.Requested) * 100;
                }

                return contrast_Value;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    // Example: a slider value of 150 is stored as 1.5.
                    tempF = value / 100f;
                    SMMVideo_.overlayFeature.contrast.Requested = tempF;

                    if (tempF == SMMVideo_.overlayFeature.contrast.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("Contrast_Value");
                    }
                }
            }
        }

        public float Contrast_Min
        {
            get
            {
                var contrast_Min = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    contrast_Min = SMMVideo_.overlayFeature.contrast.Min * 100;
                }

                return contrast_Min;
            }
        }

        public float Contrast_Max
        {
            get
            {
                var contrast_Max = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    contrast_Max = SMMVideo_.overlayFeature.contrast.Max * 100;
                }

                return contrast_Max;
            }
        }

        /// <summary>
        /// The step is scaled by 100 like the value, so a stored 0.05 appears as 5.
        /// </summary>
        public float Contrast_Step
        {
            get
            {
                var contrast_Step = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    contrast_Step = SMMVideo_.overlayFeature.contrast.Step * 100;
                }

                return contrast_Step;
            }
        }
        #endregion
        #region Tint Feature

        /// <summary>
        /// Hue keeps its own units throughout, so Min, Max, Step and Value are read and written
        /// unchanged.
        /// </summary>
        public float Tint_Value
        {
            get
            {
                var tint_Value = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    // Tint (hue) is passed through unscaled, unlike saturation and contrast.
                    tint_Value = SMMVideo_.overlayFeature.hue.Requested;
                }

                return tint_Value;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.overlayFeature.hue.Requested = value;

                    if (value == SMMVideo_.overlayFeature.hue.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("Tint_Value");
                    }
                }
            }
        }

        /// <summary>
        /// The hue bounds are passed through as stored, with no scaling.
        /// </summary>
        public float Tint_Min
        {
            get
            {
                var tint_Min = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    tint_Min = SMMVideo_.overlayFeature.hue.Min;
                }

                return tint_Min;
            }
        }

        public float Tint_Max
        {
            get
            {
                var tint_Max = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    tint_Max = SMMVideo_.overlayFeature.hue.Max;
                }

                return tint_Max;
            }
        }

        public float Tint_Step
        {
            get
            {
                var tint_Step = 0f;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    tint_Step = SMMVideo_.overlayFeature.hue.Step;
                }

                return tint_Step;
            }
        }
        #endregion
        #region Use Application Feature

        /// <summary>
        /// Reads false whenever the overlay group is not visible, including for end users on an
        /// active aspect, regardless of appDecide.
        /// </summary>
        public bool UseAppSettings_IsChecked
        {
            get
            {
                var userAppSettings_CheckStatus = false;
                if (gbOverylay_Visibility == Visibility.Visible)
                {
                    // The checkbox is the inverse of appDecide. Checked means the application does
                    // not decide and the page's own values apply.
                    if (!SMMVideo_.overlayFeature.appDecide.Requested)
                    {
                        userAppSettings_CheckStatus = true;
                    }
                }

                return userAppSettings_CheckStatus;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    // Stored inverted to match the getter. The read-back compares against !value
                    // for the same reason.
                    SMMVideo_.overlayFeature.appDecide.Requested = !value;

                    if (!value == SMMVideo_.overlayFeature.appDecide.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("UseAppSettings_IsChecked");
                    }
                }
            }
        }

        /// <summary>
        /// Example: with the group visible and appDecide.Requested true, the box reads unchecked
        /// and this returns false.
        /// </summary>
        public Boolean UseAppSettings_IsEnabled
        {
            get
            {
                var useAppSettings_IsEnabled = true;

                // This is enabled unless the overlay group is visible and the box is unchecked.
                if ((gbOverylay_Visibility == Visibility.Visible) && (!UseAppSettings_IsChecked))
                {
                    useAppSettings_IsEnabled = false;
                }

                return useAppSettings_IsEnabled;
            }
        }
        #endregion
        #region gbAdvanceColor Feature
        /// <summary>
        /// With no data, every child visibility reads Visible and isForOtherSettings is false, so
        /// the group is shown before PopulateAspect runs.
        /// </summary>
        public Visibility gbAdvancedColor_Visibility
        {
            get
            {
                var gbAdvancedColor_visibilityStatus = Visibility.Collapsed;
                // The group is shown when any child feature is visible, unless the end-user
                // restriction of isForOtherSettings applies.
                if ((FleshTone_Visibility == Visibility.Visible) || (ColorVibrance_Visibility == Visibility.Visible) || (StaticGamma_Visibility == Visibility.Visible) || (BlueStretch_Visibility == Visibility.Visible) || (DynamicRange_Visibility == Visibility.Visible))
                {
                    if (!isForOtherSettings)
                    {
                        gbAdvancedColor_visibilityStatus = Visibility.Visible;
                    }
                }

                return gbAdvancedColor_visibilityStatus;
            }
        }

        /// <summary>
        /// Each child's IsEnabled tests SMMVideo_ for null, so with no data this returns false and
        /// the group is disabled while visible.
        /// </summary>
        public Boolean gbAdvancedColor_IsEnabled
        {
            get
            {
                var gbAdvancedColor_Status = false;
                // The group is enabled if any child is enabled.
                if (FleshTone_IsEnabled || ColorVibrance_IsEnabled || StaticGamma_IsEnabled || BlueStretch_IsEnabled || DynamicRange_IsEnabled)
                {
                    gbAdvancedColor_Status = true;
                }

                return gbAdvancedColor_Status;
            }
        }

        #endregion

        #region Flash Tone Feature
        /// <summary>
        /// The default is Visible. Only data whose flesh tone feature is not visible collapses it,
        /// so with no data the feature shows.
        /// </summary>
        public Visibility FleshTone_Visibility
        {
            get
            {
                var fleshTone_Visibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.fleshToneFeature.VisibleToPRIRETIA)))
                {
                    fleshTone_Visibility = Visibility.Collapsed;
                }

                return fleshTone_Visibility;
            }
        }

        /// <summary>
        /// Follows the feature's own Active flag, not the aspect-level one, and reads false with no
        /// data.
        /// </summary>
        public Boolean FleshTone_IsEnabled
        {
            get
            {
                var fleshTone_IsEnabled = false;
                if ((SMMVideo_ != null) && (SMMVideo_.fleshToneFeature.Active))
                {
                    fleshTone_IsEnabled = true;
                }

                return fleshTone_IsEnabled;
            }
        }

        public Boolean FleshTone_IsChecked
        {
            get
            {
                var fleshTone_IsChecked = false;
                // This test passes when SMMVideo_ is null because the visibility defaults to
                // Visible, so this getter also needs data from PopulateAspect. The same holds for
                // every IsChecked, Min, Max, Step and Value getter guarded only by a visibility
                // test.
                if (FleshTone_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.fleshToneFeature.enableFleshToneCtrl.Requested)
                    {
                        fleshTone_IsChecked = true;
                    }
                }

                return fleshTone_IsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    // This is the flag that FleshToneCtrl_IsEnabled combines with Active to decide
                    // whether the slider can be moved.
                    SMMVideo_.fleshToneFeature.enableFleshToneCtrl.Requested = value;

                    if (value == SMMVideo_.fleshToneFeature.enableFleshToneCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("FleshTone_IsChecked");
                    }
                }
            }
        }

        public Boolean FleshToneCtrl_IsEnabled
        {
            get
            {
                var fleshToneCtrl_IsEnabled = false;
                // This reads SMMVideo_ without a null test, so it may be evaluated only after
                // PopulateAspect has set the aspect data. The same holds for the other
                // *Ctrl_IsEnabled getters.
                if (SMMVideo_.fleshToneFeature.Active && FleshTone_IsChecked)
                {
                    fleshToneCtrl_IsEnabled = true;
                }

                return fleshToneCtrl_IsEnabled;
            }
        }

        /// <summary>
        /// Assigned without a cast, so the flesh tone range is already integral.
        /// </summary>
        public int FleshToneCtrl_Min
        {
            get
            {
                var fleshToneCtrl_Min = 0;
                if (FleshTone_Visibility == Visibility.Visible)
                {
                    fleshToneCtrl_Min = SMMVideo_.fleshToneFeature.fleshToneCtrl.Min;
                }

                return fleshToneCtrl_Min;
            }
        }

        public int FleshToneCtrl_Max
        {
            get
            {
                var fleshToneCtrl_Max = 0;
                if (FleshTone_Visibility == Visibility.Visible)
                {
                    fleshToneCtrl_Max = SMMVideo_.fleshToneFeature.fleshToneCtrl.Max;
                }

                return fleshToneCtrl_Max;
            }
        }

        public int FleshToneCtrl_Step
        {
            get
            {
                var fleshToneCtrl_Step = 0;
                if (FleshTone_Visibility == Visibility.Visible)
                {
                    fleshToneCtrl_Step = SMMVideo_.fleshToneFeature.fleshToneCtrl.Step;
                }

                return fleshToneCtrl_Step;
            }
        }

        /// <summary>
        /// The stored value is cast to int here, but the setter writes an int, so a round trip
        /// through the slider keeps the value.
        /// </summary>
        public int FleshToneCtrl_Value
        {
            get
            {
                var fleshToneCtrl_Value = 0;
                if (FleshTone_Visibility == Visibility.Visible)
                {
                    fleshToneCtrl_Value = (int)SMMVideo_.fleshToneFeature.fleshToneCtrl.Requested;
                }

                return fleshToneCtrl_Value;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.fleshToneFeature.fleshToneCtrl.Requested = value;

                    if (value == SMMVideo_.fleshToneFeature.fleshToneCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("FleshToneCtrl_Value");
                    }
                }
            }
        }
        #endregion
        #region Color Vibrance Feature
        /// <summary>
        /// Same default rule as flesh tone: it is Visible unless data reports the colour vibrance
        /// feature as not visible.
        /// </summary>
        public Visibility ColorVibrance_Visibility
        {
            get
            {
                var colorVibranceF_Visibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.colorVibranceFeature.VisibleToPRIRETIA)))
                {
                    colorVibranceF_Visibility = Visibility.Collapsed;
                }

                return colorVibranceF_Visibility;
            }
        }

        /// <summary>
        /// Follows the colour vibrance feature's Active flag and reads false with no data.
        /// </summary>
        public Boolean ColorVibrance_IsEnabled
        {
            get
            {
                var colorVibrance_IsEnabled = false;
                if ((SMMVideo_ != null) && (SMMVideo_.colorVibranceFeature.Active))
                {
                    colorVibrance_IsEnabled = true;
                }

                return colorVibrance_IsEnabled;
            }
        }

        /// <summary>
        /// Reflects the enable flag that gates the vibrance slider through
        /// ColorVibranceCtrl_IsEnabled.
        /// </summary>
        public Boolean ColorVibrance_IsChecked
        {
            get
            {
                var colorVibrance_IsChecked = false;
                if (ColorVibrance_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.colorVibranceFeature.enableColorVibranceCtrl.Requested)
                    {
                        colorVibrance_IsChecked = true;
                    }
                }

                return colorVibrance_IsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.colorVibranceFeature.enableColorVibranceCtrl.Requested = value;

                    if (value == SMMVideo_.colorVibranceFeature.enableColorVibranceCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("ColorVibrance_IsChecked");
                    }
                }
            }
        }

        /// <summary>
        /// Reads Active directly before the checkbox, so it needs the data to be present.
        /// </summary>
        public Boolean ColorVibranceCtrl_IsEnabled
        {
            get
            {
                var colorVibranceCtrl_IsEnabled = false;
                if (SMMVideo_.colorVibranceFeature.Active && ColorVibrance_IsChecked)
                {
                    colorVibranceCtrl_IsEnabled = true;
                }

                return colorVibranceCtrl_IsEnabled;
            }
        }

        public int ColorVibranceCtrl_Min
        {
            get
            {
                var colorVibranceCtrl_Min = 0;
                if (ColorVibrance_Visibility == Visibility.Visible)
                {
                    colorVibranceCtrl_Min = SMMVideo_.colorVibranceFeature.colorVibranceCtrl.Min;
                }

                return colorVibranceCtrl_Min;
            }
        }

        public int ColorVibranceCtrl_Max
        {
            get
            {
                var colorVibranceCtrl_Max = 0;
                if (ColorVibrance_Visibility == Visibility.Visible)
                {
                    colorVibranceCtrl_Max = SMMVideo_.colorVibranceFeature.colorVibranceCtrl.Max;
                }

                return colorVibranceCtrl_Max;
            }
        }

        public int ColorVibranceCtrl_Step
        {
            get
            {
                var colorVibranceCtrl_Step = 0;
                if (ColorVibrance_Visibility == Visibility.Visible)
                {
                    colorVibranceCtrl_Step = SMMVideo_.colorVibranceFeature.colorVibranceCtrl.Step;
                }

                return colorVibranceCtrl_Step;
            }
        }

        /// <summary>
        /// Read without a cast, so the stored vibrance value is already an int.
        /// </summary>
        public int ColorVibranceCtrl_Value
        {
            get
            {
                var colorVibranceCtrl_Value = 0;
                if (ColorVibrance_Visibility == Visibility.Visible)
                {
                    colorVibranceCtrl_Value = SMMVideo_.colorVibranceFeature.colorVibranceCtrl.Requested;
                }

                return colorVibranceCtrl_Value;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.colorVibranceFeature.colorVibranceCtrl.Requested = value;

                    if (value == SMMVideo_.colorVibranceFeature.colorVibranceCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("ColorVibranceCtrl_Value");
                    }
                }
            }
        }
        #endregion
        #region Static Gamma Feature
        /// <summary>
        /// Visible unless data reports the static gamma feature as not visible.
        /// </summary>
        public Visibility StaticGamma_Visibility
        {
            get
            {
                var staticGammaF_Visibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.staticGammaFeature.VisibleToPRIRETIA)))
                {
                    staticGammaF_Visibility = Visibility.Collapsed;
                }

                return staticGammaF_Visibility;
            }
        }

        /// <summary>
        /// Follows the static gamma feature's Active flag and reads false with no data.
        /// </summary>
        public Boolean StaticGamma_IsEnabled
        {
            get
            {
                var staticGamma_IsEnabled = false;
                if ((SMMVideo_ != null) && (SMMVideo_.staticGammaFeature.Active))
                {
                    staticGamma_IsEnabled = true;
                }

                return staticGamma_IsEnabled;
            }
        }

        /// <summary>
        /// This checkbox gates both the gamma slider and, through StaticGammaCtrl_IsEnabled, its
        /// enabled state.
        /// </summary>
        public Boolean StaticGamma_IsChecked
        {
            get
            {
                var staticGamma_IsChecked = false;
                if (StaticGamma_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.staticGammaFeature.enableStaticGammaCtrl.Requested)
                    {
                        staticGamma_IsChecked = true;
                    }
                }

                return staticGamma_IsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.staticGammaFeature.enableStaticGammaCtrl.Requested = value;

                    if (value == SMMVideo_.staticGammaFeature.enableStaticGammaCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("StaticGamma_IsChecked");
                    }
                }
            }
        }

        /// <summary>
        /// Reads Active directly, so it needs the data to be present.
        /// </summary>
        public Boolean StaticGammaCtrl_IsEnabled
        {
            get
            {
                var staticGammaCtrl_IsEnabled = false;
                if (SMMVideo_.staticGammaFeature.Active && StaticGamma_IsChecked)
                {
                    staticGammaCtrl_IsEnabled = true;
                }

                return staticGammaCtrl_IsEnabled;
            }
        }

        /// <summary>
        /// The gamma bounds are floats and are not scaled here. Only the display text divides by
        /// 100.
        /// </summary>
        public float StaticGammaCtrl_Min
        {
            get
            {
                var staticGammaCtrl_Min = 0f;
                if (StaticGamma_Visibility == Visibility.Visible)
                {
                    staticGammaCtrl_Min = SMMVideo_.staticGammaFeature.staticGammaCtrl.Min;
                }

                return staticGammaCtrl_Min;
            }
        }

        public float StaticGammaCtrl_Max
        {
            get
            {
                var staticGammaCtrl_Max = 0f;
                if (StaticGamma_Visibility == Visibility.Visible)
                {
                    staticGammaCtrl_Max = SMMVideo_.staticGammaFeature.staticGammaCtrl.Max;
                }

                return staticGammaCtrl_Max;
            }
        }

        public float StaticGammaCtrl_Step
        {
            get
            {
                var staticGammaCtrl_Step = 0f;
                if (StaticGamma_Visibility == Visibility.Visible)
                {
                    staticGammaCtrl_Step = SMMVideo_.staticGammaFeature.staticGammaCtrl.Step;
                }

                return staticGammaCtrl_Step;
            }
        }

        /// <summary>
        /// The getter returns the stored value as is. A value rounded by the setter therefore reads
        /// back as a whole number.
        /// </summary>
        public float StaticGammaCtrl_Value
        {
            get
            {
                var staticGammaCtrl_Value = 0f;
                if (StaticGamma_Visibility == Visibility.Visible)
                {
                    staticGammaCtrl_Value = SMMVideo_.staticGammaFeature.staticGammaCtrl.Requested;
                }

                return staticGammaCtrl_Value;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    // Gamma is rounded to a whole number before storing. Example: a slider value
                    // of 219.6 is stored as 220.
                    tempF = (float)Math.Round(value, 0);
                    SMMVideo_.staticGammaFeature.staticGammaCtrl.Requested = tempF;

                    if (tempF == SMMVideo_.staticGammaFeature.staticGammaCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("StaticGammaCtrl_Value");
                    }
                }
            }
        }

        /// <summary>
        /// In the numeric case, ToString uses the current culture, so a stored 220 may show as 2.2
        /// or 2,2 depending on the user's locale.
        /// </summary>
        public string StaticGammaCtrl_ValueText
        {
            get
            {
                var staticGammaCtrl_ValueText = string.Empty;
                if (StaticGamma_Visibility == Visibility.Visible)
                {
                    // For numeric gamma the stored value is shown divided by 100. Example: 220
                    // becomes "2.2". Otherwise it indexes gammaText at the stored value plus one,
                    // so a stored -1 selects entry 0. The stored value must stay within that table
                    // minus one.
                    staticGammaCtrl_ValueText = (SMMVideo_.staticGammaFeature.isStaticGammaValue.Current) ? (SMMVideo_.staticGammaFeature.staticGammaCtrl.Requested / 100.0f).ToString() : SMMStaticGammaFeature.gammaText[((int)SMMVideo_.staticGammaFeature.staticGammaCtrl.Requested) + 1];
                }

                return staticGammaCtrl_ValueText;
            }
        }
        #endregion

        #region Blue Stretch Feature

        /// <summary>
        /// Visible unless data reports the blue stretch feature as not visible.
        /// </summary>
        public Visibility BlueStretch_Visibility
        {
            get
            {
                var blueStretch_Visibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.blueStretchFeature.VisibleToPRIRETIA)))
                {
                    blueStretch_Visibility = Visibility.Collapsed;
                }

                return blueStretch_Visibility;
            }
        }

        /// <summary>
        /// Follows the blue stretch feature's Active flag and reads false with no data.
        /// </summary>
        public Boolean BlueStretch_IsEnabled
        {
            get
            {
                var blueStretch_IsEnabled = false;
                if ((SMMVideo_ != null) && (SMMVideo_.blueStretchFeature.Active))
                {
                    blueStretch_IsEnabled = true;
                }

                return blueStretch_IsEnabled;
            }
        }

        /// <summary>
        /// Blue stretch is a single on/off request with no slider, so this checkbox writes the
        /// feature value itself.
        /// </summary>
        public Boolean BlueStretch_IsChecked
        {
            get
            {
                var blueStretch_IsChecked = false;
                if (BlueStretch_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.blueStretchFeature.blueStretch.Requested)
                    {
                        blueStretch_IsChecked = true;
                    }
                }

                return blueStretch_IsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.blueStretchFeature.blueStretch.Requested = value;

                    if (value == SMMVideo_.blueStretchFeature.blueStretch.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("BlueStretch_IsChecked");
                    }
                }
            }
        }

        #endregion
        #region Dynamic Range Feature
        /// <summary>
        /// Visible unless data reports the dynamic range feature as not visible.
        /// </summary>
        public Visibility DynamicRange_Visibility
        {
            get
            {
                Visibility drEnableVisibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.dynamicRangeFeature.VisibleToPRIRETIA)))
                {
                    drEnableVisibility = Visibility.Collapsed;
                }

                return drEnableVisibility;
            }
        }

        /// <summary>
        /// Follows the dynamic range feature's Active flag and reads false with no data.
        /// </summary>
        public Boolean DynamicRange_IsEnabled
        {
            get
            {
                bool drEnableEnabled = false;
                if ((SMMVideo_ != null) && (SMMVideo_.dynamicRangeFeature.Active))
                {
                    drEnableEnabled = true;
                }

                return drEnableEnabled;
            }
        }

        /// <summary>
        /// Reads the enable flag, not the dynamicRange value, so the checkbox and the stored range
        /// can disagree until the setter below aligns them.
        /// </summary>
        public Boolean DynamicRange_IsChecked
        {
            get
            {
                var drEnChk = false;
                if (DynamicRange_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.dynamicRangeFeature.enableDynamicRangeCtrl.Requested)
                    {
                        drEnChk = true;
                    }
                }

                return drEnChk;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = value;

                    if (value == SMMVideo_.dynamicRangeFeature.enableDynamicRangeCtrl.Requested)
                    {
                        // Unchecking forces dynamicRange to 0, which means off. Checking restores
                        // the last combobox choice, or 2 when none was made, and remembers that 2.
                        if (!value)
                        {
                            SMMVideo_.dynamicRangeFeature.dynamicRange.Requested = 0;
                        }
                        else
                        {
                            // DynamicRange_SelectedIndex is static, so the remembered choice is
                            // shared by every instance of this page and outlives it.
                            if (DynamicRange_SelectedIndex > 0)
                            {
                                SMMVideo_.dynamicRangeFeature.dynamicRange.Requested = DynamicRange_SelectedIndex;
                            }
                            else
                            {
                                SMMVideo_.dynamicRangeFeature.dynamicRange.Requested = 2;
                                DynamicRange_SelectedIndex = 2;
                            }
                        }

                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("DynamicRange_IsChecked");
                    }
                }
            }
        }

        /// <summary>
        /// Reads Active directly before the checkbox, so it needs the data to be present.
        /// </summary>
        public Boolean DynamicRangeCtrl_IsEnabled
        {
            get
            {
                var drEnableCtrlEnabled = false;
                if (SMMVideo_.dynamicRangeFeature.Active && (DynamicRange_IsChecked == true))
                {
                    drEnableCtrlEnabled = true;
                }

                return drEnableCtrlEnabled;
            }
        }

        /// <summary>
        /// Example: a stored dynamicRange of 2 shows combobox entry 1, and a stored 0 with nothing
        /// remembered shows entry 1.
        /// </summary>
        public int DynamicRangeCtrl_Value
        {
            get
            {
                var drCtrlValue = 0;
                if (DynamicRange_Visibility == Visibility.Visible)
                {
                    // While the range is off (0), the combobox still shows the last remembered
                    // choice. It shows that choice minus one, or 1 when nothing was remembered.
                    // Example: a remembered 3 shows combobox entry 2.
                    if (SMMVideo_.dynamicRangeFeature.dynamicRange.Requested == 0)
                    {
                        drCtrlValue = DynamicRange_SelectedIndex == 0 ? 1 : (DynamicRange_SelectedIndex - 1);
                    }
                    else
                    {
                        drCtrlValue = SMMVideo_.dynamicRangeFeature.dynamicRange.Requested - 1; // Combobox starts with 0 value, so use -1 to start at first entry
                    }
                }

                return drCtrlValue;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    // Combobox index plus one is the driver value, so 0 stays free for off.
                    // Example: combobox entry 0 stores 1, and entry 2 stores 3.
                    SMMVideo_.dynamicRangeFeature.dynamicRange.Requested = value + 1; // Combobox starts with 0 value... Buit "Off" should be 0 and 1st value starts at 1
                    // The remembered choice is updated before the read-back, so it changes even
                    // when the refresh branch is taken. Example: a value of -1 stores 0 (off) and
                    // resets the remembered choice, so the next check restores 2.
                    DynamicRange_SelectedIndex = value + 1; // Combobox starts with 0 value... Buit "Off" should be 0 and 1st value starts at 1
                    if ((value + 1) == SMMVideo_.dynamicRangeFeature.dynamicRange.Requested) // If both are equal, update the events, let PRIRETIA Cotrol Panel know about these new setings.    
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("DynamicRangeCtrl_Value");
                    }
                }
            }
        }

        #endregion

        #region gbBasicQuality Properties
        /// <summary>
        /// Collapses for end users on an active aspect even when its children are visible. The
        /// advanced quality and playback groups do not apply this test.
        /// </summary>
        public Visibility gbBasicQuality_Visibility
        {
            get
            {
                Visibility gbBasicQuality_visibilityStatus = Visibility.Collapsed;
                if ((Deinterlacing_Visibility == Visibility.Visible) || (PullDownSupport_Visibility == Visibility.Visible))
                {
                    if (!isForOtherSettings)
                    {
                        gbBasicQuality_visibilityStatus = Visibility.Visible;
                    }
                }

                return gbBasicQuality_visibilityStatus;
            }
        }

        /// <summary>
        /// Each child reads false with no data, so the group starts disabled.
        /// </summary>
        public Boolean gbBasicQuality_IsEnabled
        {
            get
            {
                bool gbBasicQuality_Status = false;
                if (Deinterlacing_IsEnabled || PullDownSupport_IsEnabled)
                {
                    gbBasicQuality_Status = true;
                }

                return gbBasicQuality_Status;
            }
        }
        #endregion
        #region Deinterlacing Features
        /// <summary>
        /// Visible unless data reports the deinterlacing feature as not visible.
        /// </summary>
        public Visibility Deinterlacing_Visibility
        {
            get
            {
                var deinterlacing_Visibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.deinterlacingFeature.VisibleToPRIRETIA)))
                {
                    deinterlacing_Visibility = Visibility.Collapsed;
                }

                return deinterlacing_Visibility;
            }
        }

        /// <summary>
        /// Because the visibility test passes when SMMVideo_ is null, the Active read here also
        /// needs the data to be present.
        /// </summary>
        public Boolean Deinterlacing_IsEnabled
        {
            get
            {
                var deinterlacing_IsEnabled = false;

                if (Deinterlacing_Visibility == Visibility.Visible && SMMVideo_.deinterlacingFeature.Active)
                {
                    deinterlacing_IsEnabled = true;
                }

                return deinterlacing_IsEnabled;
            }
        }

        public int Deinterlacing_Value
        {
            get
            {
                var deinterlacing_Value = 0;
                if (Deinterlacing_Visibility == Visibility.Visible)
                {
                    // Requested and Current hold method codes, with -1 meaning auto detect. The
                    // combobox value is the position of the method in supportedDiMethods, not the
                    // code itself.
                    var requestedValue = (int)SMMVideo_.deinterlacingFeature.deinterlacing.Requested;
                    var currentValue = (int)SMMVideo_.deinterlacingFeature.deinterlacing.Current;
                    var requestedDeInterlace = (int)SMMVideo_.deinterlacingFeature.deinterlacing.Requested;
                    // Example with caps BOB and ADAPTIVE: the table is AUTODETECT, WEAVE, BOB,
                    // ADAPTIVE and Deinterlacing_Max is 3. Requested BOB gives row 2, which is
                    // below 3 and is used. Requested ADAPTIVE gives row 3, which fails the test,
                    // but the default below is also ADAPTIVE, so row 3 is shown anyway.
                    var requestedIndex = GetIndex((DEINTERLACINGMETHOD)requestedDeInterlace);

                    // If Auto Detect
                    if (-1 == requestedValue)
                    {
                        // Not set yet, use driver's default
                        if (-1 == currentValue)
                        {
                            // Requested and Current are both auto detect here. The combobox then
                            // shows the last table entry while the stored request stays -1.
                            var driverDefault = GetDefaultDeinterlaceMethod();
                            deinterlacing_Value = GetIndex((DEINTERLACINGMETHOD)driverDefault);
                        }
                            // Use driver's value
                        else
                        {
                            // A current code that is missing from the table makes GetIndex return
                            // -1, and that -1 is what this getter returns.
                            deinterlacing_Value = GetIndex((DEINTERLACINGMETHOD)currentValue);
                        }
                    }
                        // If the requested index is not -1 (not found), and user has selected an index other than Auto Detect
                    else if ((-1 != requestedIndex) && (requestedIndex < Deinterlacing_Max))
                    {
                        deinterlacing_Value = requestedIndex;
                    }
                    else
                    {
                        // Default to highest quality available
                        var driverDefault = GetDefaultDeinterlaceMethod();
                        deinterlacing_Value = GetIndex((DEINTERLACINGMETHOD)driverDefault);
                    }
                }

                return deinterlacing_Value;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    // The combobox index is mapped to a method code. Auto detect maps to -1, and
                    // that also clears enableDeinterlacing, so the driver decides.
                    var tmpInt = value;
                    // value must be a valid row of supportedDiMethods. Row 0 yields AUTODETECT,
                    // which the branch below treats as -1.
                    var tmpE = GetFilter(tmpInt);
                    tmpInt = GetIndex(tmpE);
                    var requestedDeInterlace = (int)tmpE;

                    // If Auto Detect
                    if (-1 == requestedDeInterlace)
                    {
                        SMMVideo_.deinterlacingFeature.enableDeinterlacing.Requested = false;
                    }
                    else
                    {
                        SMMVideo_.deinterlacingFeature.enableDeinterlacing.Requested = true;
                    }
                    SMMVideo_.deinterlacingFeature.deinterlacing.Requested = requestedDeInterlace;

                    // Only the method code is compared. The enable flag written just above is not
                    // checked.
                    if (requestedDeInterlace == SMMVideo_.deinterlacingFeature.deinterlacing.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("Deinterlacing_Value");
                    }
                }
            }
        }

        public string Deinterlacing_Text
        {
            get
            {
                var deinterlacing_Text = string.Empty;
                if (Deinterlacing_Visibility == Visibility.Visible)
                {
                    // The label follows the requested method code. Both -1 and any unknown code
                    // show the auto detect label.
                    switch (SMMVideo_.deinterlacingFeature.deinterlacing.Requested)
                    {
                        case -1:
                            deinterlacing_Text = MMVideo.lblAutoDetect;
                            break;
                        case (int)DEINTERLACINGMETHOD.WEAVE:
                            deinterlacing_Text = MMVideo.lblWeave;
                            break;
                        case (int)DEINTERLACINGMETHOD.BOB:
                            deinterlacing_Text = MMVideo.lblBob;
                            break;
                        case (int)DEINTERLACINGMETHOD.ADAPTIVE:
                            deinterlacing_Text = MMVideo.lblAdaptive;
                            break;
                        case (int)DEINTERLACINGMETHOD.MOTION_ADAPTIVE:
                            deinterlacing_Text = MMVideo.lblMotionAdaptive;
                            break;
                        case (int)DEINTERLACINGMETHOD.VECTOR_ADAPTIVE:
                            deinterlacing_Text = MMVideo.lblVectorAdaptive;
                            break;
                        default:
                            deinterlacing_Text = MMVideo.lblAutoDetect;
                            break;
                    }
                }

                return deinterlacing_Text;
            }
        }

        /// <summary>
        /// Example: caps with only BOB set give 2, one for auto detect and one for BOB.
        /// </summary>
        public int Deinterlacing_Max
        {
            get
            {
                var deinterlacing_Max = 0;
                if (Deinterlacing_Visibility == Visibility.Visible)
                {
                    // The cached caps are refreshed here as well, but supportedDiMethods is
                    // rebuilt only in GetSupportedDeinterlaceList. Between PopulateAspect calls
                    // the count can therefore reflect newer caps than the table.
                    var temp = SMMVideo_.deinterlacingFeature.deinterlaceCaps.Current;

                    if (deinterlaceCaps != temp)
                    {
                        deinterlaceCaps = temp;
                    }

                    // The count comes from the refreshed cache, not from
                    // supportedDiMethods.Length, which is this count plus one.
                    deinterlacing_Max = GetAvailableDeinterlaceMethods(deinterlaceCaps);
                }

                return deinterlacing_Max;
            }
        }

        /// <summary>
        /// Counts the available deinterlace methods, including auto detect.
        /// </summary>
        /// <param name="DIcaps_">The deinterlace caps.</param>
        private int GetAvailableDeinterlaceMethods(VIDEOCAPS_DEINTERLACE DIcaps_)
        {
            // The result is one for auto detect plus one per set flag among BOB, ADAPTIVE,
            // MOTION_ADAPTIVE and VECTOR_ADAPTIVE, so it ranges from 1 to 5. WEAVE has no flag
            // here and is not counted.
            var uiCount = 0;
            // The flags are tested as unsigned bits. Example: caps with no recognized bits give a
            // count of 1.
            var uiCaps = (uint)DIcaps_;

            // Change to 1 based indexing, +1 for AUTODETECT
            uiCount++;

            // Each test requires every bit of the flag to be set, so a multi-bit flag counts only
            // when fully present.
            if ((uiCaps & (uint)VIDEOCAPS_DEINTERLACE.BOB) == (uint)VIDEOCAPS_DEINTERLACE.BOB)
            {
                uiCount++;
            }

            if ((uiCaps & (uint)VIDEOCAPS_DEINTERLACE.ADAPTIVE) == (uint)VIDEOCAPS_DEINTERLACE.ADAPTIVE)
            {
                uiCount++;
            }

            if ((uiCaps & (uint)VIDEOCAPS_DEINTERLACE.MOTION_ADAPTIVE) == (uint)VIDEOCAPS_DEINTERLACE.MOTION_ADAPTIVE)
            {
                uiCount++;
            }

            if ((uiCaps & (uint)VIDEOCAPS_DEINTERLACE.VECTOR_ADAPTIVE) == (uint)VIDEOCAPS_DEINTERLACE.VECTOR_ADAPTIVE)
            {
                uiCount++;
            }

            return uiCount;
        }
        #endregion
        #region DeinterlacingUseApp Feature
        /// <summary>
        /// Reads Active without a null test, so it needs the data to be present. Example: an active
        /// feature with Requested -1 hides the checkbox.
        /// </summary>
        public Visibility DeinterlacingUseApp_Visibility
        {
            get
            {
                var deinterlacingUseAppVisibility = Visibility.Visible;
                // The checkbox is hidden, not collapsed, while it is checked on an active feature.
                // Hidden keeps its layout space, so the surrounding controls do not shift.
                if (SMMVideo_.deinterlacingFeature.Active && DeinterlacingUseApp_IsChecked)
                {
                    deinterlacingUseAppVisibility = Visibility.Hidden;
                }

                return deinterlacingUseAppVisibility;
            }
        }

        /// <summary>
        /// Enabled only while unchecked and active. Once checked, the box is both hidden and
        /// disabled by the two getters.
        /// </summary>
        public Boolean DeinterlacingUseApp_IsEnabled
        {
            get
            {
                var deinterlacingUseAppIsEnabled = false;
                if (SMMVideo_.deinterlacingFeature.Active && (!DeinterlacingUseApp_IsChecked))
                {
                    deinterlacingUseAppIsEnabled = true;
                }

                return deinterlacingUseAppIsEnabled;
            }
        }

        public Boolean DeinterlacingUseApp_IsChecked
        {
            get
            {
                var deinterlacingUseApp_IsChecked = false;
                // "Use application settings" is shown as checked exactly when the requested method
                // is auto detect (-1).
                if ((Deinterlacing_Visibility == Visibility.Visible) && (SMMVideo_.deinterlacingFeature.deinterlacing.Requested == -1))
                {
                    deinterlacingUseApp_IsChecked = true;
                }

                return deinterlacingUseApp_IsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    // enableDeinterlacing is always the inverse of the checkbox, matching the rule
                    // in the Deinterlacing_Value setter.
                    SMMVideo_.deinterlacingFeature.enableDeinterlacing.Requested = !value;

                    if (value)
                    {
                        SMMVideo_.deinterlacingFeature.deinterlacing.Requested = -1; // Auto
                    }
                    else
                    {
                        var curDI = SMMVideo_.deinterlacingFeature.deinterlacing.Current;
                        // When leaving auto detect and the driver's current method is also -1, the
                        // requested value becomes Deinterlacing_Max, the count of available
                        // entries. Otherwise the driver's current method is kept.
                        if (-1 == curDI)
                        {
                            SMMVideo_.deinterlacingFeature.deinterlacing.Requested = Deinterlacing_Max;
                        }
                        else
                        {
                            SMMVideo_.deinterlacingFeature.deinterlacing.Requested = curDI;
                        }
                    }

                    // The comparison checks the enable flag rather than the method code, so a
                    // changed method code alone never triggers the refresh branch.
                    if (!value == SMMVideo_.deinterlacingFeature.enableDeinterlacing.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("DeinterlacingUseApp_IsChecked");
                    }
                }
            }
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Gets the deinterlacing method at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        private DEINTERLACINGMETHOD GetFilter(int index)
        {
            // The index must lie inside supportedDiMethods; an index past the end makes the array
            // access throw. The table therefore has to be built before the combobox writes a
            // selection.
            return supportedDiMethods[index];
        }

        /// <summary>
        /// Gets the index method to find.
        /// </summary>
        /// <param name="methodToFind">The method to find.</param>
        private int GetIndex(DEINTERLACINGMETHOD methodToFind)
        {
            // Returns the first position of the method in the supported table, or -1 when it is
            // absent. Callers treat -1 as "not offered by this adapter".
            var retValue = -1;
            // Requires the table built by GetSupportedDeinterlaceList, because supportedDiMethods
            // is null until then.
            for (var i = 0; i < supportedDiMethods.Length; i++)
            {
                if (supportedDiMethods[i] == methodToFind)
                {
                    retValue = i;
                    break;
                }
            }

            return retValue;
        }
        #endregion
        #region supportedDiMethods Function

        /// <summary>
        /// Gets the supported deinterlace list.
        /// </summary>
        private void GetSupportedDeinterlaceList()
        {
            // Guard so the table is built only once the aspect data exists; PopulateAspect calls
            // this before raising any notification, because Deinterlacing_Value, its setter and
            // GetDefaultDeinterlaceMethod all read supportedDiMethods.
            if (SMMVideo_ == null)
            {
                return;
            }

            var newCaps = SMMVideo_.deinterlacingFeature.deinterlaceCaps.Current;

            // The table is rebuilt only on the first call or when the driver-reported caps differ
            // from the cached ones. Unchanged caps keep the existing array, so combobox indices
            // stay stable between refreshes.
            if ((supportedDiMethods == null) || ((supportedDiMethods != null) && (deinterlaceCaps != newCaps)))
            {
                deinterlaceCaps = newCaps;
                var availableMethods = GetAvailableDeinterlaceMethods(deinterlaceCaps);
                // The array length is the count from GetAvailableDeinterlaceMethods plus one. That
                // count already includes auto detect, and WEAVE takes the extra slot. Example:
                // caps with BOB and ADAPTIVE set give a count of 3 and an array of 4: AUTODETECT,
                // WEAVE, BOB, ADAPTIVE.
                supportedDiMethods = new DEINTERLACINGMETHOD[availableMethods + 1];

                var setIndex = 0;
                // Auto detect always takes row 0, which is why the Deinterlacing_Value setter
                // treats the method of row 0 as -1.
                supportedDiMethods[setIndex++] = DEINTERLACINGMETHOD.AUTODETECT;

                // Entries are filled by how many methods are available, not by which caps bits are
                // set. The list is always a prefix of the fixed order WEAVE, BOB, ADAPTIVE,
                // MOTION_ADAPTIVE, VECTOR_ADAPTIVE. Example: caps with only VECTOR_ADAPTIVE set
                // give a count of 2, so the list is AUTODETECT, WEAVE, BOB.
                if (availableMethods >= 1)
                {
                    supportedDiMethods[setIndex++] = DEINTERLACINGMETHOD.WEAVE;
                }

                if (availableMethods >= 2)
                {
                    supportedDiMethods[setIndex++] = DEINTERLACINGMETHOD.BOB;
                }

                if (availableMethods >= 3)
                {
                    supportedDiMethods[setIndex++] = DEINTERLACINGMETHOD.ADAPTIVE;
                }

                if (availableMethods >= 4)
                {
                    supportedDiMethods[setIndex++] = DEINTERLACINGMETHOD.MOTION_ADAPTIVE;
                }

                if (availableMethods >= 5)
                {
                    supportedDiMethods[setIndex++] = DEINTERLACINGMETHOD.VECTOR_ADAPTIVE;
                }
            }
        }

        /// <summary>
        /// Gets the default deinterlace method.
        /// </summary>
        private int GetDefaultDeinterlaceMethod()
        {
            // With a table of AUTODETECT, WEAVE, BOB, ADAPTIVE this returns the ADAPTIVE code. A
            // built table always has at least two entries, so the auto detect entry is never the
            // one chosen.
            var retValue = -1;

            // The last entry of the table is treated as the default method. Without a table this
            // returns -1, which the callers pass to GetIndex as the auto detect value.
            if ((supportedDiMethods != null) && (supportedDiMethods.Length >= 1))
            {
                retValue = (int)supportedDiMethods[supportedDiMethods.Length - 1];
            }
            return retValue;
        }
        #endregion

        #region Pull Down Support Feature
        /// <summary>
        /// Visible unless data reports the pulldown feature as not visible.
        /// </summary>
        public Visibility PullDownSupport_Visibility
        {
            get
            {
                var pulldown_Visibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.pulldownFeature.VisibleToPRIRETIA)))
                {
                    pulldown_Visibility = Visibility.Collapsed;
                }

                return pulldown_Visibility;
            }

        }

        public Boolean PullDownSupport_IsEnabled
        {
            get
            {
                var pullDownSupport_IsEnabled = false;

                if (SMMVideo_ != null && PullDownSupport_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.pulldownFeature.Active)
                    {
                        pullDownSupport_IsEnabled = true;

                        // Pulldown cannot be used while the requested method is Weave (0), Bob (1)
                        // or Adaptive (3). Any other value, auto detect (-1) included, leaves it
                        // enabled when the feature is active.
                        if (SMMVideo_.deinterlacingFeature.deinterlacing.Requested == 3 || // Adaptive
                            SMMVideo_.deinterlacingFeature.deinterlacing.Requested == 1 || // Bob
                            SMMVideo_.deinterlacingFeature.deinterlacing.Requested == 0)   // Weave
                        {
                            pullDownSupport_IsEnabled = false;
                        }
                    }
                }

                return pullDownSupport_IsEnabled;
            }
        }

        /// <summary>
        /// Example: with deinterlacing requested as Bob (1), the box reads unchecked even when
        /// pullDown.Requested is true.
        /// </summary>
        public Boolean PullDownSupport_IsChecked
        {
            get
            {
                var pullDownSupport_IsChecked = false;
                // The box reads unchecked whenever it is disabled, even if pullDown.Requested is
                // still true in the driver data.
                if (PullDownSupport_IsEnabled && (SMMVideo_.pulldownFeature.pullDown.Requested))
                {
                    pullDownSupport_IsChecked = true;
                }

                return pullDownSupport_IsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    // A write while the box is disabled is still stored and sent, but the getter
                    // keeps reading false until the deinterlacing choice allows pulldown.
                    SMMVideo_.pulldownFeature.pullDown.Requested = value;

                    if (value == SMMVideo_.pulldownFeature.pullDown.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("PullDownSupport_IsChecked");
                    }
                }
            }
        }

        #endregion

        #region Theater Mode

        #region TheaterMode Page Properties

        /// <summary>
        /// Defaults to Collapsed, so the theater section stays hidden until data arrives, and it is
        /// collapsed for end users on an active aspect.
        /// </summary>
        public Visibility TheaterMode_Visibility
        {
            get
            {
                var theaterMode_Visibility = Visibility.Collapsed;
                if ((SMMVideo_ != null) && SMMVideo_.theaterFeature.VisibleToPRIRETIA && (!isForOtherSettings))
                {
                    theaterMode_Visibility = Visibility.Visible;
                }

                return theaterMode_Visibility;
            }
        }

        /// <summary>
        /// Reads false for the overlay-only display mode and for any theater feature that is not
        /// active, whatever the adapter supports.
        /// </summary>
        public Boolean TheaterMode_IsEnabled
        {
            get
            {
                var theaterMode_IsEnabled = false;
                if ((SMMVideo_ != null) && (TheaterMode_Visibility == Visibility.Visible))
                {
                    // Theater mode is never enabled when only the overlay display is present. For
                    // extended displays it also needs the adapter's extended display manager
                    // support.
                    if (SMMVideo_.theaterFeature.Active && (SMMVideo_.theaterFeature.displayMngrMode.Current != OverlayDisplay.OverlayOnly))
                    {
                        var otmDispType = SMMVideo_.theaterFeature.displayMngrMode.Current;

                        if (otmDispType == OverlayDisplay.Extended)
                        {
                            theaterMode_IsEnabled = curAdapter.UsabilityDisplaysManagerExtended.Supported ? true : false; // Ternary operation Supported, if already Extended type is enabled, incase if user enables Theater Mode in HA Desktop
                        }
                        else
                        {
                            theaterMode_IsEnabled = true;
                        }
                    }
                }

                return theaterMode_IsEnabled;
            }
        }

        /// <summary>
        /// Display manager modes other than the three listed leave the description unset.
        /// </summary>
        public string CurrentDisplayModeDesc
        {
            get
            {
                var currentDisplayModeDesc = string.Empty;

                if (TheaterMode_Visibility == Visibility.Visible)
                {
                    switch (SMMVideo_.theaterFeature.displayMngrMode.Current)
                    {
                        case OverlayDisplay.OverlayOnly:
                            currentDisplayModeDesc = MMVideo.lblOTMSingleDisplayWarn;
                            break;
                        case OverlayDisplay.Clone:
                            currentDisplayModeDesc = MMVideo.lblOTMCloneDisplayModeDesc;
                            break;
                        case OverlayDisplay.Extended:
                            currentDisplayModeDesc = MMVideo.lblOTMExtendDisplayModeDesc;
                            break;
                        default:
                            break;
                    }
                }

                return currentDisplayModeDesc;
            }
        }

        /// <summary>
        /// Chooses the short mode label from the same display manager mode as the description
        /// above.
        /// </summary>
        public string CurrentDisplayMode
        {
            get
            {
                var currentDisplayMode = string.Empty;

                if (TheaterMode_Visibility == Visibility.Visible)
                {
                    switch (SMMVideo_.theaterFeature.displayMngrMode.Current)
                    {
                        case OverlayDisplay.OverlayOnly:
                            currentDisplayMode = MMVideo.lblOTMSingle;
                            break;
                        case OverlayDisplay.Clone:
                            currentDisplayMode = MMVideo.lblOTMClone;
                            break;
                        case OverlayDisplay.Extended:
                            currentDisplayMode = MMVideo.lblOTMExtend;
                            break;
                        default:
                            break;
                    }
                }

                return currentDisplayMode;
            }
        }

        /// <summary>
        /// For the two rows of the extended list, the 1 - (int)extendedMode arithmetic in
        /// OTMModeSelectedIndex lines up only if DisplayMode.Theater is 1 and DisplayMode.Standard
        /// is 0. The clone list additionally needs SameOnAll to be 2.
        /// </summary>
        public ObservableCollection<string> OTMModeList
        {
            get
            {
                // The same collection instance is cleared and refilled on each read, so the bound
                // combobox keeps its ItemsSource and only sees change notifications.
                OTMModeList_.Clear();
                if (TheaterMode_Visibility == Visibility.Visible)
                {
                    switch (SMMVideo_.theaterFeature.displayMngrMode.Current)
                    {
                        case OverlayDisplay.Clone:
                            // In clone mode the list has three entries with "same on all" first,
                            // or two entries when that entry is hidden by the setting or because
                            // same-on-all counts as standard. OTMModeSelectedIndex counts from the
                            // matching top index.
                            if (!hideSameOnAllVideo && !SMMVideo_.sameOnAllAsStandard)
                            {
                                OTMModeList_.Add(MMVideo.lblSameOnAllDisplay);
                            }
                            OTMModeList_.Add(MMVideo.lblTheaterMode);
                            // When same-on-all counts as standard, the last clone entry is
                            // labelled dual mode instead of standard mode.
                            OTMModeList_.Add(SMMVideo_.sameOnAllAsStandard ? MMVideo.lblDualMode : MMVideo.lblStandardMode);
                            break;
                        case OverlayDisplay.Extended:
                            OTMModeList_.Add(MMVideo.lblTheaterMode);
                            // The extended list has a fixed two-row layout, theater then standard,
                            // whatever the same-on-all settings are.
                            OTMModeList_.Add(MMVideo.lblStandardMode);
                            break;
                        default:
                            break;
                    }
                }

                return OTMModeList_;
            }
        }

        public int OTMModeSelectedIndex
        {
            get
            {
                // The default of -1 stays for overlay-only mode, for Invalid codes, for display
                // manager modes other than clone and extended, and for extended mode without
                // adapter support.
                var OTMModeSelectedIndex = -1;

                if (TheaterMode_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.theaterFeature.displayMngrMode.Current == OverlayDisplay.OverlayOnly)
                    {
                        OTMModeSelectedIndex = -1;
                    }
                    else
                    {
                        // displayMode packs two choices: the clone choice and the extended choice.
                        // 5 and unknown codes make both Invalid, and then no row is selected (-1).
                        switch (SMMVideo_.theaterFeature.displayMode.Requested)
                        {
                            case 0:
                                //Extended = 0; Clone =0;
                                cloneMode = DB_MMVideo.DisplayMode.Standard;
                                extendedMode = DB_MMVideo.DisplayMode.Standard;
                                break;
                            case 1:
                                //Extended = 0; Clone =1;
                                cloneMode = DB_MMVideo.DisplayMode.Theater;
                                extendedMode = DB_MMVideo.DisplayMode.Standard;
                                break;
                            case 2:
                                //Extended = 1; Clone =0;
                                cloneMode = DB_MMVideo.DisplayMode.Standard;
                                extendedMode = DB_MMVideo.DisplayMode.Theater;
                                break;
                            case 3:
                                //Extended = 1; Clone =1;
                                cloneMode = DB_MMVideo.DisplayMode.Theater;
                                extendedMode = DB_MMVideo.DisplayMode.Theater;
                                break;
                            // Code 4 decodes to same-on-all only when same-on-all is not treated
                            // as standard. Otherwise it reads as the standard clone row.
                            case 4:
                                //Extended = 0; Clone = 2 (SameOnAll);
                                if (!SMMVideo_.sameOnAllAsStandard)
                                {
                                    cloneMode = DB_MMVideo.DisplayMode.SameOnAll;
                                }
                                else
                                {
                                    cloneMode = DB_MMVideo.DisplayMode.Standard;
                                }
                                extendedMode = DB_MMVideo.DisplayMode.Standard;
                                break;
                            case 5:
                                cloneMode = DB_MMVideo.DisplayMode.Invalid;
                                extendedMode = DB_MMVideo.DisplayMode.Invalid;
                                break;
                            case 6:
                                //Extended = 1; Clone = 2 (SameOnAll);
                                if (!SMMVideo_.sameOnAllAsStandard)
                                {
                                    cloneMode = DB_MMVideo.DisplayMode.SameOnAll;
                                }
                                else
                                {
                                    cloneMode = DB_MMVideo.DisplayMode.Standard;
                                }
                                extendedMode = DB_MMVideo.DisplayMode.Theater;
                                break;
                            default:
                                cloneMode = DB_MMVideo.DisplayMode.Invalid;
                                extendedMode = DB_MMVideo.DisplayMode.Invalid;
                                break;
                        }

                        // In Clone Mode
                        if ((SMMVideo_.theaterFeature.displayMngrMode.Current == OverlayDisplay.Clone) && (!cloneMode.Equals(DB_MMVideo.DisplayMode.Invalid)))
                        {
                            // The row is derived by subtracting the DisplayMode value from the top
                            // row index. Three rows count from 2 and two rows from 1, so the enum
                            // order of DisplayMode must match the list order.
                            if (!hideSameOnAllVideo && !SMMVideo_.sameOnAllAsStandard)
                            {
                                OTMModeSelectedIndex = 2 - (int)cloneMode;
                            }
                            else
                            {
                                OTMModeSelectedIndex = 1 - (int)cloneMode;
                            }
                        }
                        // In Extended Mode
                        else if ((SMMVideo_.theaterFeature.displayMngrMode.Current == OverlayDisplay.Extended) && (!extendedMode.Equals(DB_MMVideo.DisplayMode.Invalid)) && curAdapter.UsabilityDisplaysManagerExtended.Supported)
                        {
                            // Example: displayMode 6 in extended mode sets extendedMode to Theater
                            // and selects row 0, provided the adapter supports the extended
                            // display manager.
                            OTMModeSelectedIndex = 1 - (int)extendedMode;
                        }
                    }
                }

                return OTMModeSelectedIndex;
            }

            set
            {
                // A negative index, which the combobox sends when it is cleared, is ignored and
                // not written.
                if ((SMMVideo_ != null) && (value >= 0))
                {
                    // Outside clone and extended mode no mapping applies, so -1 is written as the
                    // display mode.
                    var reqDispDat = -1;
                    // The packed code depends on which list the row came from, so the current
                    // display manager mode picks the translator.
                    if (SMMVideo_.theaterFeature.displayMngrMode.Current == OverlayDisplay.Clone)
                    {
                        reqDispDat = SetDisplayModeFromClone(value);
                    }
                    else if (SMMVideo_.theaterFeature.displayMngrMode.Current == OverlayDisplay.Extended)
                    {
                        reqDispDat = SetDisplayModeFromExtended(value);
                    }

                    // Writing -1 happens when the display manager mode is neither clone nor
                    // extended, and that -1 is also sent with Put.
                    SMMVideo_.theaterFeature.displayMode.Requested = reqDispDat;

                    if (reqDispDat == SMMVideo_.theaterFeature.displayMode.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("OTMModeSelectedIndex");
                    }
                }
            }
        }

        /// <summary>
        /// Only low nibble 1 reads as checked. Other low-nibble values leave both radio buttons
        /// unchecked.
        /// </summary>
        public Boolean TheaterModeSourceVideo_Value
        {
            get
            {
                var theaterModeSourceVideo_Value = false;
                if (TheaterMode_Visibility == Visibility.Visible)
                {
                    // The low nibble of theaterSettings selects source-size video (1) or
                    // full-screen video (2). The high nibble carries other bits and is kept on
                    // write.
                    if ((SMMVideo_.theaterFeature.theaterSettings.Requested & 0x0F) == 0x01)
                    {
                        theaterModeSourceVideo_Value = true;
                    }
                }

                return theaterModeSourceVideo_Value;
            }

            set
            {
                if (value == true)
                {
                    // The radio buttons are exclusive. Clearing the partner first only refreshes
                    // its binding, because a false value is never written.
                    TheaterModeFullScreenVideo_Value = false;

                    // This keeps the high nibble and sets the low nibble to 1. Example: 0x32
                    // becomes 0x31.
                    var temp = (SMMVideo_.theaterFeature.theaterSettings.Requested & 0xF0) + 0x01;
                    // The setter reads SMMVideo_ without a null test, so it needs data. The same
                    // holds for the full-screen setter and the demo mode radio setters.
                    SMMVideo_.theaterFeature.theaterSettings.Requested = temp;

                    if (temp == SMMVideo_.theaterFeature.theaterSettings.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("TheaterModeSourceVideo_Value");
                    }
                }
                else
                {
                    // Unchecking a radio button is not stored. Only a refresh is raised, so the
                    // bound value snaps back to the stored setting.
                    OnPropertyChanged("TheaterModeSourceVideo_Value");
                }
            }
        }

        /// <summary>
        /// Low nibble 2 selects full-screen video. Both radio getters mask with 0x0F, so the high
        /// nibble never affects them.
        /// </summary>
        public Boolean TheaterModeFullScreenVideo_Value
        {
            get
            {
                var theaterModeFullScreenVideo_Value = false;
                if (TheaterMode_Visibility == Visibility.Visible)
                {
                    if ((SMMVideo_.theaterFeature.theaterSettings.Requested & 0x0F) == 0x02)
                    {
                        theaterModeFullScreenVideo_Value = true;
                    }
                }

                return theaterModeFullScreenVideo_Value;
            }

            set
            {
                if (value == true)
                {
                    // Passing false makes the other setter raise only its own notification, so the
                    // two setters do not call each other in a loop.
                    TheaterModeSourceVideo_Value = false;

                    // Same as the source-size setter, but with low nibble 2. Example: 0x31 becomes
                    // 0x32.
                    var temp = (SMMVideo_.theaterFeature.theaterSettings.Requested & 0xF0) + 0x02;
                    SMMVideo_.theaterFeature.theaterSettings.Requested = temp;

                    if (temp == SMMVideo_.theaterFeature.theaterSettings.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("TheaterModeFullScreenVideo_Value");
                    }
                }
                else
                {
                    OnPropertyChanged("TheaterModeFullScreenVideo_Value");
                }
            }
        }

        /// <summary>
        /// Overlay-only and other display manager modes get no tooltip text.
        /// </summary>
        public string DisplayModeToolTip
        {
            get
            {
                var displayModeToolTip = string.Empty;

                if (TheaterMode_Visibility == Visibility.Visible)
                {
                    switch (SMMVideo_.theaterFeature.displayMngrMode.Current)
                    {
                        case OverlayDisplay.Clone:
                            displayModeToolTip = MMVideo.lblOTMCloneToolTip;
                            break;
                        case OverlayDisplay.Extended:
                            displayModeToolTip = MMVideo.lblOTMExtendToolTip;
                            break;
                        default:
                            break;
                    }
                }

                return displayModeToolTip;
            }
        }
        #endregion

        #region SetDisplayModeFromClone Function
        /// <summary>
        /// Example with adapter support, the same-on-all row shown and sameOnAllAsStandard false:
        /// row 0 gives 0x06 and row 1 gives 0x01. Row 2 sets otmSelModeIndex to 2, matches neither
        /// test, and returns 0.
        /// </summary>
        private int SetDisplayModeFromClone(int selIndex)
        {
            // selIndex is the row chosen in the clone list. otmSelModeIndex shifts it by one when
            // the same-on-all row is hidden, so both list layouts map to the same cases. It is
            // always 0 without extended manager support.
            var actIndex = selIndex;
            // Starts at 0, which is also the value when the adapter lacks extended display manager
            // support. Rows 1 and 2 then rely on the static flag.
            var otmSelModeIndex = 0;
            var isSupport = curAdapter.UsabilityDisplaysManagerExtended.Supported;

            if (isSupport)
            {
                if (SMMVideo_.theaterFeature.displayMngrMode.Current == OverlayDisplay.Clone)
                {
                    if (hideSameOnAllVideo)
                    {
                        // Example: with the same-on-all row hidden, row 0 becomes otmSelModeIndex
                        // 1, so it takes the theater branch of case 0 and gives 0x01 or 0x04.
                        otmSelModeIndex = selIndex + 1;
                    }
                    else
                    {
                        otmSelModeIndex = selIndex;
                    }
                }
                else if (SMMVideo_.theaterFeature.displayMngrMode.Current == OverlayDisplay.Extended)
                {
                    otmSelModeIndex = selIndex;
                }
            }
            else
            {
                otmSelModeIndex = 0;
            }

            var retValue = 0;
            // The switch uses the unshifted row. Within each row, otmSelModeIndex and
            // sameOnAllAsStandard pick the packed value. The trailing comments name the intended
            // combination (for example 0x06 is same-on-all plus theater).
            switch (actIndex)
            {
                case 0: //standard
                    if (isSupport)
                    {
                        if (otmSelModeIndex == 0)//standard
                        {
                            if (!SMMVideo_.sameOnAllAsStandard)
                            {
                                retValue = 0x06;//sameonall+theater
                            }
                            else
                            {
                                retValue = 0x03;//standard+theater
                            }
                        }
                        else if (otmSelModeIndex == 1)//theater
                        {
                            if (SMMVideo_.sameOnAllAsStandard)
                            {
                                retValue = 0x01;//theater
                            }
                            else
                            {
                                retValue = 0x04;//sameonall
                            }
                        }
                    }
                    else
                    {
                        // Without extended manager support, row 0 requests theater (0x01) or
                        // same-on-all (0x04), depending on how same-on-all is treated.
                        retValue = SMMVideo_.sameOnAllAsStandard ? 0x01 : 0x04;
                    }
                    break;
                case 1: //theater
                    // Rows 1 and 2 test the static NoPreviewForm.isExtendedSupported rather than
                    // the adapter flag read above, so the two flags can give different paths.
                    if (NoPreviewForm.isExtendedSupported)
                    {
                        if (otmSelModeIndex == 0)//standard
                        {
                            if (!SMMVideo_.sameOnAllAsStandard)
                            {
                                retValue = 0x03;//standard+theater
                            }
                            else
                            {
                                retValue = 0x02;//extended
                            }
                        }
                        else if (otmSelModeIndex == 1)//theater
                        {
                            if (!SMMVideo_.sameOnAllAsStandard)
                            {
                                retValue = 0x01;//theater
                            }
                            else
                            {
                                retValue = 0x00;//standard
                            }
                        }
                    }
                    else
                    {
                        // Without the static extended flag, row 1 requests 0 when same-on-all
                        // counts as standard and 1 otherwise.
                        retValue = SMMVideo_.sameOnAllAsStandard ? 0 : 1;
                    }
                    break;
                case 2://SameOnAll+Theater
                    if (NoPreviewForm.isExtendedSupported)
                    {
                        if (otmSelModeIndex == 0)//standard+theater
                        {
                            retValue = 0x02;//extended
                        }
                        else if (otmSelModeIndex == 1)//theater
                        {
                            retValue = 0x00;//standard
                        }
                    }
                    else
                    {
                        // Without the static extended flag, row 2 always requests 0.
                        retValue = 0x00;
                    }
                    break;
            }

            return retValue;
        }
        #endregion
        #region SetDisplayModeFromExtended Function
        /// <summary>
        /// Example with sameOnAllAsStandard false: row 0 writes 0x06, which OTMModeSelectedIndex
        /// decodes as extendedMode Theater. Row 1 writes 0x04, which decodes as extendedMode
        /// Standard, so each row reads back as itself.
        /// </summary>
        private int SetDisplayModeFromExtended(int selIndex)
        {
            var index = selIndex;
            var actIndex = selIndex;
            // Rows other than 0 and 1 fall through and request 0. index and actIndex are the same
            // value, so only the index == 0 branch of each case is reachable.
            var retValue = 0;

            switch (actIndex)
            {
                case 0://standard
                    if (index == 0)
                    {
                        if (!SMMVideo_.sameOnAllAsStandard)
                        {
                            retValue = 0x06; // sameonall+theater
                        }
                        else
                        {
                            retValue = 0x03; // standard+theater
                        }
                    }
                    else if (index == 1)
                    {
                        if (!SMMVideo_.sameOnAllAsStandard)
                        {
                            retValue = 0x03; // standard+theater
                        }
                        else
                        {
                            retValue = 0x02; // extended
                        }
                    }
                    else if (index == 2)
                    {
                        retValue = 0x02; // extended
                    }
                    break;
                case 1://theater
                    if (index == 0)
                    {
                        if (!SMMVideo_.sameOnAllAsStandard)
                        {
                            retValue = 0x04; // sameonall
                        }
                        else
                        {
                            retValue = 0x01; // theater
                        }
                    }
                    else if (index == 1)
                    {
                        if (!SMMVideo_.sameOnAllAsStandard)
                        {
                            retValue = 0x01; // theater
                        }
                        else
                        {
                            retValue = 0x00; // standard
                        }
                    }
                    else if (index == 2)
                    {
                        retValue = 0x00; // standard
                    }
                    break;
            }
            return retValue;

        }
        #endregion
        #endregion

        #region Advanced Quality

        #region gbAdvancedQuality Properties
        /// <summary>
        /// End users on an active aspect still see this group, because only the overlay, colour,
        /// basic quality and theater groups test isForOtherSettings.
        /// </summary>
        public Visibility gbAdvancedQuality_Visibility
        {
            get
            {
                var gbAdvancedQuality_Visibility = Visibility.Collapsed;

                // This group has no isForOtherSettings test, so it stays visible for end users,
                // unlike the overlay, colour, basic quality and theater groups.
                if ((EdgeEnhance_Visibility == Visibility.Visible) ||
                    (Denoise_Visibility == Visibility.Visible) ||
                    (MosquitoNoiseRemoval_Visibility == Visibility.Visible) ||
                    (Deblocking_Visibility == Visibility.Visible) ||
                    (DynamicContrast_Visibility == Visibility.Visible))
                {
                    gbAdvancedQuality_Visibility = Visibility.Visible;
                }

                return gbAdvancedQuality_Visibility;
            }
        }

        /// <summary>
        /// Each child reads false with no data, so the group starts disabled.
        /// </summary>
        public Boolean gbAdvancedQuality_IsEnabled
        {
            get
            {
                var gbAdvancedQuality_IsEnabled = false;

                if (EdgeEnhance_IsEnabled ||
                    Denoise_IsEnabled ||
                    MosquitoNoiseRemoval_IsEnabled ||
                    Deblocking_IsEnabled ||
                    DynamicContrast_IsEnabled)
                {
                    gbAdvancedQuality_IsEnabled = true;
                }

                return gbAdvancedQuality_IsEnabled;
            }
        }
        #endregion
        #region EdgeEnhance Feature Properties

        public Visibility EdgeEnhance_Visibility
        {
            get
            {
                // Is Edgeenhance Feature is Visible? Enabled? Avaliable? 
                var ee_Visibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.edgeEnhanceFeature.VisibleToPRIRETIA)))
                {
                    ee_Visibility = Visibility.Collapsed;
                }

                return ee_Visibility;
            }
        }

        /// <summary>
        /// Follows the edge enhance feature's Active flag and reads false with no data.
        /// </summary>
        public Boolean EdgeEnhance_IsEnabled
        {
            get
            {
                var ee_ChkEnabledStatus = false;

                if ((SMMVideo_ != null) && (SMMVideo_.edgeEnhanceFeature.Active))
                {
                    ee_ChkEnabledStatus = true;
                }

                return ee_ChkEnabledStatus;
            }
        }

        /// <summary>
        /// This checkbox gates the edge enhance slider through EdgeEnhanceCtrl_IsEnabled.
        /// </summary>
        public Boolean EdgeEnhance_IsChecked
        {
            get
            {
                var ee_ChkStatus = false;
                if (EdgeEnhance_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested)
                    {
                        ee_ChkStatus = true;
                    }
                }

                return ee_ChkStatus;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = value;

                    if (value == SMMVideo_.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("EdgeEnhance_IsChecked");
                    }
                }
            }
        }

        /// <summary>
        /// Reads Active directly before the checkbox, so it needs the data to be present.
        /// </summary>
        public Boolean EdgeEnhanceCtrl_IsEnabled
        {
            get
            {
                var ee_CtrlIsEnabled = false;
                if (SMMVideo_.edgeEnhanceFeature.Active && EdgeEnhance_IsChecked)
                {
                    ee_CtrlIsEnabled = true;
                }

                return ee_CtrlIsEnabled;
            }
        }

        public int EdgeEnhanceCtrl_Min
        {
            get
            {
                var ee_CtrlMin = 0;
                if (EdgeEnhance_Visibility == Visibility.Visible)
                {
                    ee_CtrlMin = SMMVideo_.edgeEnhanceFeature.edgeEnhanceCtrl.Min;
                }

                return ee_CtrlMin;
            }
        }

        public int EdgeEnhanceCtrl_Max
        {
            get
            {
                var ee_CtrlMax = 0;
                if (EdgeEnhance_Visibility == Visibility.Visible)
                {
                    ee_CtrlMax = SMMVideo_.edgeEnhanceFeature.edgeEnhanceCtrl.Max;
                }

                return ee_CtrlMax;
            }
        }

        public int EdgeEnhanceCtrl_Step
        {
            get
            {
                var ee_CtrlStep = 0;
                if (EdgeEnhance_Visibility == Visibility.Visible)
                {
                    ee_CtrlStep = SMMVideo_.edgeEnhanceFeature.edgeEnhanceCtrl.Step;
                }

                return ee_CtrlStep;
            }
        }

        /// <summary>
        /// Read without a cast, so the stored edge enhance value is already an int.
        /// </summary>
        public int EdgeEnhanceCtrl_Value
        {
            get
            {
                var ee_CtrlValue = 0;
                if (EdgeEnhance_Visibility == Visibility.Visible)
                {
                    ee_CtrlValue = SMMVideo_.edgeEnhanceFeature.edgeEnhanceCtrl.Requested;
                }

                return ee_CtrlValue;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.edgeEnhanceFeature.edgeEnhanceCtrl.Requested = value;

                    if (value == SMMVideo_.edgeEnhanceFeature.edgeEnhanceCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("EdgeEnhanceCtrl_Value");
                    }
                }
            }
        }

        #endregion
        #region Denoise Featur

        /// <summary>
        /// Visible unless data reports the denoise feature as not visible.
        /// </summary>
        public Visibility Denoise_Visibility
        {
            get
            {
                var denoise_Visibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.denoiseFeature.VisibleToPRIRETIA)))
                {
                    denoise_Visibility = Visibility.Collapsed;
                }

                return denoise_Visibility;
            }
        }

        /// <summary>
        /// Follows the denoise feature's Active flag and reads false with no data.
        /// </summary>
        public Boolean Denoise_IsEnabled
        {
            get
            {
                var denoise_IsEnabled = false;
                if ((SMMVideo_ != null) && (SMMVideo_.denoiseFeature.Active))
                {
                    denoise_IsEnabled = true;
                }

                return denoise_IsEnabled;
            }
        }

        /// <summary>
        /// This checkbox gates the denoise slider through DenoiseCtrl_IsEnabled.
        /// </summary>
        public Boolean Denoise_IsChecked
        {
            get
            {
                var denoise_IsChecked = false;
                if (Denoise_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.denoiseFeature.enableDenoiseCtrl.Requested)
                    {
                        denoise_IsChecked = true;
                    }
                }

                return denoise_IsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.denoiseFeature.enableDenoiseCtrl.Requested = value;

                    if (value == SMMVideo_.denoiseFeature.enableDenoiseCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("Denoise_IsChecked");
                    }
                }
            }
        }

        /// <summary>
        /// Reads Active directly before the checkbox, so it needs the data to be present.
        /// </summary>
        public Boolean DenoiseCtrl_IsEnabled
        {
            get
            {
                var denoiseCtrl_IsEnabled = false;
                if (SMMVideo_.denoiseFeature.Active && Denoise_IsChecked)
                {
                    denoiseCtrl_IsEnabled = true;
                }

                return denoiseCtrl_IsEnabled;
            }
        }

        public int DenoiseCtrl_Min
        {
            get
            {
                var denoiseCtrl_Min = 0;
                if (Denoise_Visibility == Visibility.Visible)
                {
                    denoiseCtrl_Min = SMMVideo_.denoiseFeature.denoiseCtrl.Min;
                }

                return denoiseCtrl_Min;
            }
        }

        public int DenoiseCtrl_Max
        {
            get
            {
                var denoiseCtrl_Max = 0;
                if (Denoise_Visibility == Visibility.Visible)
                {
                    denoiseCtrl_Max = SMMVideo_.denoiseFeature.denoiseCtrl.Max;
                }

                return denoiseCtrl_Max;
            }
        }

        public int DenoiseCtrl_Step
        {
            get
            {
                var denoiseCtrl_Step = 0;
                if (Denoise_Visibility == Visibility.Visible)
                {
                    denoiseCtrl_Step = SMMVideo_.denoiseFeature.denoiseCtrl.Step;
                }

                return denoiseCtrl_Step;
            }
        }

        /// <summary>
        /// The getter casts to int while the setter writes an int, so whole slider values
        /// round-trip unchanged.
        /// </summary>
        public int DenoiseCtrl_Value
        {
            get
            {
                var denoiseCtrl_Value = 0;
                if (Denoise_Visibility == Visibility.Visible)
                {
                    denoiseCtrl_Value = (int)SMMVideo_.denoiseFeature.denoiseCtrl.Requested;
                }

                return denoiseCtrl_Value;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.denoiseFeature.denoiseCtrl.Requested = value;

                    if (value == SMMVideo_.denoiseFeature.denoiseCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("DenoiseCtrl_Value");
                    }
                }
            }
        }
        #endregion
        #region Mosquito Noise Removal Feature

        /// <summary>
        /// Visible unless data reports the mosquito noise removal feature as not visible.
        /// </summary>
        public Visibility MosquitoNoiseRemoval_Visibility
        {
            get
            {
                var mnr_Visibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.mosquitoNoiseRemovalFeature.VisibleToPRIRETIA)))
                {
                    mnr_Visibility = Visibility.Collapsed;
                }

                return mnr_Visibility;
            }
        }

        public Boolean MosquitoNoiseRemoval_IsEnabled
        {
            get
            {
                var mnr_IsEnabled = false;
                if ((SMMVideo_ != null) && (SMMVideo_.mosquitoNoiseRemovalFeature.Active))
                {
                    mnr_IsEnabled = true;
                }

                return mnr_IsEnabled;
            }
        }

        /// <summary>
        /// This checkbox gates the mosquito noise slider through
        /// MosquitoNoiseRemovalCtrl_IsEnabled.
        /// </summary>
        public Boolean MosquitoNoiseRemoval_IsChecked
        {
            get
            {
                var mnr_IsChecked = false;
                if (MosquitoNoiseRemoval_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested)
                    {
                        mnr_IsChecked = true;
                    }
                }

                return mnr_IsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = value;

                    if (value == SMMVideo_.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("MosquitoNoiseRemoval_IsChecked");
                    }
                }
            }
        }

        /// <summary>
        /// Uses the null-tested MosquitoNoiseRemoval_IsEnabled rather than reading Active, and
        /// &amp;&amp; stops before the checkbox read, so with no data this returns false without
        /// touching SMMVideo_.
        /// </summary>
        public Boolean MosquitoNoiseRemovalCtrl_IsEnabled
        {
            get
            {
                var mnrCtrl_IsEnabled = false;
                if (MosquitoNoiseRemoval_IsEnabled && MosquitoNoiseRemoval_IsChecked)
                {
                    mnrCtrl_IsEnabled = true;
                }

                return mnrCtrl_IsEnabled;
            }
        }

        public int MosquitoNoiseRemovalCtrl_Min
        {
            get
            {
                var mnrCtrl_Min = 0;
                if (MosquitoNoiseRemoval_Visibility == Visibility.Visible)
                {
                    mnrCtrl_Min = SMMVideo_.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Min;
                }

                return mnrCtrl_Min;
            }
        }

        public int MosquitoNoiseRemovalCtrl_Max
        {
            get
            {
                var mnrCtrl_Max = 0;
                if (MosquitoNoiseRemoval_Visibility == Visibility.Visible)
                {
                    mnrCtrl_Max = SMMVideo_.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Max;
                }

                return mnrCtrl_Max;
            }
        }

        public int MosquitoNoiseRemovalCtrl_Step
        {
            get
            {
                var mnrCtrl_Step = 0;
                if (MosquitoNoiseRemoval_Visibility == Visibility.Visible)
                {
                    mnrCtrl_Step = SMMVideo_.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Step;
                }

                return mnrCtrl_Step;
            }
        }

        /// <summary>
        /// Read without a cast, so the stored mosquito noise value is already an int.
        /// </summary>
        public int MosquitoNoiseRemovalCtrl_Value
        {
            get
            {
                var mnrCtrl_Value = 0;
                if (MosquitoNoiseRemoval_Visibility == Visibility.Visible)
                {
                    mnrCtrl_Value = SMMVideo_.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested;
                }

                return mnrCtrl_Value;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested = value;

                    if (value == SMMVideo_.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("MosquitoNoiseRemovalCtrl_Value");
                    }
                }
            }
        }
        #endregion
        #region Deblocking Feature

        /// <summary>
        /// Visible unless data reports the deblocking feature as not visible.
        /// </summary>
        public Visibility Deblocking_Visibility
        {
            get
            {
                var db_Visibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.deblockingFeature.VisibleToPRIRETIA)))
                {
                    db_Visibility = Visibility.Collapsed;
                }

                return db_Visibility;
            }
        }

        /// <summary>
        /// Follows the deblocking feature's Active flag and reads false with no data.
        /// </summary>
        public Boolean Deblocking_IsEnabled
        {
            get
            {
                var db_IsEnabled = false;
                if ((SMMVideo_ != null) && (SMMVideo_.deblockingFeature.Active))
                {
                    db_IsEnabled = true;
                }

                return db_IsEnabled;
            }
        }

        public Boolean Deblocking_IsChecked
        {
            get
            {
                var db_IsChecked = false;
                if (Deblocking_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.deblockingFeature.enableDeblockingCtrl.Requested)
                    {
                        db_IsChecked = true;
                    }
                }

                return db_IsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.deblockingFeature.enableDeblockingCtrl.Requested = value;

                    if (value == SMMVideo_.deblockingFeature.enableDeblockingCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("Deblocking_IsChecked");
                    }
                }
            }
        }

        /// <summary>
        /// The checkbox is read first here, the reverse of the other slider guards, and both
        /// operands need the data to be present.
        /// </summary>
        public Boolean DeblockingCtrl_IsEnabled
        {
            get
            {
                var dbCtrl_IsEnabled = false;
                if (Deblocking_IsChecked && SMMVideo_.deblockingFeature.Active)
                {
                    dbCtrl_IsEnabled = true;
                }

                return dbCtrl_IsEnabled;
            }
        }

        /// <summary>
        /// Only Min is cast to int here. Max and Step are assigned directly.
        /// </summary>
        public int DeblockingCtrl_Min
        {
            get
            {
                var dbCtrl_Min = 0;
                if (Deblocking_Visibility == Visibility.Visible)
                {
                    dbCtrl_Min = (int)SMMVideo_.deblockingFeature.deblockingCtrl.Min;
                }

                return dbCtrl_Min;
            }
        }

        public int DeblockingCtrl_Max
        {
            get
            {
                var dbCtrl_Max = 0;
                if (Deblocking_Visibility == Visibility.Visible)
                {
                    dbCtrl_Max = SMMVideo_.deblockingFeature.deblockingCtrl.Max;
                }

                return dbCtrl_Max;
            }
        }

        public int DeblockingCtrl_Step
        {
            get
            {
                var dbCtrl_Step = 0;
                if (Deblocking_Visibility == Visibility.Visible)
                {
                    dbCtrl_Step = SMMVideo_.deblockingFeature.deblockingCtrl.Step;
                }

                return dbCtrl_Step;
            }
        }

        /// <summary>
        /// The getter casts to int while the setter writes an int, so whole slider values
        /// round-trip unchanged.
        /// </summary>
        public int DeblockingCtrl_Value
        {
            get
            {
                var dbCtrl_Value = 0;
                if (Deblocking_Visibility == Visibility.Visible)
                {
                    dbCtrl_Value = (int)SMMVideo_.deblockingFeature.deblockingCtrl.Requested;
                }

                return dbCtrl_Value;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.deblockingFeature.deblockingCtrl.Requested = value;

                    if (value == SMMVideo_.deblockingFeature.deblockingCtrl.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("DeblockingCtrl_Value");
                    }
                }
            }
        }

        #endregion
        #region Dynamic Contrast Feature

        /// <summary>
        /// Visible unless data reports the dynamic contrast feature as not visible.
        /// </summary>
        public Visibility DynamicContrast_Visibility
        {
            get
            {
                var dc_Visibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.dynamicContrastFeature.VisibleToPRIRETIA)))
                {
                    dc_Visibility = Visibility.Collapsed;
                }

                return dc_Visibility;
            }
        }

        /// <summary>
        /// Adds the visibility test to Active, so a hidden but active feature reads as disabled.
        /// The visibility test passes with null data, so the Active read still needs data.
        /// </summary>
        public Boolean DynamicContrast_IsEnabled
        {
            get
            {
                var dc_IsEnabled = false;
                if ((DynamicContrast_Visibility == Visibility.Visible) && (SMMVideo_.dynamicContrastFeature.Active))
                {
                    dc_IsEnabled = true;
                }

                return dc_IsEnabled;
            }
        }

        public Boolean DynamicContrast_IsChecked
        {
            get
            {
                var dc_IsChecked = false;
                // The box shows unchecked whenever it is disabled, independent of the stored
                // request.
                if (DynamicContrast_IsEnabled && SMMVideo_.dynamicContrastFeature.dynamicContrast.Requested)
                {
                    dc_IsChecked = true;
                }

                return dc_IsChecked;
            }

            // A write while the box is disabled is stored and sent, but the getter keeps reading
            // false until the feature is enabled.
            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.dynamicContrastFeature.dynamicContrast.Requested = value;

                    if (value == SMMVideo_.dynamicContrastFeature.dynamicContrast.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("DynamicContrast_IsChecked");
                    }
                }
            }
        }

        #endregion
        #endregion

        #region Video Playback

        #region gbVideoPlayBack_Properties
        /// <summary>
        /// Has no end-user test, so it stays visible whenever either playback feature is visible.
        /// Both default to Visible with no data.
        /// </summary>
        public Visibility gbVideoPlayBack_Visibility
        {
            get
            {
                Visibility gbVideoPlayBackVisibility = Visibility.Collapsed;
                if ((SmoothVideoPlayBack_Visibility == Visibility.Visible) || (InternetVideo_Visibility == Visibility.Visible))
                {
                    gbVideoPlayBackVisibility = Visibility.Visible;
                }

                return gbVideoPlayBackVisibility;
            }
        }

        /// <summary>
        /// Each child reads false with no data, so the group starts disabled.
        /// </summary>
        public Boolean gbVideoPlayBack_IsEnabled
        {
            get
            {
                bool gbVideoPlayBackIsEnabled = false;
                if (SmoothVideoPlayBack_IsEnabled || InternetVideo_IsEnabled)
                {
                    gbVideoPlayBackIsEnabled = true;
                }

                return gbVideoPlayBackIsEnabled;
            }
        }
        #endregion
        #region SmoothVideoPlayBack Feature Properties

        /// <summary>
        /// Visible unless data reports the video playback feature as not visible.
        /// </summary>
        public Visibility SmoothVideoPlayBack_Visibility
        {
            get
            {
                var smoothvideoPlayback_Visibility = Visibility.Visible;

                // Is smoothvideoPlayback Feature is Visible? Enabled? Avaliable? 
                if ((SMMVideo_ != null) && ((!SMMVideo_.videoPlaybackFeature.VisibleToPRIRETIA)))
                {
                    smoothvideoPlayback_Visibility = Visibility.Collapsed;
                }

                return smoothvideoPlayback_Visibility;
            }
        }

        /// <summary>
        /// Follows the video playback feature's Active flag and reads false with no data.
        /// </summary>
        public Boolean SmoothVideoPlayBack_IsEnabled
        {
            get
            {
                var smoothvideoPlayback_IsEnabled = false;
                if ((SMMVideo_ != null) && (SMMVideo_.videoPlaybackFeature.Active))
                {
                    smoothvideoPlayback_IsEnabled = true;
                }

                return smoothvideoPlayback_IsEnabled;
            }
        }

        /// <summary>
        /// A single on/off request with no slider. The checkbox writes videoPlayback itself.
        /// </summary>
        public Boolean SmoothVideoPlayBack_IsChecked
        {
            get
            {
                var smoothvideoPlayback_IsChecked = false;
                if (SmoothVideoPlayBack_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.videoPlaybackFeature.videoPlayback.Requested)
                    {
                        smoothvideoPlayback_IsChecked = true;
                    }
                }

                return smoothvideoPlayback_IsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.videoPlaybackFeature.videoPlayback.Requested = value;

                    if (value == SMMVideo_.videoPlaybackFeature.videoPlayback.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("SmoothVideoPlayBack_IsChecked");
                    }
                }
            }
        }

        #endregion
        #region InternetVideo Feature Properties

        /// <summary>
        /// Visible unless data reports the internet video feature as not visible.
        /// </summary>
        public Visibility InternetVideo_Visibility
        {
            get
            {
                var internetVideo_Visibility = Visibility.Visible;
                // Is Internet Video Feature is Visible? Enabled? Avaliable? 
                if ((SMMVideo_ != null) && ((!SMMVideo_.internetVideoFeature.VisibleToPRIRETIA)))
                {
                    internetVideo_Visibility = Visibility.Collapsed;
                }

                return internetVideo_Visibility;
            }
        }

        /// <summary>
        /// Follows the internet video feature's Active flag and reads false with no data.
        /// </summary>
        public Boolean InternetVideo_IsEnabled
        {
            get
            {
                bool internetVideo_IsEnabled = false;
                if ((SMMVideo_ != null) && (SMMVideo_.internetVideoFeature.Active))
                {
                    internetVideo_IsEnabled = true;
                }

                return internetVideo_IsEnabled;
            }
        }

        /// <summary>
        /// A single on/off request with no slider. The checkbox writes internetVideo itself.
        /// </summary>
        public Boolean InternetVideo_IsChecked
        {
            get
            {
                bool internetVideo_IsChecked = false;

                if (InternetVideo_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.internetVideoFeature.internetVideo.Requested)
                    {
                        internetVideo_IsChecked = true;
                    }
                }

                return internetVideo_IsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.internetVideoFeature.internetVideo.Requested = value;

                    if (value == SMMVideo_.internetVideoFeature.internetVideo.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("InternetVideo_IsChecked");
                    }
                }
            }
        }

        #endregion
        #endregion

        #region Demo Mode
        /// <summary>
        /// Visible unless data reports the demo mode feature as not visible.
        /// </summary>
        public Visibility DemoMode_Visibility
        {
            get
            {
                var demoModeVisibility = Visibility.Visible;
                if ((SMMVideo_ != null) && ((!SMMVideo_.demoModeFeature.VisibleToPRIRETIA)))
                {
                    demoModeVisibility = Visibility.Collapsed;
                }

                return demoModeVisibility;
            }
        }

        /// <summary>
        /// Follows the demo mode feature's Active flag and reads false with no data.
        /// </summary>
        public Boolean DemoMode_IsEnabled
        {
            get
            {
                var demoModeIsEnabled = false;
                if ((SMMVideo_ != null) && (SMMVideo_.demoModeFeature.Active))
                {
                    demoModeIsEnabled = true;
                }

                return demoModeIsEnabled;
            }
        }

        /// <summary>
        /// Reflects DemoModeState only. The chosen mode lives separately in DemoModeMode and
        /// DemoMode_SelectedIndex.
        /// </summary>
        public Boolean DemoMode_IsChecked
        {
            get
            {
                var demoModeIsChecked = false;
                if (DemoMode_Visibility == Visibility.Visible)
                {
                    if (SMMVideo_.demoModeFeature.DemoModeState.Requested)
                    {
                        demoModeIsChecked = true;
                    }
                }

                return demoModeIsChecked;
            }

            set
            {
                if (SMMVideo_ != null)
                {
                    SMMVideo_.demoModeFeature.DemoModeState.Requested = value;

                    if (value == SMMVideo_.demoModeFeature.DemoModeState.Requested)
                    {
                        // DemoModeMode takes one of 1 (split screen), 2 or 3; a value of 0 means
                        // off. Only one value is sent at a time, per the note below.
                        if (value)
                        {
                            //Can't set all the bit at a time 
                            if (DemoModeSplitScreen_Value)
                            {
                                SMMVideo_.demoModeFeature.DemoModeMode.Requested = 0x01;
                            }
                            else if (DemoModeEnhanceVideoOn_Value)
                            {
                                SMMVideo_.demoModeFeature.DemoModeMode.Requested = 0x02;
                            }
                            else if (DemoModeEnhanceVideoOff_Value)
                            {
                                SMMVideo_.demoModeFeature.DemoModeMode.Requested = 0x03;
                            }
                            else
                            {
                                // Bit 4 in both the available and supported sets means split
                                // screen can be used. Only then does a fresh enable start in split
                                // screen (1); otherwise it starts in mode 3.
                                if (((int)SMMVideo_.demoModeFeature.DemoModeAvailable_Set.Current & 4) == 0x04 && ((int)SMMVideo_.demoModeFeature.DemoModeSupported_Set.Current & 4) == 0x04)
                                {
                                    SMMVideo_.demoModeFeature.DemoModeMode.Requested = 0x01;
                                }
                                else
                                {
                                    SMMVideo_.demoModeFeature.DemoModeMode.Requested = 0x03;
                                }
                            }
                            //Storing the actual mode in variable will helps to get the original value. ex: if Freez+Normal+Enhacne the original values becomes 0x07, So LANLETRADeamonInternal driver gives modeNotSupport so to avoid this conflict we are taking the data from the class variables.
                            DemoMode_SelectedIndex = SMMVideo_.demoModeFeature.DemoModeMode.Requested;
                        }
                        else
                        {
                            // On disable, DemoMode_SelectedIndex is left untouched, so
                            // getDemoModeMode can still show the last chosen mode while the mode
                            // is 0.
                            SMMVideo_.demoModeFeature.DemoModeMode.Requested = 0x00;
                        }
                        // Put is sent both when enabling with a chosen mode and when disabling
                        // with mode 0.
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("DemoMode_IsChecked");
                    }
                }
            }
        }

        public Visibility DemoModeSplitScreen_Visibility
        {
            get
            {
                var demoModeSplitScreenVisibility = Visibility.Collapsed;
                // Split screen is offered only when the driver reports bit 4 in the supported set.
                // It is enabled only when that bit is also in the available set and demo mode is
                // on.
                if ((DemoMode_Visibility == Visibility.Visible) && ((int)SMMVideo_.demoModeFeature.DemoModeSupported_Set.Current & 4) == 0x04)
                {
                    demoModeSplitScreenVisibility = Visibility.Visible;
                }

                return demoModeSplitScreenVisibility;
            }
        }

        /// <summary>
        /// Reads false whenever demo mode is unchecked, so split screen can be picked only while
        /// demo mode is on.
        /// </summary>
        public Boolean DemoModeSplitScreen_IsEnabled
        {
            get
            {
                var demoModeSplitScreenIsEnabled = false;
                if (DemoMode_IsChecked == true)
                {
                    demoModeSplitScreenIsEnabled = (((int)SMMVideo_.demoModeFeature.DemoModeAvailable_Set.Current & 4) == 0x04) ? true : false;
                }

                return demoModeSplitScreenIsEnabled;
            }
        }

        /// <summary>
        /// Reads true when the stored mode is 1, or when the mode is 0 and 1 was the last choice.
        /// </summary>
        public Boolean DemoModeSplitScreen_Value
        {
            get
            {
                var demoModeSplitScreen_Value = false;
                if (DemoMode_Visibility == Visibility.Visible)
                {
                    demoModeSplitScreen_Value = getDemoModeMode(0x01);
                }

                return demoModeSplitScreen_Value;
            }

            set
            {
                // The mode is written and sent even while demo mode is off. Example: with
                // DemoModeState false, choosing split screen stores mode 1 and calls Put.
                if (value == true)
                {
                    // Clearing the other two radio buttons only raises refreshes, because their
                    // setters ignore false.
                    DemoModeEnhanceVideoOn_Value = false;
                    DemoModeEnhanceVideoOff_Value = false;

                    SMMVideo_.demoModeFeature.DemoModeMode.Requested = 0x01;
                    // The selection is remembered separately from the driver value. While demo
                    // mode is off, the radio buttons keep showing it.
                    DemoMode_SelectedIndex = 0x01;

                    if (0x01 == SMMVideo_.demoModeFeature.DemoModeMode.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("DemoModeSplitScreen_Value");
                    }
                }
                else
                {
                    OnPropertyChanged("DemoModeSplitScreen_Value");
                }
            }
        }

        /// <summary>
        /// Reads true for stored mode 2, or for mode 0 with 2 as the last choice.
        /// </summary>
        public Boolean DemoModeEnhanceVideoOn_Value
        {
            get
            {
                var demoModeEnhanceVideoOn_Value = false;
                if (DemoMode_Visibility == Visibility.Visible)
                {
                    demoModeEnhanceVideoOn_Value = getDemoModeMode(0x02);
                }

                return demoModeEnhanceVideoOn_Value;
            }

            set
            {
                if (value == true)
                {
                    // Passing false only raises refreshes on the other two radio buttons, so no
                    // other mode is written.
                    DemoModeEnhanceVideoOff_Value = false;
                    DemoModeSplitScreen_Value = false;

                    SMMVideo_.demoModeFeature.DemoModeMode.Requested = 0x02;
                    DemoMode_SelectedIndex = 0x02;

                    if (0x02 == SMMVideo_.demoModeFeature.DemoModeMode.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("DemoModeEnhanceVideoOn_Value");
                    }
                }
                else
                {
                    OnPropertyChanged("DemoModeEnhanceVideoOn_Value");
                }
            }
        }

        /// <summary>
        /// Reads true for stored mode 3, or for mode 0 with 3 as the last choice.
        /// </summary>
        public Boolean DemoModeEnhanceVideoOff_Value
        {
            get
            {
                var demoModeEnhanceVideoOff_Value = false;
                if (DemoMode_Visibility == Visibility.Visible)
                {
                    demoModeEnhanceVideoOff_Value = getDemoModeMode(0x03);
                }

                return demoModeEnhanceVideoOff_Value;
            }

            set
            {
                if (value == true)
                {
                    // As in the other radio setters, the false assignments only raise refreshes.
                    // Only mode 3 is written below.
                    DemoModeEnhanceVideoOn_Value = false;
                    DemoModeSplitScreen_Value = false;

                    SMMVideo_.demoModeFeature.DemoModeMode.Requested = 0x03;
                    DemoMode_SelectedIndex = 0x03;

                    if (0x03 == SMMVideo_.demoModeFeature.DemoModeMode.Requested)
                    {
                        dBAspect.RegisterBlockGDQueryVideoValuesEvent();
                        Put(SMMVideo_);
                    }
                    else
                    {
                        OnPropertyChanged("DemoModeEnhanceVideoOff_Value");
                    }
                }
                else
                {
                    OnPropertyChanged("DemoModeEnhanceVideoOff_Value");
                }
            }
        }

        /// <summary>
        /// Reads SMMVideo_ without a null test, so the three radio getters that call it need data
        /// whenever demo mode is visible.
        /// </summary>
        private bool getDemoModeMode(int demoMode)
        {
            bool retValue = false;
            // A mode counts as selected if it is the requested one, or if demo mode is off (0) and
            // it was the last remembered choice.
            if (SMMVideo_.demoModeFeature.DemoModeMode.Requested == demoMode)
            {
                retValue = true;
            }
            else if (SMMVideo_.demoModeFeature.DemoModeMode.Requested == 0x00 && DemoMode_SelectedIndex == demoMode)
            {
                retValue = true;
            }
            return retValue;
        }

        #endregion

        #region FeatureCollection
        /// <summary>
        /// Returns null until a LoadFeatureData call has found a feature list.
        /// </summary>
        public Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection
        {
            get
            {
                return FeatureCollection_;
            }
        }

        /// <summary>
        /// Reads false with no data, so before PopulateAspect no group is collapsed for end users.
        /// </summary>
        public bool isForOtherSettings
        {
            get
            {
                bool isOtherSettings = false;
                // True for an end user on an active aspect. In that case the overlay, advanced
                // colour, basic quality and theater groups are collapsed.
                if ((SMMVideo_ != null) && (SMMVideo_.Active) && (DBUI.IDBForm.UserType == UserType.EndUser))
                {
                    isOtherSettings = true;
                }

                return isOtherSettings;
            }
        }

        /// <summary>
        /// Called only from PopulateAspect after SMMVideo_ is known to be non-null. Any exception
        /// is logged here, so PopulateAspect still assigns the statics that follow.
        /// </summary>
        private void LoadFeatureData()
        {
            try
            {
                // Feature entries are read by integer key from 0 to Count - 1, so the driver list
                // must use contiguous keys from 0. A missing key throws, and the catch below logs
                // it.
                Dictionary<int, Video_Feature> tempList = SMMVideo_.videoFeatureList;
                if (tempList != null)
                {
                    // Groups are built into a fresh dictionary first, so a failure part way leaves
                    // FeatureCollection_ as it was before this load.
                    Dictionary<int, ObservableCollection<DBVideoPageViewModel>> tempDictory = new Dictionary<int, ObservableCollection<DBVideoPageViewModel>>();
                    // Strings are rebuilt on each load, and the new dictionary replaces the static
                    // one set in PopulateAspect.
                    Strings_ = new Dictionary<string, string>();
                    for (int i = 0; i < tempList.Count; i++)
                    {
                        Video_Feature vFeature = tempList[i];
                        // Entries without both caps and values are skipped, both for strings and
                        // for grouping.
                        if ((vFeature.CapsControl != null) && (vFeature.ValuesControl != null)) 
                        {
                            // Strings are loaded for every feature that has both controls,
                            // including those that only join a group built earlier.
                            LoadLocalizationStrings(vFeature.CapsControl.Current.FeatureName);
                            int visualID = vFeature.CapsControl.Current.VisualID_;
                            // A group is built only for the first feature seen with each VisualID.
                            // GetCollectionForVID then collects all features sharing that ID in
                            // key order.
                            if (!tempDictory.ContainsKey(visualID))
                            {
                                ObservableCollection<DBVideoPageViewModel> vGroup = new ObservableCollection<DBVideoPageViewModel>();
                                // Each new VisualID rescans the whole list. Example: 10 features
                                // with 10 distinct IDs read 100 entries in total.
                                GetCollectionForVID(visualID, tempList, ref vGroup);
                                tempDictory.Add(visualID, vGroup);
                            }
                        }
                    }
                    // The first load keeps the new dictionary. Later loads update existing
                    // collections in place, so bound views keep their collection instances.
                    if (FeatureCollection_ == null)
                    {
                        // The first load hands the new dictionary over directly, and later loads
                        // update it in place.
                        FeatureCollection_ = tempDictory;
                    }
                    else
                    {
                        // Only keys found in the new load are visited. A VisualID that disappears
                        // keeps its old collection.
                        foreach(int key in tempDictory.Keys)
                        {
                            ObservableCollection<DBVideoPageViewModel> updatedFeature = tempDictory[key];
                            if(updatedFeature != null)
                            {
                                for(int i=0; i< updatedFeature.Count ; i++)
                                {
                                    // The update pairs features by position, which relies on each
                                    // group having the same keys and order as the first load. A
                                    // new VisualID, or a longer group, throws and is logged, and
                                    // the rest of the update is skipped.
                                    if(!updatedFeature[i].Equals(FeatureCollection_[key][i]))
                                    {
                                        // Items are replaced only when Equals reports a
                                        // difference, so unchanged entries do not raise collection
                                        // change notifications.
                                        FeatureCollection_[key][i] = updatedFeature[i];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Called once per feature with both controls. A repeated feature name makes the first Add
        /// throw, which the outer catch logs.
        /// </summary>
        private void LoadLocalizationStrings(string mmKeyName)
        {
            try
            {
                //Get Current culture strings from Resource File
                if (Strings_ != null && !string.IsNullOrEmpty(mmKeyName))
                {
                    // Keys are the upper-cased feature name plus a suffix. Example: "denoise"
                    // looks up DENOISE_NAME, DENOISE_CONTROL, DENOISE_CONTROL_TT, DENOISE_ADJUST
                    // and DENOISE_ADJUST_TT.
                    string currentKeyName = mmKeyName.ToUpper();
                    string keyString = currentKeyName + "_NAME";
                    string Value;
                    try
                    {
                        // The lookup is treated as throwing when the key is absent. The catch then
                        // substitutes the raw feature name.
                        Value = Localization.GetLocalizedString(typeof(MMVideo), keyString);
                    }
                    catch
                    {
                        // A missing name or control string falls back to the raw feature name, so
                        // these two keys are always present for a named feature.
                        Value = mmKeyName;
                    }
                    // Add throws on a key already present, for example when two features share a
                    // name. The outer catch logs it, and the remaining keys for that name are not
                    // added.
                    Strings_.Add(keyString, Value);
                    keyString = currentKeyName + "_CONTROL";
                    try
                    {
                        Value = Localization.GetLocalizedString(typeof(MMVideo), keyString);
                    }
                    catch
                    {
                        Value = mmKeyName;
                    }
                    // Both _NAME and _CONTROL are always added for a named feature, either
                    // localized or as the raw name.
                    Strings_.Add(keyString, Value);

                    keyString = currentKeyName + "_CONTROL_TT";
                    try
                    {
                        Value = Localization.GetLocalizedString(typeof(MMVideo), keyString);
                        // Tooltip and adjust strings are added only when found, so readers must
                        // check for these keys.
                        Strings_.Add(keyString, Value);
                    }
                    catch { };

                    keyString = currentKeyName + "_ADJUST";
                    try
                    {
                        Value = Localization.GetLocalizedString(typeof(MMVideo), keyString);
                        Strings_.Add(keyString, Value);
                    }
                    catch { };

                    keyString = currentKeyName + "_ADJUST_TT";
                    try
                    {
                        Value = Localization.GetLocalizedString(typeof(MMVideo), keyString);
                        Strings_.Add(keyString, Value);
                    }
                    catch { };
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Adds to the caller's collection. The ref parameter is only ever used for Add here.
        /// </summary>
        private void GetCollectionForVID(int visualID, Dictionary<int, Video_Feature> dataContext, ref ObservableCollection<DBVideoPageViewModel> VisualGroup)
        {
            // Like LoadFeatureData, this reads keys 0 to Count - 1, so the list must have
            // contiguous keys from 0.
            for (int i = 0; i < dataContext.Count; i++)
            {
                Video_Feature vFeature = dataContext[i];
                if ((vFeature.CapsControl != null) && (vFeature.ValuesControl != null) && (vFeature.CapsControl.Current.VisualID_ == visualID))
                {
                    FeatureCaps fCaps = vFeature.CapsControl.Current;
                    // Values come from Requested, so the feature views start from what the page
                    // last requested.
                    FeatureValues fValues = vFeature.ValuesControl.Requested;

                    // Each view model is built from the caps as reported and the values as
                    // requested, not the driver's current values.
                    DBVideoPageViewModel vf = new DBVideoPageViewModel(fCaps.FeatureName, fCaps.GroupID_, fCaps.PageID_, fCaps.VisualID_, fCaps.FeatureMask_, fCaps.FeatureProperties_, fCaps.ControlType_, fCaps.ControlStyle_, fCaps.AdjustmentType_, fCaps.AdjustmentStyle_, fCaps.IMin_, fCaps.IMax_, fCaps.IStep_, fCaps.IDefault_, fCaps.FMin_, fCaps.FMax_, fCaps.FStep_, fCaps.FDefault_, fCaps.BDefault_, fCaps.EnumMask_, fValues.BCurrent, fValues.ICurrent, fValues.FCurrent, fValues.EnumStates);

                    // Features with the same key name are added once per group; the first
                    // occurrence wins.
                    if (!Contains(VisualGroup, vf)) VisualGroup.Add(vf);
                }
            }
        }

        /// <summary>
        /// Uses ordinal string Equals, so two key names differing only in case are both kept. Any
        /// exception is logged and counts as not contained.
        /// </summary>
        private bool Contains(ObservableCollection<DBVideoPageViewModel> VisualGroup, DBVideoPageViewModel dbvf)
        {
            bool retVal = false;
            try
            {
                foreach (DBVideoPageViewModel vg in VisualGroup)
                {
                    // An entry with an empty key name never matches, so features without a key
                    // name are never treated as duplicates.
                    if (!string.IsNullOrEmpty(vg.FeatureKeyName_) && (vg.FeatureKeyName_.Equals(dbvf.FeatureKeyName_)))
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }

            return retVal;
        }
        #endregion
    }
    #endregion
}
