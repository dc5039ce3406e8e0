/*
 * Builds and drives the graphics settings group of the StartNow page. It decides which quick
 * settings the system can show: a wireless display link, video options, VariBright, 3D quality and
 * HDMI scaling. The static Supported check can run before any page exists. The constructor then
 * wires the commands, counts GPUs and calls PopulateViewModel, which runs again on every caste
 * ValueUpdated notification and stores in the view model the adapter or display aspect each
 * setting came from. The setting handlers and the SetDefaultsFor helpers use that stored source:
 * they set Requested values, call IAspect.Put, then IComponent.Apply, and they do nothing while
 * Populating_ is true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;//For MOM.
using VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using System.IO;
using System.Diagnostics;

namespace VELVIVEX.CLI.Component.StartNow
{
    /// <summary>
    /// Page controller for the graphics group, built on BaseViewModelController with a
    /// GraphicsViewModel. Its per-feature instance flags only move from false to true across
    /// populations; VariBright can drop back to false only within the same call. As a result, once
    /// one adapter has supplied a feature, later adapters and later notifications are not searched
    /// for that feature again.
    /// </summary>
    [Serializable]
    class GraphicsViewModelController : BaseViewModelController<GraphicsViewModel>, IStartNowPageController
    {
        /// <summary>
        /// Feature names passed to GetVideoFeatureID on the MMVideo aspect; FindVideoFeature treats
        /// a negative ID as a feature the aspect lacks.
        /// </summary>
        private const string Feature_BSAllFeatures = "BSAllFeatures";
        private static readonly string SV_FEAT_NAME = "CameraShake";
        private static readonly string ENABLE_DX11VQ_FEAT_NAME = "VQOnDX11";
        private static readonly string WIRELESS_SELECTED_VIEW = "WirelessSelectedView";
        /// <summary>
        /// Path segments for Settings.WriteSetting in LaunchAWD_Command_Execute.
        /// DASHBOARD_COMPONENT_PREFIX below is the path IsCCCInstalled scans for an entry named
        /// DASHBOARD.
        /// </summary>
        private static readonly string[] DASHBOARD_REGISTRY_PREFIX = new string[] { "Dashboard", SGraphicsCaste.CasteName, SWirelessDisplay.AspectName };
        private static readonly string[] DASHBOARD_COMPONENT_PREFIX = new string[] { "MOM", "Components" };
        private static readonly string DASHBOARD = "Dashboard";
        /// <summary>
        /// Package whose Location is the base for both the preview video and MMLoadDrv.exe.
        /// </summary>
        private static readonly string Core_Static_Name = "Core-Static";
        private static readonly string Preview_Name = "PreviewApp.mp4";

        /// <summary>
        /// Last caste value received through IGC_ValueUpdated.
        /// </summary>
        private SCCAA SCCAA_;
        private StartNowMainViewModelController MainController_;
        private SGraphicsCaste SGC_;
        /// <summary>
        /// True only while PopulateViewModel runs. Each setting handler and SetDefaultsFor helper
        /// checks it and returns without writing, so view-model values set during population are
        /// not pushed back to the aspects.
        /// </summary>
        private bool Populating_;

        // To launch load driver application
        Process loadDrvProcess;
        /// <summary>
        /// Per-feature flags set by PopulateViewModel; they feed IsSupported_ and stop a feature
        /// from being populated again once an adapter supplied it. scalingOptionsSupported is the
        /// exception: it is cleared after each adapter, and the lasting record is
        /// scalingOptionsSupportedList.
        /// </summary>
        bool awdVisible;
        bool videoSettingsSupported;
        bool variBrightSupported;
        bool gamingSettingsSupported;
        bool scalingOptionsSupported;
        /// <summary>
        /// Maps an adapter index to true for each adapter on which PopulateUnderscanOverscan found
        /// a usable HDMI scaling range. It is never cleared, so Count is the number of distinct
        /// adapters seen so far; exactly one entry lets scaling count towards IsSupported_.
        /// </summary>
        private Dictionary<int, bool> scalingOptionsSupportedList = new Dictionary<int, bool>();
        /// <summary>
        /// Static so the static Supported check can read it. It holds the count last computed by an
        /// instance through GetNumofGPUs and is 0 until then, in which case every NumOfGPUs_ == 1
        /// test fails.
        /// </summary>
        static int NumOfGPUs_ = 0;
        
        /// <summary>
        /// Starts true, is recomputed at the end of every population, and is forced false by the
        /// constructor when no graphics caste is given.
        /// </summary>
        private bool IsSupported_ = true;

        /// <summary>
        /// Gets a value indicating whether Dashboard is installed.
        /// </summary>
        private static bool IsCCCInstalled
        {
            get
            {
                // Scans the setting names under MOM/Components for one equal to DASHBOARD,
                // ignoring case, so "dashboard" also matches. A null or empty result means not
                // installed, and the first match ends the loop.
                bool instaled = false;
                RegistrySetting[] settings = Settings.ReadSettings(DASHBOARD_COMPONENT_PREFIX);
                if (null != settings && settings.Length > 0)
                {
                    foreach (RegistrySetting setting in settings)
                    {
                        if (setting.Name.Equals(DASHBOARD, StringComparison.InvariantCultureIgnoreCase))
                        {
                            instaled = true;
                            break;
                        }
                    }
                }
                return instaled;
            }
        }

        #region Public methods

        /// <summary>
        /// This method will be called to know whether the StartNow page is necessary to display.
        /// </summary>
        /// <param name="iRuntime"></param>
        /// <returns></returns>
        public static bool Supported(IComponent iRuntime)
        {
            // Walks the caste's adapters and returns true at the first active SGraphicsAdapter
            // offering any one setting the page can show. Inactive or non-graphics adapters are
            // skipped, and a missing caste gives false.
            bool result = false;
            var sGC = iRuntime.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
            if (sGC != null)
            {
                SAdapter[] sAs = sGC.ICaste.GetSAdapters();
                foreach (SAdapter sa in sAs)
                {
                    SGraphicsAdapter sGA = sa as SGraphicsAdapter;
                    if (sGA != null && sGA.Active)
                    {
                        SWirelessDisplay sWD;
                        // This check needs only a visible wireless display aspect;
                        // PopulateViewModel additionally requires IsCCCInstalled before it shows
                        // the link.
                        if ((sWD = sGA.IAdapter.GetSAspect(SWirelessDisplay.AspectName) as SWirelessDisplay) != null && sWD.VisibleToPRIRETIA)
                        {
                            result = true;
                            break;
                        }
                        else if (NumOfGPUs_ == 1 && VideoSettingsSupportExists(sGA))
                        {
                            // Reached only when exactly one GPU was counted; the 3D check below
                            // carries the same condition.
                            result = true;
                            break;
                        }

                        SPowerPlayDPPE v;
                        // Same PowerPlayDPPE option 2 test that PopulateVariBrightVM starts with,
                        // but without its version and slider-range checks.
                        if ((v = sGA.IAdapter.GetSAspect("PowerPlayDPPE") as SPowerPlayDPPE) != null && v.VisibleToPRIRETIA && v.Options[2].Usability.Supported)
                        {
                            result = true;
                            break;
                        }
                        SRadeon3D s;
                        if (NumOfGPUs_ == 1 && (s = sGA.IAdapter.GetSAspect(SRadeon3D.AspectName) as SRadeon3D) != null && s.VisibleToPRIRETIA && s.Main.VisibleToPRIRETIA)
                        {
                            result = true;
                            break;
                        }
                        SDeviceDFP sd;
                        // Uses the plain SDeviceDFP aspect name, whereas PopulateUnderscanOverscan
                        // looks up one DFP aspect per display by appending a dot and the display
                        // index.
                        if ((sd = sGA.IAdapter.GetSAspect(SDeviceDFP.AspectName) as SDeviceDFP) != null && sd.VisibleToPRIRETIA && sd.UnderscanScaling.VisibleToPRIRETIA)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Side-effect-free counterpart of PopulateVideoSettings for the static Supported check. It
        /// returns true if steady video or the battery feature is a visible boolean feature, if the
        /// main preset feature is visible, or if the demo capability is reported.
        /// </summary>
        private static bool VideoSettingsSupportExists(SGraphicsAdapter sGA)
        {
            SMMVideo sMMVideo;
            //video settings existence check
            if ((sMMVideo = sGA.IAdapter.GetSAspect("MMVideo") as SMMVideo) != null && sMMVideo.VisibleToPRIRETIA)
            {
                Video_Feature mmrFeature;
                // A feature missing from videoFeatureList is treated as absent (null).
                mmrFeature = FindVideoFeature(sMMVideo, SV_FEAT_NAME);
                if (mmrFeature != null && mmrFeature.VisibleToPRIRETIA && IsBooleanMMRFeature(mmrFeature))
                {
                    return true;
                }

                mmrFeature = FindVideoFeature(sMMVideo, Feature_BSAllFeatures);
                if (mmrFeature != null && mmrFeature.VisibleToPRIRETIA && IsBooleanMMRFeature(mmrFeature))
                {
                    return true;
                }

                if (sMMVideo.mainSetFeature.VisibleToPRIRETIA)
                {
                    return true;
                }

                // Bitwise test that holds only when every bit of DemoSupported is set in Current.
                if((sMMVideo.demoModeFeature.DemoModeSupported_Set.Current & VIDEOCAPS_GENERIC.DemoSupported) == VIDEOCAPS_GENERIC.DemoSupported)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Order matters here. NumOfGPUs_ is computed before PopulateViewModel, which reads it to
        /// gate the video and 3D sections, and all commands exist before population fills the bound
        /// properties. With a null caste, nothing is wired and the group is collapsed.
        /// </summary>
        public GraphicsViewModelController(StartNowMainViewModelController parent, SGraphicsCaste sGC)
            : base(new GraphicsViewModel(), "GraphicsViewModelController", null)
        {
            //Setting parent
            MainController_ = parent;        
            SGC_ = sGC;
            // A failed subscription is only logged. Construction continues, so the page still
            // populates once but does not refresh on caste updates.
            try
            {
                if (SGC_ != null)
                {
                    // Subscribe for the notification.
                    SGC_.ICaste.ValueUpdated += IGC_ValueUpdated;
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }

            if (SGC_ != null)
            {
                //Calculating no. of GPUs
                NumOfGPUs_ = GetNumofGPUs();
                #region Commands
                //Commands
                ViewModel.Video_SteadyVideo_Command = new RelayCommand(Video_SteadyVideo_Command_Execute);
                ViewModel.Video_SteadyVideo_Hyperlink_Command = new RelayCommand(Video_SteadyVideo_Hyperlink_Command_Execute);
                ViewModel.Video_BatteryMode_Command = new RelayCommand(Video_BatteryMode_Command_Execute);
                ViewModel.Video_ColorPresets_Command = new RelayCommand(Video_ColorPresets_Command_Execute);
                ViewModel.Video_ColorPresets_ValueChanged = new RelayCommand(Video_ColorPresets_ValueChanged_Execute);
                ViewModel.Video_DemoMode_Command = new RelayCommand(Video_DemoMode_Command_Execute);

                ViewModel.Display_VariBright_Command = new RelayCommand(Display_VariBright_Command_Execute);
                ViewModel.SliderVariBright_ValueChanged_Command = new RelayCommand(SliderVariBright_ValueChanged_Execute);

                ViewModel.Display_Scaling_Command = new RelayCommand(Display_Scaling_Command_Execute);                
                ViewModel.SliderScaling_ValueChanged_Command = new RelayCommand(SliderScaling_ValueChanged_Execute);

                ViewModel.WD_Configure_Command = new RelayCommand(LaunchAWD_Command_Execute);

                ViewModel.GamingSettings_Command = new RelayCommand(GamingSettings_Command_Execute);
                ViewModel.Gaming_QualityPref_ValueChanged = new RelayCommand(Gaming_QualityPref_ValueChanged_Execute);

                #endregion
                // Stays false until DoDestroy sets it to true.
                ViewModel.CanStopPreview = false;

                PackageInfo package = Settings.ReadPackage(Core_Static_Name);
                // Location is joined to the file name by plain concatenation, so it must already
                // end with a path separator.
                ViewModel.MediaSource = new Uri(package.Location + Preview_Name);

                // First population; later ones come from IGC_ValueUpdated.
                PopulateViewModel();
            }
            else
            {
                // Without a caste the group is hidden and IsSupported reports false; no commands
                // are created in this case.
                ViewModel.GroupSettingVisibility = Visibility.Collapsed;
                IsSupported_ = false;
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Unsubscribes before stopping MMLoadDrv. PopulateViewModel starts the process whenever
        /// video settings are supported and loadDrvProcess is null, so a notification arriving
        /// after KillLoadDriverApp clears the field could otherwise start it again.
        /// </summary>
        protected override void DoDestroy()
        {
            if (SGC_ != null)
            {
                // UnSubscribe for the notification.
                SGC_.ICaste.ValueUpdated -= IGC_ValueUpdated;
                ViewModel.CanStopPreview = true;

                // Killing MMloadDrv before closing
                KillLoadDriverApp();
            }
        }
        #endregion

        #region Local Members

        /// <summary>
        /// Gets the page description.
        /// </summary>
        public string PageDescription { get { return "No Need for description"; } }

        /// <summary>
        /// Reports the result of the last population, not the static Supported check.
        /// </summary>
        public bool IsSupported
        {
            get { return IsSupported_; }
        }

        /// <summary>
        /// Called when an IGraphicsCaste was updated.
        /// We're subscribed for notifications.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="newSCCAA"></param>
        private void IGC_ValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // Replaces the cached caste with the notified object, recounts the shared static GPU
            // count, then repopulates from the new adapters.
            SCCAA_ = newSCCAA;
            SGC_ = newSCCAA as SGraphicsCaste;
            NumOfGPUs_ = GetNumofGPUs();
            PopulateViewModel();
        }

        /// <summary>
        /// Method to update the viewModel based on the active graphics adapters.
        /// </summary>
        private void PopulateViewModel()
        {
            // Re-entrancy guard: a nested call made while populating returns at once without
            // touching the view model.
            if (!Populating_)
            {
                Populating_ = true;
                if (SGC_ != null)
                {

                    // Each active SGraphicsAdapter is offered to every feature in turn. A feature
                    // whose flag is already true is skipped, so the first qualifying adapter wins
                    // and is stored in the view model for the command handlers.
                    SAdapter[] sAs = SGC_.ICaste.GetSAdapters();
                    foreach (SAdapter sa in sAs)
                    {
                        SGraphicsAdapter sGA = sa as SGraphicsAdapter;
                        if (sGA != null && sGA.Active)
                        {
                            // AWD
                            if (!awdVisible)
                            {
                                SWirelessDisplay sWD;
                                // The link needs a visible wireless display aspect and a
                                // registered Dashboard component; IsCCCInstalled reads the
                                // settings again on every evaluation.
                                if ((sWD = sGA.IAdapter.GetSAspect(SWirelessDisplay.AspectName) as SWirelessDisplay) != null && sWD.VisibleToPRIRETIA && IsCCCInstalled)
                                {
                                    awdVisible = true;
                                    ViewModel.WD_ConfigLink_Visibility = Visibility.Visible;
                                }
                            }
                            //Video settings
                            if (NumOfGPUs_ == 1 && !videoSettingsSupported)
                            {
                                // Video settings are considered only on a single-GPU system.
                                // PopulateVideoSettings sets the flag through ref when it shows
                                // any video row.
                                PopulateVideoSettings(sGA, ref videoSettingsSupported);
                                if (videoSettingsSupported)
                                {
                                    ViewModel.SMMVideoGraphicsAdapter = sGA;
                                }
                            }
                            //VariBright
                            if (!variBrightSupported)
                            {
                                // VariBright has no GPU-count condition, so any active adapter may
                                // supply it.
                                PopulateVariBrightVM(sGA, ref variBrightSupported);
                                if (variBrightSupported)
                                {
                                    ViewModel.SVariBrightGraphicsAdapter = sGA;
                                }
                            }
                            //3D Settings
                            if (NumOfGPUs_ == 1 && !gamingSettingsSupported)
                            {
                                Populate3DSettingsVM(sGA, ref gamingSettingsSupported);
                                if (gamingSettingsSupported)
                                {
                                    ViewModel.S3DSettingsGraphicsAdapter = sGA;
                                }
                            }
                            //Underscan/Overscan
                            PopulateUnderscanOverscan(sGA, ref scalingOptionsSupported, ref scalingOptionsSupportedList);
                            // Scaling runs for every active adapter, and the flag is reset right
                            // after use so it reports only the current adapter. Example: with two
                            // GPUs and HDMI scaling on adapters 0 and 1, the list reaches two
                            // entries and the row is collapsed. On one adapter the row stays as
                            // PopulateUnderscanOverscan set it.
                            if (scalingOptionsSupported)
                            {
                                scalingOptionsSupported = false;
                                if (NumOfGPUs_ > 1 && scalingOptionsSupportedList.Count > 1)
                                {
                                    ViewModel.Display_Scaling_Visibility = Visibility.Collapsed;
                                }
                            }
                        }
                    }
                }
                // Scaling counts only when scalingOptionsSupportedList has exactly one entry; with
                // two or more entries the other flags alone decide.
                IsSupported_ = awdVisible || videoSettingsSupported || variBrightSupported || gamingSettingsSupported || scalingOptionsSupportedList.Count == 1;
                if (IsSupported_)
                {
                    ViewModel.GroupSettingVisibility = Visibility.Visible;
                }
                else
                {
                    ViewModel.GroupSettingVisibility = Visibility.Collapsed;
                }
                // MMLoadDrv is started once video settings are found and no process is tracked.
                // LaunchMMLoadDrvProcess checks the field again and also requires the executable
                // to exist.
                if (videoSettingsSupported && loadDrvProcess == null)
                {
                    LaunchMMLoadDrvProcess();
                }
                Populating_ = false;
            }
        }

        /// <summary>
        /// Shows VariBright only when PowerPlayDPPE option 2 is supported, its version is at least
        /// 2 and the device slider range is consistent. Example: min 0, max 100, step 10 and
        /// requested 40 passes. Min 100 with max 100, a step of 0, or a requested value of 120
        /// collapses the row and clears the flag.
        /// </summary>
        private void PopulateVariBrightVM(SGraphicsAdapter sGA, ref bool variBrightsupported)
        {
            SPowerPlayDPPE powerPlaySRad3D;
            if ((powerPlaySRad3D = sGA.IAdapter.GetSAspect("PowerPlayDPPE") as SPowerPlayDPPE) != null && powerPlaySRad3D.VisibleToPRIRETIA &&
            (powerPlaySRad3D.Options[2].Usability.Supported))
            {
                // Collapsed first, so any path that fails a later check leaves the row hidden; the
                // checkbox state below is still copied.
                ViewModel.Display_VariBright_Visibility = Visibility.Collapsed;

                // VariBright
                ViewModel.Display_VariBright_IsChecked = powerPlaySRad3D.Options[2].OptionEnabled.Requested;
                // Version 2 or higher is required before the slider values are read.
                bool isSelectable = (2 <= powerPlaySRad3D.Options[2].OptionVersion.Current) ? true : false;
                if (isSelectable)
                {
                    variBrightsupported = true;
                    ViewModel.Display_VariBright_Visibility = Visibility.Visible;
                    ViewModel.SliderVariBright_Min = powerPlaySRad3D.Options[2].OptionLevel.Device_MIN_VALUE;
                    ViewModel.SliderVariBright_Max = powerPlaySRad3D.Options[2].OptionLevel.Device_MAX_VALUE;
                    ViewModel.SliderVariBright_Step = powerPlaySRad3D.Options[2].OptionLevel.Step;
                    ViewModel.SliderVariBright_Value = powerPlaySRad3D.Options[2].OptionLevel.Requested;
                    if ((ViewModel.SliderVariBright_Min >= ViewModel.SliderVariBright_Max) ||
                        (ViewModel.SliderVariBright_Step <= 0) ||
                        (ViewModel.SliderVariBright_Value < ViewModel.SliderVariBright_Min) ||
                        (ViewModel.SliderVariBright_Value > ViewModel.SliderVariBright_Max))
                    {
                        variBrightsupported = false;
                        ViewModel.Display_VariBright_Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the gaming row when the SRadeon3D aspect and its Main setting are visible, and
        /// maps the requested quality to a list index.
        /// </summary>
        private void Populate3DSettingsVM(SGraphicsAdapter sGA, ref bool gamingSettingsSupported)
        {
            SRadeon3D sRad3D;
            if ((sRad3D = sGA.IAdapter.GetSAspect(SRadeon3D.AspectName) as SRadeon3D) != null && sRad3D.VisibleToPRIRETIA && sRad3D.Main.VisibleToPRIRETIA)
            {
                gamingSettingsSupported  = true;
                ViewModel.GamingSettingsVisibility = Visibility.Visible;
                
                //load quality prefs
                if (ViewModel.AvailableQualityPrefList.Count == 0)
                {
                    // Filled only while the list is empty, so repeated populations keep the same
                    // bound collection. The order here fixes the index-to-value mapping that the
                    // handlers use as index + 1.
                    ObservableCollection<string> availableQualityPref = new ObservableCollection<string>();
                    availableQualityPref.Add(Radeon3D.OptimalPerformance);
                    availableQualityPref.Add(Radeon3D.HighPerformance);
                    availableQualityPref.Add(Radeon3D.Balanced);
                    availableQualityPref.Add(Radeon3D.HighQuality);
                    availableQualityPref.Add(Radeon3D.OptimalQuality);
                    ViewModel.AvailableQualityPrefList = availableQualityPref;
                }

                //load current settings
                if (sRad3D.Main.Control.Requested != 0)
                {
                    // A nonzero request checks the box and selects index Requested - 1; for
                    // example, Requested 3 selects index 2, the third entry (Balanced). A zero
                    // request unchecks the box and leaves the selected index unchanged.
                    ViewModel.GamingSettings_IsChecked = true;
                    //Enum for quality preferences: Performance = 0, Default, Quality - but for list we will have start from 0;
                    ViewModel.SelectedQualityPrefIndex = (int)sRad3D.Main.Control.Requested - 1;
                }
                else
                    ViewModel.GamingSettings_IsChecked = false;
            }
        }

        /// <summary>
        /// Looks for a connected HDMI display on the adapter whose per-display DFP aspect has
        /// visible underscan scaling with a positive maximum and step. The aspect name is the DFP
        /// aspect name, a dot and the display index, so index 2 ends in ".2". A usable display
        /// fills the slider and records the adapter, unless the adapter is already recorded, in
        /// which case only the flag is set.
        /// </summary>
        private void PopulateUnderscanOverscan(SGraphicsAdapter sGA, ref bool scalingOptionsSupported, ref Dictionary<int, bool> scalingOptionsSupportedList)
        {
            ReadOnlyCollection<DisplayInfo> displayInfo = sGA.DisplaysManagerInfo.GetAvailableDisplays();
            for (int i = 0; i < displayInfo.Count; i++)
            {
                DisplayInfo displaysInfo = displayInfo[i];
                int displayIndex = displaysInfo.DisplayIndex;
                // Only HDMI outputs whose DisplayStatus is true are considered; other displays are
                // skipped without an aspect lookup.
                if (displaysInfo.DisplayOutputType == (int)OutputType.HDMI && displaysInfo.DisplayStatus)
                {
                    SDeviceDFP sDevDFP;
                    if ((sDevDFP = sGA.IAdapter.GetSAspect(SDeviceDFP.AspectName + "." + displayIndex.ToString()) as SDeviceDFP) != null && sDevDFP.VisibleToPRIRETIA)
                    {
                        if (sDevDFP.UnderscanScaling.VisibleToPRIRETIA)
                        {
                            // The row becomes visible whenever scaling is visible; if the range
                            // below proves unusable, it is shown disabled.
                            ViewModel.Display_Scaling_Visibility = Visibility.Visible;
                            if (sDevDFP.UnderscanScaling.UnderscanScaling.Current.UnderscanMax > 0 &&
                            sDevDFP.UnderscanScaling.UnderscanScaling.Current.UnderscanStep > 0)
                            {
                                scalingOptionsSupported = true;

                                if (!scalingOptionsSupportedList.ContainsKey(displaysInfo.AdapterIndex))
                                {
                                    // Slider value and limits come from the Current underscan
                                    // values, not the Requested ones.
                                    ViewModel.Display_Scaling_Enabled = true;
                                    ViewModel.SHDMIScalingDisplay = sDevDFP;
                                    ViewModel.SliderScaling_Value = sDevDFP.UnderscanScaling.UnderscanScaling.Current.UnderscanCurrent;
                                    ViewModel.SliderScaling_Min = sDevDFP.UnderscanScaling.UnderscanScaling.Current.UnderscanMin;
                                    ViewModel.SliderScaling_Max = sDevDFP.UnderscanScaling.UnderscanScaling.Current.UnderscanMax;
                                    ViewModel.SliderScaling_Step = sDevDFP.UnderscanScaling.UnderscanScaling.Current.UnderscanStep;

                                    // Stores true under the adapter index. The ContainsKey check
                                    // above keeps Dictionary.Add from throwing when the same
                                    // adapter is populated again.
                                    scalingOptionsSupportedList.Add(displaysInfo.AdapterIndex, scalingOptionsSupported);
                                }
                            }
                            else
                            {
                                ViewModel.Display_Scaling_Enabled = false;
                            }
                        }
                        // Stops at the first display that set the flag; displays with an unusable
                        // range let the search continue.
                        if (scalingOptionsSupported)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills up to four video rows (steady video, battery mode, color presets and demo mode)
        /// from the adapter's MMVideo aspect. Each row is checked on its own, so any subset can
        /// appear, and the ref flag turns true when at least one row is shown.
        /// </summary>
        private void PopulateVideoSettings(SGraphicsAdapter sGA, ref bool videoSettingsSupported)
        {
            SMMVideo sMMVideo;
            if ((sMMVideo = sGA.IAdapter.GetSAspect("MMVideo") as SMMVideo) != null && sMMVideo.VisibleToPRIRETIA)
            {
                Video_Feature mmrFeature = FindVideoFeature(sMMVideo, SV_FEAT_NAME);
                if (mmrFeature != null && mmrFeature.VisibleToPRIRETIA)
                {
                    //video settings supported
                    if (IsBooleanMMRFeature(mmrFeature))
                    {
                        //we can show Video settings here
                        videoSettingsSupported = true;
                        ViewModel.Video_SteadyVideo_Visibility = Visibility.Visible;
                        ViewModel.Video_SteadyVideo_IsChecked = mmrFeature.ValuesControl.Requested.BCurrent; //overwrite value from the Feature.

                        ViewModel.Video_SteadyVideo_IconVisibility = Visibility.Collapsed; //Default icon info with ListBox
                        // Defaults to the no-dashboard text with the icon hidden; the VQOnDX11
                        // feature state below may show the icon and swap the text.
                        ViewModel.Video_SteadyVideo_IconText = AFM.SVIconTextWithoutCCC;

                        int vqOnDX11FeatID = sMMVideo.GetVideoFeatureID(ENABLE_DX11VQ_FEAT_NAME);
                        // The feature exists but is inactive: show the icon with the default text.
                        if (vqOnDX11FeatID != -1 && !sMMVideo.videoFeatureList[vqOnDX11FeatID].Active)
                        {
                            //Enable DX11VQ is not Active
                            ViewModel.Video_SteadyVideo_IconVisibility = Visibility.Visible;
                        }
                        else if (vqOnDX11FeatID != -1 && sMMVideo.videoFeatureList[vqOnDX11FeatID].Active && IsCCCInstalled)
                        {
                            //Enable DX11VQ is Active                            
                            FeatureValues enableDX11VQFeatVal = sMMVideo.videoFeatureList[vqOnDX11FeatID].ValuesControl.Requested;
                            // The text becomes a link only when the feature is active, the
                            // dashboard is registered and the feature's requested value is off.
                            if (!enableDX11VQFeatVal.BCurrent)
                            {
                                // CCC is installed and it is not set in CCC yet, we want to change the default text and add the link to CCC
                                ViewModel.Video_SteadyVideo_IconVisibility = Visibility.Visible;
                                // Each occurrence of "here" becomes a Hyperlink bound to
                                // Video_SteadyVideo_Hyperlink_Command. Then "%s" is replaced with
                                // the dashboard title, and "XXXX" with the quoted control name
                                // followed by a period.
                                string videoText = AFM.SVIconTextWithCCC.Replace("here", "<Hyperlink Command=\"{Binding Video_SteadyVideo_Hyperlink_Command}\" FontStretch=\"ExtraExpanded\" Foreground=\"White\">here</Hyperlink>");
                                ViewModel.Video_SteadyVideo_IconText = videoText.Replace("%s", Localization.Foundation.Private.Dashboard.CCCTitle).Replace("XXXX", "\"" + Localization.Foundation.Private.MMVideo.VQONDX11_CONTROL + "\".");
                            }
                        }
                    }
                }

                mmrFeature = FindVideoFeature(sMMVideo, Feature_BSAllFeatures);
                if (mmrFeature != null && mmrFeature.VisibleToPRIRETIA)
                {
                    //video settings supported
                    if (IsBooleanMMRFeature(mmrFeature))
                    {
                        //we can show Battery Mode Settings here
                        videoSettingsSupported = true;
                        ViewModel.Video_BatteryMode_Visibility = Visibility.Visible;
                        ViewModel.Video_BatteryMode_IsChecked = mmrFeature.ValuesControl.Requested.BCurrent; //overwrite value from the Feature.
                    }
                }

                if (sMMVideo.mainSetFeature.VisibleToPRIRETIA)
                {
                    //we can show Video settings here
                    videoSettingsSupported = true;
                    ViewModel.Video_ColorPresets_Visibility = Visibility.Visible;
                    // The four preset labels are added once; a label's position in the list is its
                    // preset number minus one.
                    if (ViewModel.AvailablePresets.Count == 0)
                    {
                        ObservableCollection<string> lstPresets = new ObservableCollection<string>();
                        lstPresets.Add(MMVideo.lblPreset1);
                        lstPresets.Add(MMVideo.lblPreset2);
                        lstPresets.Add(MMVideo.lblPreset3);
                        lstPresets.Add(MMVideo.lblPreset4);

                        ViewModel.AvailablePresets = lstPresets;
                    }
                    // Current 0 means no preset; otherwise, for example, Current 2 selects index
                    // 1, which is lblPreset2.
                    if (sMMVideo.mainSetFeature.mainSet.Current != 0)
                    {
                        ViewModel.Video_ColorPresets_IsChecked = true;
                        //Enum for Presets: VIDEO_APPLICATION_PRESET_NONE = 0, VIDEO_APPLICATION_PRESET_CINEMA, followed by three contiguous preset numbers to index into pVideoAppPreset arrays/buffers
                        ViewModel.SelectedPresetIndex = sMMVideo.mainSetFeature.mainSet.Current - 1;
                    }
                    else
                    {
                        ViewModel.Video_ColorPresets_IsChecked = false;
                    }
                }

                if (sMMVideo.demoModeFeature.VisibleToPRIRETIA)
                {
                    // The demo row appears only when the capability includes DemoSupported, but
                    // the checkbox below is set whenever the demo feature is visible.
                    if ((sMMVideo.demoModeFeature.DemoModeSupported_Set.Current & VIDEOCAPS_GENERIC.DemoSupported) ==
                        VIDEOCAPS_GENERIC.DemoSupported)
                    {
                        //we can show Demo mode Settings here
                        videoSettingsSupported = true;
                        ViewModel.Video_DemoMode_Visibility = Visibility.Visible;
                    }
                    // Needs both the LEFTRIGHT mode and an active state; any other mode shows
                    // unchecked even while demo mode is on.
                    if (sMMVideo.demoModeFeature.DemoModeMode.Current == (int)VIDEO_DEMO_END_POSITION.VIDEO_DEMO_MODE_LEFTRIGHT && sMMVideo.demoModeFeature.DemoModeState.Current)
                    {
                        // If Demo Mode is Left/Right then it shows that user has enabled the Demo mode through AFM
                        ViewModel.Video_DemoMode_IsChecked = true;
                    }
                    else
                    {
                        ViewModel.Video_DemoMode_IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// A non-negative ID is used directly as an index into videoFeatureList; any negative ID
        /// counts as missing.
        /// </summary>
        private static Video_Feature FindVideoFeature(SMMVideo sMMVideo, string featureName)
        {
            int featureID = sMMVideo.GetVideoFeatureID(featureName);
            return featureID < 0 ? null : sMMVideo.videoFeatureList[featureID];
        }

        /// <summary>
        /// Null gives false. The mask keeps only the 16 bit, so FeatureProperties_ 0x13 passes
        /// while 0x0F fails, and ControlType_ must also be exactly 0.
        /// </summary>
        private static bool IsBooleanMMRFeature(Video_Feature mmrFeature)
        {
            return mmrFeature != null
                //Capability Flag should say its Boolean and default button shouldn't be supported
               && (16 == ((mmrFeature.CapsControl.Current.FeatureProperties_) & 16))
               && 0 == mmrFeature.CapsControl.Current.ControlType_;
        }

        #region Hash for a shared adapter

        /// <summary>
        /// GetNumofGPUs()
        /// Checks adjacent adapters available
        /// </summary>
        private int GetNumofGPUs()
        {
            // Counts groups of linked adapters. For each adapter not yet seen, GetAllCousins
            // supplies its cousins, the adapter joins them, and every member is marked so the
            // group is counted once. Example: adapters 0 to 3, where 0 has cousin 1 and 2 has
            // cousin 3, give 2. An adapter without cousins is neither marked nor counted, so a
            // lone such adapter gives 0.
            int numofGPUs = 0;
            Dictionary<int, int> siblingAdapterList = new Dictionary<int, int>();
            Dictionary<int, List<int>> cousins = new Dictionary<int, List<int>>();

            List<int> listSharedGCAdpNumbers = new List<int>();
            IGraphicsCaste iGC = SGC_.ICaste as IGraphicsCaste;

            foreach (SAdapter AnSAdapter in iGC.GetSAdapters())
            {
                if (!siblingAdapterList.ContainsKey(AnSAdapter.Index))
                {
                    List<int> siblings = new List<int>();
                    // The out argument replaces the list created above; a null or empty result
                    // means this adapter forms no group.
                    iGC.GetAllCousins(AnSAdapter.Index, out siblings);
                    if (siblings != null && siblings.Count > 0)
                    {
                        siblings.Add(AnSAdapter.Index);
                        // Starts at the adapter itself and moves to each active member found while
                        // walking the group, ending at the last one.
                        int activeAdapterIndex = AnSAdapter.Index;
                        foreach (int anSiblingAdapterNum in siblings)
                        {
                            siblingAdapterList[anSiblingAdapterNum] = 0;

                            SGraphicsAdapter sibling = iGC.GetSAdapter(anSiblingAdapterNum) as SGraphicsAdapter;
                            if (null != sibling && sibling.Active)
                            {
                                activeAdapterIndex = sibling.Index;
                            }
                        }

                        cousins[numofGPUs] = siblings;
                        listSharedGCAdpNumbers.Add(activeAdapterIndex);
                        numofGPUs++;
                    }
                }
            }
            return numofGPUs;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Launches MMLoadDrv from the core package.
        /// </summary>
        private void LaunchMMLoadDrvProcess(params string[] switches)
        {
            PackageInfo package = Settings.ReadPackage(Core_Static_Name);
            string sAppPath = package.Location + "MMLoadDrv.exe";
            if (File.Exists(sAppPath) && loadDrvProcess == null)
            {
                // Arguments always start with -h, followed by each switch after a single space. No
                // switches give "-h"; switches "-a" and "-b" give "-h -a -b". Nothing starts if
                // the executable is absent or a process is already tracked.
                string sArgs = "-h";
                if (null != switches && 0 < switches.Length)
                {
                    for (int i = 0; i != switches.Length; i++)
                    {
                        sArgs += " " + switches[i];
                    }
                }

                ProcessStartInfo startInfo = new ProcessStartInfo(sAppPath, sArgs);
                // With UseShellExecute false the executable is started directly, not through the
                // shell. The returned Process is kept so KillLoadDriverApp can close it later.
                startInfo.UseShellExecute = false;
                loadDrvProcess = Process.Start(startInfo);
            }
        }

        /// <summary>
        /// Posts WM_CLOSE to the process window, waits one second, and kills the process if it is
        /// still running. Close then releases the Process object, and the field is cleared so a
        /// later population may launch a new one. Counting the input-idle wait in
        /// CloseMMLoadDrvByMsg, the calling thread can block for about six seconds.
        /// </summary>
        private void KillLoadDriverApp()
        {
            bool exited = false;

            if (loadDrvProcess != null)
            {
                CloseMMLoadDrvByMsg(loadDrvProcess);
                // Discards cached process information before the exit wait.
                loadDrvProcess.Refresh();
                exited = loadDrvProcess.WaitForExit(1000);

                //kill the app if not sending closemessage or not close properly in 1s
                if (!exited)
                {
                    loadDrvProcess.Kill();
                }

                loadDrvProcess.Close();
                loadDrvProcess = null;
            }
        }

        /// <summary>
        /// Waits up to five seconds for the process to become idle for input. It then walks
        /// top-level windows of class "MMLoadDrv" and title "MMLOADDRV", each FindWindowEx call
        /// continuing after the previous match, until one belongs to this process ID. Returns false
        /// if no window matched, the idle wait timed out, or an exception was logged.
        /// </summary>
        private bool CloseMMLoadDrvByMsg(Process process)
        {
            const int WM_CLOSE = 0x0010;//close
            bool Success = false;

            try
            {
                if (process.WaitForInputIdle(5000))
                {
                    IntPtr MainWindow = IntPtr.Zero;
                    IntPtr t = IntPtr.Zero;
                    while (true)
                    {
                        MainWindow = User32APIs.FindWindowEx(IntPtr.Zero, t, "MMLoadDrv", "MMLOADDRV");
                        if (IntPtr.Zero != MainWindow)
                        {
                            IntPtr Procid = IntPtr.Zero;
                            User32APIs.GetWindowThreadProcessId(MainWindow, out Procid);

                            // A window owned by another process becomes the starting point of the
                            // next search, so it is stepped over.
                            if (Procid != IntPtr.Zero && Procid == (IntPtr)process.Id)
                            {
                                // PostMessage queues the close request and returns without waiting
                                // for the window to handle it.
                                User32APIs.PostMessage(MainWindow, WM_CLOSE, 0, 0);
                                Success = true;
                                break;
                            }
                            else
                            {
                                t = MainWindow;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError("Exception in CloseMMLoadDrvByMsg: " + e.ToString());
            }

            return Success;
        }

        /// <summary>
        /// Writes a boolean video feature only when it is visible, passes IsBooleanMMRFeature and
        /// differs from the requested value; it then marks the aspect with isFromAFM and calls Put.
        /// It never calls Apply, so callers apply once after all their writes. Errors are logged
        /// and swallowed.
        /// </summary>
        private void SetMMRBoolVideoFeature(SMMVideo sMMVideo, string featureName, bool bValue)
        {
            try
            {
                if (sMMVideo != null && sMMVideo.VisibleToPRIRETIA)
                {
                    Video_Feature mmrFeature = FindVideoFeature(sMMVideo, featureName);
                    if (mmrFeature != null && mmrFeature.VisibleToPRIRETIA && IsBooleanMMRFeature(mmrFeature))
                    {
                        FeatureValues enableFeatVal = mmrFeature.ValuesControl.Requested;
                        if (enableFeatVal.BCurrent != bValue)
                        {
                            enableFeatVal.BCurrent = bValue;
                            mmrFeature.ValuesControl.Requested = enableFeatVal;
                            sMMVideo.isFromAFM = true;
                            sMMVideo.IAspect.Put(sMMVideo);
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
        /// method to execute Video_SteadyVideo_Command
        /// </summary>
        /// <param name="param"></param>
        private void Video_SteadyVideo_Command_Execute(object param)
        {
            try
            {
                SGraphicsAdapter sGA = ViewModel.SMMVideoGraphicsAdapter;
                if (!Populating_ && sGA != null)
                {
                    SMMVideo sMMVideo;
                    if ((sMMVideo = sGA.IAdapter.GetSAspect("MMVideo") as SMMVideo) != null)
                    {
                        // Turning steady video on also turns VQOnDX11 on; turning it off leaves
                        // VQOnDX11 unchanged.
                        SetMMRBoolVideoFeature(sMMVideo, SV_FEAT_NAME, ViewModel.Video_SteadyVideo_IsChecked);

                        if (ViewModel.Video_SteadyVideo_IsChecked)
                        {
                            //Set VQ on DX11 feature to active
                            SetMMRBoolVideoFeature(sMMVideo, ENABLE_DX11VQ_FEAT_NAME, ViewModel.Video_SteadyVideo_IsChecked);
                        }

                        // Apply runs even when SetMMRBoolVideoFeature wrote nothing.
                        SGC_.IComponent.Apply();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }

        /// <summary>
        /// method to execute Video_SteadyVideo_Hyperlink_Command
        /// </summary>
        /// <param name="param"></param>
        private void Video_SteadyVideo_Hyperlink_Command_Execute(object param)
        {
            try
            {
                if (!Populating_ && MainController_ != null)
                {
                    // Asks MOM to start the dashboard on the global video leaf, then closes the
                    // StartNow window.
                    string[] args = new string[] { "Start", "Dashboard", "LeafName=Leaf_MMV_Global;CasteName=Graphics" };
                    Communications.CallMOM(args);
                    MainController_.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }

        /// <summary>
        /// method to execute Video_BatteryMode_Command
        /// </summary>
        /// <param name="param"></param>
        private void Video_BatteryMode_Command_Execute(object param)
        {
            try
            {
                SGraphicsAdapter sGA = ViewModel.SMMVideoGraphicsAdapter;
                if (!Populating_ && sGA != null)
                {
                    SMMVideo sMMVideo;
                    if ((sMMVideo = sGA.IAdapter.GetSAspect("MMVideo") as SMMVideo) != null)
                    {
                        // Same pattern as steady video, applied to the battery feature: checking
                        // also enables VQOnDX11, while unchecking leaves it unchanged.
                        SetMMRBoolVideoFeature(sMMVideo, Feature_BSAllFeatures, ViewModel.Video_BatteryMode_IsChecked);

                        if (ViewModel.Video_BatteryMode_IsChecked)
                        {
                            //Set VQ on DX11 feature to active
                            SetMMRBoolVideoFeature(sMMVideo, ENABLE_DX11VQ_FEAT_NAME, ViewModel.Video_BatteryMode_IsChecked);
                        }

                        SGC_.IComponent.Apply();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }

        /// <summary>
        /// method to execute Video_ColorPresets_Command
        /// </summary>
        /// <param name="param"></param>
        private void Video_ColorPresets_Command_Execute(object param)
        {
            try
            {
                SGraphicsAdapter sGA = ViewModel.SMMVideoGraphicsAdapter;
                if (!Populating_ && sGA != null)
                {
                    SMMVideo sMMVideo;
                    if ((sMMVideo = sGA.IAdapter.GetSAspect("MMVideo") as SMMVideo) != null)
                    {
                        // appDecide is requested as the inverse of the checkbox. The preset number
                        // is written only when appDecide ends up true, which happens when the box
                        // is unchecked; for example, unchecked with index 2 writes 3.
                        sMMVideo.overlayFeature.appDecide.Requested = !ViewModel.Video_ColorPresets_IsChecked;
                        if (sMMVideo.overlayFeature.appDecide.Requested)
                        {
                            // This writes the selected index plus 1, as the value-changed
                            // handler does.
                            sMMVideo.mainSetFeature.mainSet.Requested = ViewModel.SelectedPresetIndex + 1; //eg. lblPreset1 value is 1.
                        }
                        sMMVideo.isFromAFM = true;
                        sMMVideo.IAspect.Put(sMMVideo);
                        SGC_.IComponent.Apply();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }

        /// <summary>
        /// method to execute Video_ColorPresets_ValueChanged
        /// </summary>
        /// <param name="param"></param>
        private void Video_ColorPresets_ValueChanged_Execute(object param)
        {
            try
            {
                SGraphicsAdapter sGA = ViewModel.SMMVideoGraphicsAdapter;
                if (!Populating_ && sGA != null)
                {
                    SMMVideo sMMVideo;
                    if ((sMMVideo = sGA.IAdapter.GetSAspect("MMVideo") as SMMVideo) != null)
                    {
                        // Writes the preset whatever the checkbox shows; index 3, for example,
                        // writes 4.
                        sMMVideo.mainSetFeature.mainSet.Requested = ViewModel.SelectedPresetIndex + 1; //eg. lblPreset1 value is 1.
                        sMMVideo.isFromAFM = true;
                        sMMVideo.IAspect.Put(sMMVideo);
                        SGC_.IComponent.Apply();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }


        /// <summary>
        /// method to execute Video_DemoMode_Command
        /// </summary>
        /// <param name="param"></param>
        private void Video_DemoMode_Command_Execute(object param)
        {
            try
            {
                SGraphicsAdapter sGA = ViewModel.SMMVideoGraphicsAdapter;
                if (!Populating_ && sGA != null)
                {
                    SMMVideo sMMVideo;
                    if ((sMMVideo = sGA.IAdapter.GetSAspect("MMVideo") as SMMVideo) != null)
                    {
                        // The requested demo state always follows the checkbox. Only checking also
                        // sets the mode to LEFTRIGHT and enables VQOnDX11; unchecking leaves the
                        // mode as it was.
                        sMMVideo.demoModeFeature.DemoModeState.Requested = ViewModel.Video_DemoMode_IsChecked;
                        // Checking it in AFM means Demo Mode is Left/Right so set the Demo Mode mode to the Left/Right
                        if (ViewModel.Video_DemoMode_IsChecked)
                        {
                            sMMVideo.demoModeFeature.DemoModeMode.Requested = (int)VIDEO_DEMO_END_POSITION.VIDEO_DEMO_MODE_LEFTRIGHT;

                            if (ViewModel.Video_DemoMode_IsChecked)
                            {
                                //Set VQ on DX11 feature to active
                                SetMMRBoolVideoFeature(sMMVideo, ENABLE_DX11VQ_FEAT_NAME, ViewModel.Video_DemoMode_IsChecked);
                            }
                        }
                        sMMVideo.isFromAFM = true;
                        sMMVideo.IAspect.Put(sMMVideo);
                        SGC_.IComponent.Apply();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }

        /// <summary>
        /// method to execute Display_VariBright_Command
        /// </summary>
        /// <param name="param"></param>
        private void Display_VariBright_Command_Execute(object param)
        {
            try
            {
                SGraphicsAdapter sGA = ViewModel.SVariBrightGraphicsAdapter;
                if (!Populating_ && sGA != null)
                {
                    SPowerPlayDPPE powerPlaySRad3D;
                    if ((powerPlaySRad3D = sGA.IAdapter.GetSAspect("PowerPlayDPPE") as SPowerPlayDPPE) != null)
                    {
                        // Only the enabled state is written; the level is left to the slider
                        // handler.
                        powerPlaySRad3D.Options[2].OptionEnabled.Requested = ViewModel.Display_VariBright_IsChecked;
                        powerPlaySRad3D.IAspect.Put(powerPlaySRad3D);
                        SGC_.IComponent.Apply();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }

        /// <summary>
        /// method to execute SliderVariBright_ValueChanged_Command
        /// </summary>
        /// <param name="param"></param>
        private void SliderVariBright_ValueChanged_Execute(object param)
        {
            try
            {
                // Arguments of any other type are ignored.
                if (param is RoutedPropertyChangedEventArgs<double>)
                {
                    SGraphicsAdapter sGA = ViewModel.SVariBrightGraphicsAdapter;
                    if (!Populating_ && sGA != null)
                    {
                        SPowerPlayDPPE powerPlaySRad3D;
                        if ((powerPlaySRad3D = sGA.IAdapter.GetSAspect("PowerPlayDPPE") as SPowerPlayDPPE) != null)
                        {
                            // The int cast truncates toward zero, so a slider value of 37.8 writes
                            // 37.
                            powerPlaySRad3D.Options[2].OptionLevel.Requested = (int)((RoutedPropertyChangedEventArgs<double>)param).NewValue;
                            powerPlaySRad3D.IAspect.Put(powerPlaySRad3D);
                            SGC_.IComponent.Apply();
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
        /// method to execute Display_Scaling_Command
        /// </summary>
        /// <param name="param"></param>
        private void Display_Scaling_Command_Execute(object param)
        {
        }

        /// <summary>
        /// method to execute SliderScaling_ValueChanged_Command
        /// </summary>
        /// <param name="param"></param>
        private void SliderScaling_ValueChanged_Execute(object param)
        {
            if (param is RoutedPropertyChangedEventArgs<double>)
            {
                SDeviceDFP sDevDFP = ViewModel.SHDMIScalingDisplay;
                if (!Populating_ && sDevDFP != null)
                {
                    // Takes the requested scaling block, changes only UnderscanCurrent and assigns
                    // it back, so min, max and step keep their requested values; a slider value of
                    // 12.6 writes 12.
                    UnderscanScaling currentControls = sDevDFP.UnderscanScaling.UnderscanScaling.Requested;
                    currentControls.UnderscanCurrent = (int)((RoutedPropertyChangedEventArgs<double>)param).NewValue;
                    sDevDFP.UnderscanScaling.UnderscanScaling.Requested = currentControls;
                    sDevDFP.IAspect.Put(sDevDFP);
                    SGC_.IComponent.Apply();
                }
            }
        }

        /// <summary>
        /// method for AWD config launch
        /// </summary>
        /// <param name="param"></param>
        public void LaunchAWD_Command_Execute(object param)
        {
            //switch to AWD panel
            if (!Populating_ && MainController_ != null)
            {
                // The selected-view setting is written before the launch request, and the StartNow
                // window closes afterwards. Nothing happens while populating or when there is no
                // parent controller.
                Settings.WriteSetting(DASHBOARD_REGISTRY_PREFIX, WIRELESS_SELECTED_VIEW, "1");
                //launch Dashboard
                string[] args = new string[] { "Start", "Dashboard", "LeafName=Leaf_WirelessDisplay;CasteName=Graphics" };
                Communications.CallMOM(args);
                MainController_.Close();
            }
        }

        /// <summary>
        /// method to execute GamingSettings_Command
        /// </summary>
        /// <param name="param"></param>
        private void GamingSettings_Command_Execute(object param)
        {
            try
            {
                SGraphicsAdapter sGA = ViewModel.S3DSettingsGraphicsAdapter;
                if (!Populating_ && sGA != null)
                {
                    SRadeon3D sRad3D;
                    if ((sRad3D = sGA.IAdapter.GetSAspect(SRadeon3D.AspectName) as SRadeon3D) != null)
                    {
                        // Unchecked requests 0. Checked requests the list index plus 1; index 4,
                        // the fifth entry (OptimalQuality), requests 5.
                        if (!ViewModel.GamingSettings_IsChecked)
                        {
                            sRad3D.Main.Control.Requested = 0;
                        }
                        else
                        {
                            //Enum for quality preferences: None = 0, Performance, Default, Quality - but in the list we start from 0;
                            sRad3D.Main.Control.Requested = (COPBQO)(ViewModel.SelectedQualityPrefIndex + 1);//User selection in the list starts from 0.
                        }

                        sRad3D.IAspect.Put(sRad3D);
                        SGC_.IComponent.Apply();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }

        /// <summary>
        /// method to execute Gaming_QualityPref_ValueChanged
        /// </summary>
        /// <param name="param"></param>
        private void Gaming_QualityPref_ValueChanged_Execute(object param)
        {
            try
            {
                SGraphicsAdapter sGA = ViewModel.S3DSettingsGraphicsAdapter;
                if (!Populating_ && sGA != null)
                {
                    SRadeon3D sRad3D;
                    if ((sRad3D = sGA.IAdapter.GetSAspect(SRadeon3D.AspectName) as SRadeon3D) != null)
                    {
                        // Writes the quality from the list whatever the checkbox shows.
                        sRad3D.Main.Control.Requested = (COPBQO)(ViewModel.SelectedQualityPrefIndex + 1);
                        sRad3D.IAspect.Put(sRad3D);
                        SGC_.IComponent.Apply();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }
        #endregion
        #region Set defaults for the page
        public void SetDefaults()
        {
            // Each helper puts its own aspect and reports whether it changed anything. Because |=
            // always evaluates its right side, all four helpers run even after one returns true.
            bool bNeedsApply = false;
            //Video settings
            bNeedsApply |= SetDefaultsForVideoFeatures();

            //VariBright            
            bNeedsApply |= SetDefaultsForVariBrightSettings();

            //Underscan/Overscan
            bNeedsApply |= SetDefaultsForScalingOptions();

            //3D Settings
            bNeedsApply |= SetDefaultsForGamingSettings();

            // If any of the above functions result in a change, then all the changes will be applied in one go. 
            if (bNeedsApply && SGC_ != null)
            {
                SGC_.IComponent.Apply();
            }
        }

        /// <summary>
        /// Resets steady video and battery mode one by one, the preset pair (mainSet and appDecide)
        /// together, and the demo pair (state and mode) together, each only when not at default.
        /// The aspect is put once at the end. Nothing happens while populating or when no video
        /// adapter was recorded.
        /// </summary>
        private bool SetDefaultsForVideoFeatures()
        {
            bool bChangesMade = false;
            SGraphicsAdapter sGA = ViewModel.SMMVideoGraphicsAdapter;
            if (!Populating_ && sGA != null)
            {
                SMMVideo sMMVideo;
                if ((sMMVideo = sGA.IAdapter.GetSAspect("MMVideo") as SMMVideo) != null)
                {
                    //Set Steady Video Feature to default
                    Video_Feature mmrFeature = FindVideoFeature(sMMVideo, SV_FEAT_NAME);
                    if (mmrFeature != null && mmrFeature.VisibleToPRIRETIA && !mmrFeature.ValuesControl.AtDefault())
                    {
                        bChangesMade = true;
                        mmrFeature.ValuesControl.Requested = mmrFeature.ValuesControl.Default;
                    }

                    //Set Battery mode Feature to default
                    mmrFeature = FindVideoFeature(sMMVideo, Feature_BSAllFeatures);
                    if (mmrFeature != null && mmrFeature.VisibleToPRIRETIA && !mmrFeature.ValuesControl.AtDefault())
                    {
                        bChangesMade = true;
                        mmrFeature.ValuesControl.Requested = mmrFeature.ValuesControl.Default;
                    }

                    //Color preset
                    if (!sMMVideo.mainSetFeature.mainSet.AtDefault() || !sMMVideo.overlayFeature.appDecide.AtDefault())
                    {
                        bChangesMade = true;
                        sMMVideo.mainSetFeature.mainSet.Requested = sMMVideo.mainSetFeature.mainSet.Default;
                        sMMVideo.overlayFeature.appDecide.Requested = sMMVideo.overlayFeature.appDecide.Default;
                    }

                    //Demo mode
                    if (!sMMVideo.demoModeFeature.DemoModeState.AtDefault())
                    {
                        bChangesMade = true;
                        sMMVideo.demoModeFeature.DemoModeState.Requested = sMMVideo.demoModeFeature.DemoModeState.Default;
                        sMMVideo.demoModeFeature.DemoModeMode.Requested = sMMVideo.demoModeFeature.DemoModeMode.Default;
                    }

                    //Only put the settings to the hardware if the changes were made. 
                    if (bChangesMade)
                    {
                        sMMVideo.IAspect.Put(sMMVideo);
                    }
                }
            }
            return bChangesMade;

        }

        /// <summary>
        /// Resets only the option 2 enabled flag; the level keeps its requested value.
        /// </summary>
        private bool SetDefaultsForVariBrightSettings()
        {
            SGraphicsAdapter sGA = ViewModel.SVariBrightGraphicsAdapter;
            if (!Populating_ && sGA != null)
            {
                SPowerPlayDPPE powerPlaySRad3D;
                if ((powerPlaySRad3D = sGA.IAdapter.GetSAspect("PowerPlayDPPE") as SPowerPlayDPPE) != null && !(powerPlaySRad3D.Options[2].OptionEnabled.AtDefault()))
                {
                    powerPlaySRad3D.Options[2].OptionEnabled.Requested = powerPlaySRad3D.Options[2].OptionEnabled.Default;
                    powerPlaySRad3D.IAspect.Put(powerPlaySRad3D);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares and resets the whole underscan block at once, on the display aspect that
        /// PopulateUnderscanOverscan recorded.
        /// </summary>
        private bool SetDefaultsForScalingOptions()
        {
            SDeviceDFP sDevDFP = ViewModel.SHDMIScalingDisplay;
            if (!Populating_ && sDevDFP != null && sDevDFP != null && !sDevDFP.UnderscanScaling.UnderscanScaling.AtDefault())
            {
                sDevDFP.UnderscanScaling.UnderscanScaling.Requested = sDevDFP.UnderscanScaling.UnderscanScaling.Default;
                sDevDFP.IAspect.Put(sDevDFP);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Restores the 3D Main control to its default when it differs, using the adapter recorded
        /// during population.
        /// </summary>
        private bool SetDefaultsForGamingSettings()
        {
            SGraphicsAdapter sGA = ViewModel.S3DSettingsGraphicsAdapter;
            if (!Populating_ && sGA != null)
            {
                SRadeon3D sRad3D;
                if ((sRad3D = sGA.IAdapter.GetSAspect(SRadeon3D.AspectName) as SRadeon3D) != null && !(sRad3D.Main.Control.AtDefault()))
                {
                    sRad3D.Main.Control.Requested = sRad3D.Main.Control.Default;
                    sRad3D.IAspect.Put(sRad3D);
                    return true;
                }
            }
            return false;
        }

        #endregion
        #endregion
    }
}
