/*
 * Drives a dashboard page of video picture settings by sitting between a view model and an
 * SMMVideo aspect. User actions arrive as RelayCommands wired in the constructor; each handler
 * copies one view model value into a Requested field of a feature on SMMVideo, calls
 * RegisterBlockGDQueryVideoValuesEvent and then Put. In the other direction, DoAspectValueChanges
 * fills the view model from the aspect's features, ranges and visibility, with PopulatingUI raised
 * so most handlers ignore the resulting changes. DoShow and DoHide manage the tree page's related
 * leaves and anchors, and MMRUtilities supplies extra feature collections, their defaults and
 * their default check for the page given by PageID_.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;

using System.Windows;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// Page controller on DBPageViewModelController that listens for DBAspect_Changes; it owns one
    /// DB_VideoPictureSettingsPageViewModel created in the constructor and keeps the DB_MMVideo
    /// aspect it was given for later Put, query-blocking, default and info-message calls.
    /// </summary>
    internal sealed class DB_VideoPictureSettingsPageVMController : DBPageViewModelController
    {

    #region Internals

        /// <summary>
        /// Names of tree leaves that DoShow looks up from the page root and, when found, links to
        /// this page as related leaf nodes; a name with no matching leaf is skipped.
        /// </summary>
        internal const string LEAF_LCD_Attributes       = "Leaf_LCD_Attributes";
        internal const string LEAF_DFP_Attributes       = "Leaf_DFP_Attributes";
        internal const string LEAF_CRT_Attributes       = "Leaf_CRT_Attributes";
        internal const string LEAF_DesktopColour        = "Leaf_DisplaysColour2";

        /// <summary>
        /// The view model handed to the base constructor and read back from ViewModel; every
        /// command and every value shown on the page goes through it.
        /// </summary>
        internal readonly DB_VideoPictureSettingsPageViewModel DB_VideoPictureSettingsPageViewModel_;

    #endregion // Internals

    #region Locals

        /// <summary>
        /// The aspect passed to the constructor, cast to DB_MMVideo; it supplies the adapter, the
        /// AtDefault check for the core features and the info message visibilities, and receives
        /// RegisterBlockGDQueryVideoValuesEvent before each Put.
        /// </summary>
        private DB_MMVideo DB_MMVideo_   = null;

        /// <summary>
        /// Set in DoShow and set back to null in DoHide, so UpdateAnchorSection and DoHide only
        /// work while the page is shown.
        /// </summary>
        private IDBTreePage IDBTreePage_ = null;

        /// <summary>
        /// Refreshed from DB_MMVideo_.Adapter on every DoAspectValueChanges and handed on to the
        /// view model.
        /// </summary>
        private SGraphicsAdapter CurAdapter = null;

        /// <summary>
        /// Extra feature lists keyed by an int, filled through a ref argument by
        /// MMRUtilities_.LoadFeatureData; null until the first load, then read by MMRVisibility and
        /// by the merge into the view model.
        /// </summary>
        private Dictionary<int, System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel>> FeatureCollection_ = null;

        private Dictionary<string, string> Strings_ = null;

        /// <summary>
        /// Page number passed to every MMRUtilities_ call (LoadFeatureData, AtDefault, SetDefaults)
        /// to choose which extra features belong to this page; it stays 0 unless set from outside.
        /// </summary>
        public int PageID_ = 0;

        private MMRUtilities MMRUtilities_ = new MMRUtilities();

        /// <summary>
        /// True only while DoAspectValueChanges writes into the view model; most command handlers
        /// return early while it is set, so values coming from the aspect are not sent straight
        /// back through Put.
        /// </summary>
        private bool PopulatingUI = false;

        #endregion //local variables

        /// <summary>
        /// Return the SMMVideo from my BaseAspect
        /// </summary>
        private SMMVideo SMMVideo
        {
            // SAspect cast to SMMVideo; null when the base holds no aspect or one of another type,
            // which is why every handler and AtDefault check it first.
            get { return SAspect as SMMVideo; }
        }

        private SGraphicsCaste SGraphicsCaste
        {
            get { return SCaste as SGraphicsCaste; }
        }

        string[] prefixes = { "Dashboard" };

        /// <summary>
        /// The commands are wired before the aspect is stored, and the adapter is then read from
        /// iDBAspect, so the caller must pass a DB_MMVideo that has an Adapter.
        /// </summary>
        internal DB_VideoPictureSettingsPageVMController(string name, IDBAspect iDBAspect)
        : base(new DB_VideoPictureSettingsPageViewModel("DB_VideoPictureSettingsPageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            DB_VideoPictureSettingsPageViewModel_ = ViewModel as DB_VideoPictureSettingsPageViewModel;
            DB_VideoPictureSettingsPageViewModel_.Default_Command = new RelayCommand(Default_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.UseAppSettings_IsChecked_Command = new RelayCommand(UseAppSettings_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.UseLANLETRASettings_IsChecked_Command = new RelayCommand(UseLANLETRASettings_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.Preset1_IsChecked_Command = new RelayCommand(Preset1_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.Preset2_IsChecked_Command = new RelayCommand(Preset2_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.Preset3_IsChecked_Command = new RelayCommand(Preset3_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.Preset4_IsChecked_Command = new RelayCommand(Preset4_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.PresetCustom_IsChecked_Command = new RelayCommand(PresetCustom_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.Brightness_Value_Command = new RelayCommand(Brightness_Value_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.Saturation_Value_Command = new RelayCommand(Saturation_Value_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.Contrast_Value_Command = new RelayCommand(Contrast_Value_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.Tint_Value_Command = new RelayCommand(Tint_Value_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.FleshTone_IsChecked_Command = new RelayCommand(FleshTone_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.FleshToneCtrl_Value_Command = new RelayCommand(FleshToneCtrl_Value_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.StaticGamma_IsChecked_Command = new RelayCommand(StaticGamma_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.StaticGammaCtrl_Value_Command = new RelayCommand(StaticGammaCtrl_Value_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.BlueStretch_IsChecked_Command = new RelayCommand(BlueStretch_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.DynamicRange_IsChecked_Command = new RelayCommand(DynamicRange_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.DynamicRangeFull_IsChecked_Command = new RelayCommand(DynamicRangeFull_IsChecked_Command_Execute);
            DB_VideoPictureSettingsPageViewModel_.DynamicRangeLimited_IsChecked_Command = new RelayCommand(DynamicRangeLimited_IsChecked_Command_Execute);

            // The cast gives null for an aspect of another type, and the lines below read its
            // Adapter straight away.
            DB_MMVideo_ = iDBAspect as DB_MMVideo;

            DB_VideoPictureSettingsPageViewModel_.DBAspect = DB_MMVideo_;
            DB_VideoPictureSettingsPageViewModel_.CurrentAdapter = DB_MMVideo_.Adapter.SAdapter as SGraphicsAdapter;
            DB_VideoPictureSettingsPageViewModel_.SMMVideo = SMMVideo;
        }

        /// <summary>
        /// Tears down the view model and drops MMRUtilities_ before the base cleanup; AtDefault,
        /// Default_Command_Execute and DoAspectValueChanges all use MMRUtilities_ and so must not
        /// run after this.
        /// </summary>
        protected sealed override void DoDestroy()
        {
            DB_VideoPictureSettingsPageViewModel_.Destroy();
            MMRUtilities_ = null;
            base.DoDestroy();
        }

        /// <summary>
        /// Reports whether the page's settings equal their defaults. The six core features are
        /// checked by instance name through DB_MMVideo_.AtDefault and the result is ANDed with
        /// MMRUtilities_.AtDefault for this PageID_, so one non-default value anywhere makes it
        /// false. With no SMMVideo or no DB_MMVideo_ it returns true.
        /// </summary>
        protected sealed override bool AtDefault()
        {
            bool atDefault = true;
            if (null != SMMVideo && null != DB_MMVideo_)
            {
                string[] features = null;

                features = new string[] 
                { 
                    SMMVideo.mainSetFeature.InstanceName,
                    SMMVideo.overlayFeature.InstanceName,
                    SMMVideo.fleshToneFeature.InstanceName,
                    SMMVideo.staticGammaFeature.InstanceName,
                    SMMVideo.dynamicRangeFeature.InstanceName,
                    SMMVideo.blueStretchFeature.InstanceName
                };

                if( null != features )
                {
                    atDefault = DB_MMVideo_.AtDefault(SMMVideo, features);
                }
                // Check MMR additional features
                atDefault &= MMRUtilities_.AtDefault(SMMVideo, PageID_);
            }

            return atDefault;
        }

        protected sealed override bool ShowDefault()
        {
            // Always show the default button even if display is inactive because it's possible
            //  some value other than the default has been requested.
            return true;
        }

        #region RelayCommands
        /// <summary>
        /// Copies the app-settings checkbox into overlayFeature.appDecide. Example: checking it
        /// sets appDecide.Requested to true; the next DoAspectValueChanges then unchecks the
        /// opposite radio and disables this one.
        /// </summary>
        public void UseAppSettings_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            SMMVideo.overlayFeature.appDecide.Requested = DB_VideoPictureSettingsPageViewModel_.UseAppSettings_IsChecked;

            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// The opposite choice to UseAppSettings, so appDecide gets the inverse of this checkbox.
        /// Example: unchecking it sets appDecide.Requested to true and, in that case only, resets
        /// mainSet to 0, which DoAspectValueChanges shows as the custom preset.
        /// </summary>
        public void UseLANLETRASettings_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            SMMVideo.overlayFeature.appDecide.Requested = !DB_VideoPictureSettingsPageViewModel_.UseLANLETRASettings_IsChecked;
            if (SMMVideo.overlayFeature.appDecide.Requested == true)
            {
                SMMVideo.mainSetFeature.mainSet.Requested = 0;
            }

            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// Resets each visible, non-disabled feature on the page to its Default and sends the
        /// result only if something changed. mainSet and the five overlay values are gated on
        /// overlayFeature being visible and are reset without an AtDefault check, so either being
        /// accessible is enough to cause a Put. The four advanced features are reset only when
        /// visible, not disabled and not already at default.
        /// </summary>
        public void Default_Command_Execute(object param)
        {
            bool notifyChange = false;
            if (null != SMMVideo)
            {
                if(SMMVideo.overlayFeature.VisibleToPRIRETIA)
                {
                    // Check to ensure that the Usability isn't disabled
                    if (SMMVideo.mainSetFeature.Usability.Accessible != Privilege.Disabled)
                    {
                        notifyChange = true;
                        SMMVideo.mainSetFeature.mainSet.Requested = SMMVideo.mainSetFeature.mainSet.Default;
                    }
                    // Check to ensure that the Usability isn't disabled
                    if (SMMVideo.overlayFeature.Usability.Accessible != Privilege.Disabled)
                    {
                        notifyChange = true;
                        SMMVideo.overlayFeature.brightness.Requested = SMMVideo.overlayFeature.brightness.Default;
                        SMMVideo.overlayFeature.contrast.Requested = SMMVideo.overlayFeature.contrast.Default;
                        SMMVideo.overlayFeature.saturation.Requested = SMMVideo.overlayFeature.saturation.Default;
                        SMMVideo.overlayFeature.hue.Requested = SMMVideo.overlayFeature.hue.Default;
                        SMMVideo.overlayFeature.appDecide.Requested = SMMVideo.overlayFeature.appDecide.Default;
                    }
                }
                // Each advanced feature needs both a non-disabled Usability and VisibleToPRIRETIA;
                // a feature already at default leaves notifyChange as it was.
                if (SMMVideo.fleshToneFeature.Usability.Accessible != Privilege.Disabled && SMMVideo.fleshToneFeature.VisibleToPRIRETIA)
                {
                    if (!SMMVideo.fleshToneFeature.AtDefault())
                    {
                        notifyChange = true;
                        SMMVideo.fleshToneFeature.fleshToneCtrl.Requested = SMMVideo.fleshToneFeature.fleshToneCtrl.Default;
                        SMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested = SMMVideo.fleshToneFeature.enableFleshToneCtrl.Default;
                    }
                }
                if (SMMVideo.staticGammaFeature.Usability.Accessible != Privilege.Disabled && SMMVideo.staticGammaFeature.VisibleToPRIRETIA)
                {
                    if (!SMMVideo.staticGammaFeature.AtDefault())
                    {
                        notifyChange = true;
                        SMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested = SMMVideo.staticGammaFeature.enableStaticGammaCtrl.Default;
                        SMMVideo.staticGammaFeature.staticGammaCtrl.Requested = SMMVideo.staticGammaFeature.staticGammaCtrl.Default;
                    }
                }
                if (SMMVideo.blueStretchFeature.Usability.Accessible != Privilege.Disabled && SMMVideo.blueStretchFeature.VisibleToPRIRETIA)
                {
                    if (!SMMVideo.blueStretchFeature.AtDefault())
                    {
                        notifyChange = true;
                        SMMVideo.blueStretchFeature.blueStretch.Requested = SMMVideo.blueStretchFeature.blueStretch.Default;
                    }
                }
                if (SMMVideo.dynamicRangeFeature.Usability.Accessible != Privilege.Disabled && SMMVideo.dynamicRangeFeature.VisibleToPRIRETIA)
                {
                    if (!SMMVideo.dynamicRangeFeature.AtDefault())
                    {
                        notifyChange = true;
                        SMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = SMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Default;
                        SMMVideo.dynamicRangeFeature.dynamicRange.Requested = SMMVideo.dynamicRangeFeature.dynamicRange.Default;
                    }
                }
                // The OR keeps a true from the features above even when the extra features report
                // no change.
                notifyChange |= MMRUtilities_.SetDefaults(SMMVideo, PageID_);
            }

            // With nothing reset, or no SMMVideo, no query block is registered and nothing is put.
            if (notifyChange)
            {
                DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
                Put(SMMVideo);
            }
        }

        /// <summary>
        /// Brightness goes across unscaled: the slider value is cast straight to float, while
        /// DoAspectValueChanges fills the slider with whole numbers truncated from the feature's
        /// min, max, step and requested value.
        /// </summary>
        public void Brightness_Value_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }

            if (PopulatingUI)
            {
                return;
            }

            SMMVideo.overlayFeature.brightness.Requested = (float)DB_VideoPictureSettingsPageViewModel_.Brightness_Value;
            
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// The saturation slider works on 100 times the feature's scale, matching the
        /// multiplication in DoAspectValueChanges; for example a slider value of 150 is sent as a
        /// requested saturation of 1.5.
        /// </summary>
        public void Saturation_Value_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            float tmpVal = (float)(DB_VideoPictureSettingsPageViewModel_.Saturation_Value / 100);
            SMMVideo.overlayFeature.saturation.Requested = tmpVal;                                
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// Same scaling as saturation: a contrast slider at 80 is sent as 0.8, and a requested
        /// contrast of 1.0 is shown as 100.
        /// </summary>
        public void Contrast_Value_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            float tmpVal = (float)(DB_VideoPictureSettingsPageViewModel_.Contrast_Value / 100);            

            SMMVideo.overlayFeature.contrast.Requested = tmpVal;
            
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// Tint maps to overlayFeature.hue one to one, with no scaling in either direction.
        /// </summary>
        public void Tint_Value_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }

            if (PopulatingUI)
            {
                return;
            }

            SMMVideo.overlayFeature.hue.Requested = (float)DB_VideoPictureSettingsPageViewModel_.Tint_Value;
            
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// Presets are stored as the mainSet number: Preset1 to Preset4 set 1 to 4 and the custom
        /// choice sets 0, the same values DoAspectValueChanges maps back to the radio buttons.
        /// </summary>
        public void Preset1_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            SMMVideo.mainSetFeature.mainSet.Requested = 1;
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        public void Preset2_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            SMMVideo.mainSetFeature.mainSet.Requested = 2;
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        public void Preset3_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            SMMVideo.mainSetFeature.mainSet.Requested = 3;
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        public void Preset4_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            SMMVideo.mainSetFeature.mainSet.Requested = 4;
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// 0 is the custom preset, the same value UseLANLETRASettings_IsChecked_Command_Execute
        /// writes when appDecide turns on.
        /// </summary>
        public void PresetCustom_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            SMMVideo.mainSetFeature.mainSet.Requested = 0;
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// Copies the flesh tone checkbox into enableFleshToneCtrl; DoAspectValueChanges enables
        /// the slider beside it only when this flag and the feature's Active are both true.
        /// </summary>
        public void FleshTone_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }

            SMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested = DB_VideoPictureSettingsPageViewModel_.FleshTone_IsChecked;

            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// Sends the flesh tone slider value unscaled to fleshToneCtrl.Requested.
        /// </summary>
        public void FleshToneCtrl_Value_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            
            if (PopulatingUI)
            {
                return;
            }

            SMMVideo.fleshToneFeature.fleshToneCtrl.Requested = DB_VideoPictureSettingsPageViewModel_.FleshToneCtrl_Value;

            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// Copies the static gamma checkbox into enableStaticGammaCtrl; as with flesh tone, the
        /// gamma slider is enabled only when this flag is set and the feature is Active.
        /// </summary>
        public void StaticGamma_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }

            SMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested = DB_VideoPictureSettingsPageViewModel_.StaticGamma_IsChecked;

            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// Sends the gamma slider value unscaled; the text shown beside the slider is rebuilt from
        /// the requested value on the next DoAspectValueChanges.
        /// </summary>
        public void StaticGammaCtrl_Value_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }

            if (PopulatingUI)
            {
                return;
            }

            SMMVideo.staticGammaFeature.staticGammaCtrl.Requested = DB_VideoPictureSettingsPageViewModel_.StaticGammaCtrl_Value;

            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// Blue stretch is a single flag with no slider, so the checkbox maps straight onto
        /// blueStretch.Requested.
        /// </summary>
        public void BlueStretch_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }

            SMMVideo.blueStretchFeature.blueStretch.Requested =DB_VideoPictureSettingsPageViewModel_.BlueStretch_IsChecked;

            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// Writes the enable flag and then derives dynamicRange from the radios: 0 when disabled, 1
        /// when Limited is checked, 2 otherwise. Example: enabling with neither radio checked gives
        /// 2, the same Full value DoAspectValueChanges selects when it finds 0 and no radio
        /// checked.
        /// </summary>
        public void DynamicRange_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            SMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = DB_VideoPictureSettingsPageViewModel_.DynamicRange_IsChecked;
            
            if (DB_VideoPictureSettingsPageViewModel_.DynamicRange_IsChecked == false)
            {
                SMMVideo.dynamicRangeFeature.dynamicRange.Requested = 0;
            }
            else if (DB_VideoPictureSettingsPageViewModel_.DynamicRangeLimited_IsChecked == true)
            {
                SMMVideo.dynamicRangeFeature.dynamicRange.Requested = 1;
            }
            else
            {
                SMMVideo.dynamicRangeFeature.dynamicRange.Requested = 2;
            }
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        /// <summary>
        /// Full is 2 and Limited is 1, the values DynamicRange_IsChecked_Command_Execute and
        /// DoAspectValueChanges use for these two radios; the enable flag is left as it is.
        /// </summary>
        public void DynamicRangeFull_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            SMMVideo.dynamicRangeFeature.dynamicRange.Requested = 2;
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        public void DynamicRangeLimited_IsChecked_Command_Execute(object param)
        {
            if (null == SMMVideo)
            {
                return;
            }
            if (PopulatingUI)
            {
                return;
            }
            SMMVideo.dynamicRangeFeature.dynamicRange.Requested = 1;
            DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
            Put(SMMVideo);
        }

        #endregion RelayCommands

    #region DBViewModelController Overrides

        /// <summary>
        /// Rebuilds the page from the aspect. PopulatingUI is raised for the whole method so
        /// handlers that check it ignore the writes below. Adapter and SMMVideo are handed to the
        /// view model even when SMMVideo is null, but everything else is updated only when SMMVideo
        /// is non-null and VisibleToPRIRETIA; otherwise those view model fields keep their earlier
        /// values.
        /// </summary>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
             PopulatingUI = true;

            CurAdapter = DB_MMVideo_.Adapter.SAdapter as SGraphicsAdapter;
            DB_VideoPictureSettingsPageViewModel_.CurrentAdapter = CurAdapter;
            DB_VideoPictureSettingsPageViewModel_.SMMVideo = SMMVideo;

            if (null != SMMVideo)
            {
                // SGraphics
                DB_VideoPictureSettingsPageViewModel_.VideoSettingsPage_Visibility = SMMVideo.VisibleToPRIRETIA ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                // The page is enabled by the aspect's Active flag, apart from being visible; a
                // visible but inactive aspect shows a disabled page.
                if (SMMVideo.VisibleToPRIRETIA)
                {
                    DB_VideoPictureSettingsPageViewModel_.VideoSettingsPage_IsEnabled = SMMVideo.Active;

                    // mainSetFeature - Decide which part will be shown
                    // overlayFeature
                    DB_VideoPictureSettingsPageViewModel_.gbOverylay_IsEnabled = SMMVideo.overlayFeature.VisibleToPRIRETIA && SMMVideo.Active;
                    // The basic colour group is shown when the overlay feature is visible and
                    // enabled only when the aspect is also Active; its controls are filled only
                    // while it is shown.
                    bool basicColor_Visibility = SMMVideo.overlayFeature.VisibleToPRIRETIA;

                    DB_VideoPictureSettingsPageViewModel_.gbOverylay_Visibility = basicColor_Visibility ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    if (basicColor_Visibility)
                    {
                        DB_VideoPictureSettingsPageViewModel_.UseAppSettings_IsChecked = SMMVideo.overlayFeature.appDecide.Requested;
                        DB_VideoPictureSettingsPageViewModel_.UseLANLETRASettings_IsChecked = !DB_VideoPictureSettingsPageViewModel_.UseAppSettings_IsChecked;
                        // The two radios mirror each other, and the app-settings one is enabled
                        // only while unchecked. Example: appDecide true checks app settings,
                        // unchecks the other and disables app settings.
                        DB_VideoPictureSettingsPageViewModel_.UseAppSettings_IsEnabled = DB_VideoPictureSettingsPageViewModel_.UseLANLETRASettings_IsChecked;

                        // mainSet 1 to 4 checks the matching preset radio and 0 the custom one;
                        // any other value leaves the preset radios as they were. Only true is
                        // written here, no radio is set to false.
                        int presetValue = SMMVideo.mainSetFeature.mainSet.Requested;
                        switch (presetValue)
                        {
                            case 1:
                                DB_VideoPictureSettingsPageViewModel_.Preset1_IsChecked = true;
                                break;
                            case 2:
                                DB_VideoPictureSettingsPageViewModel_.Preset2_IsChecked = true;
                                break;
                            case 3:
                                DB_VideoPictureSettingsPageViewModel_.Preset3_IsChecked = true;
                                break;
                            case 4:
                                DB_VideoPictureSettingsPageViewModel_.Preset4_IsChecked = true;
                                break;
                            case 0:
                                DB_VideoPictureSettingsPageViewModel_.PresetCustom_IsChecked = true;
                                break;
                        }

                        DB_VideoPictureSettingsPageViewModel_.Brightness_Min = (int)SMMVideo.overlayFeature.brightness.Min;
                        DB_VideoPictureSettingsPageViewModel_.Brightness_Max = (int)SMMVideo.overlayFeature.brightness.Max;
                        DB_VideoPictureSettingsPageViewModel_.Brightness_Step = (int)SMMVideo.overlayFeature.brightness.Step;
                        DB_VideoPictureSettingsPageViewModel_.Brightness_Value = (int)SMMVideo.overlayFeature.brightness.Requested;

                        // Saturation and contrast limits, steps and values are multiplied by 100
                        // for the sliders, the inverse of the division in their handlers. Example:
                        // a range of 0 to 2 with step 0.01 becomes 0 to 200 with step 1.
                        DB_VideoPictureSettingsPageViewModel_.Saturation_Min = (SMMVideo.overlayFeature.saturation.Min) * 100;
                        DB_VideoPictureSettingsPageViewModel_.Saturation_Max = (SMMVideo.overlayFeature.saturation.Max) * 100;
                        DB_VideoPictureSettingsPageViewModel_.Saturation_Step = (SMMVideo.overlayFeature.saturation.Step) * 100;
                        DB_VideoPictureSettingsPageViewModel_.Saturation_Value = ((SMMVideo.overlayFeature.saturation.Requested) * 100);

                        DB_VideoPictureSettingsPageViewModel_.Contrast_Min = (SMMVideo.overlayFeature.contrast.Min) * 100;
                        DB_VideoPictureSettingsPageViewModel_.Contrast_Max = (SMMVideo.overlayFeature.contrast.Max) * 100;
                        DB_VideoPictureSettingsPageViewModel_.Contrast_Step = (SMMVideo.overlayFeature.contrast.Step) * 100;
                        DB_VideoPictureSettingsPageViewModel_.Contrast_Value = (SMMVideo.overlayFeature.contrast.Requested) * 100;

                        // Tint takes hue's range, step and value as they are.
                        DB_VideoPictureSettingsPageViewModel_.Tint_Min = SMMVideo.overlayFeature.hue.Min;
                        DB_VideoPictureSettingsPageViewModel_.Tint_Max = SMMVideo.overlayFeature.hue.Max;
                        DB_VideoPictureSettingsPageViewModel_.Tint_Step = SMMVideo.overlayFeature.hue.Step;
                        DB_VideoPictureSettingsPageViewModel_.Tint_Value = SMMVideo.overlayFeature.hue.Requested;                        
                    }

                    // Advanced Color
                    bool fleshToneFeature_visible = SMMVideo.fleshToneFeature.VisibleToPRIRETIA;
                    bool staticGammaFeature_visible = SMMVideo.staticGammaFeature.VisibleToPRIRETIA;
                    bool blueStretchFeature_visible = SMMVideo.blueStretchFeature.VisibleToPRIRETIA;
                    bool dynamicRangeFeature_visible = SMMVideo.dynamicRangeFeature.VisibleToPRIRETIA;

                    bool fleshToneFeature_active = SMMVideo.fleshToneFeature.Active;
                    bool staticGammaFeature_active = SMMVideo.staticGammaFeature.Active;
                    bool blueStretchFeature_active = SMMVideo.blueStretchFeature.Active;
                    bool dynamicRangeFeature_active = SMMVideo.dynamicRangeFeature.Active;

                    // The advanced colour group is shown if any of the four features is visible
                    // and enabled if any one is Active, so one active feature keeps the group
                    // usable while its siblings are enabled or disabled one by one below.
                    DB_VideoPictureSettingsPageViewModel_.gbAdvancedColor_Visibility = (fleshToneFeature_visible || staticGammaFeature_visible || blueStretchFeature_visible || dynamicRangeFeature_visible) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    DB_VideoPictureSettingsPageViewModel_.gbAdvancedColor_IsEnabled = (fleshToneFeature_active || staticGammaFeature_active || blueStretchFeature_active || dynamicRangeFeature_active) ? true : false;

                    // FleshTone
                    DB_VideoPictureSettingsPageViewModel_.FleshTone_Visibility = fleshToneFeature_visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    // Flesh tone controls are filled only when visible; the checkbox is enabled by
                    // Active, and the slider needs both Active and the requested enable flag.
                    if (fleshToneFeature_visible)
                    {
                        DB_VideoPictureSettingsPageViewModel_.FleshTone_IsEnabled = fleshToneFeature_active;
                        DB_VideoPictureSettingsPageViewModel_.FleshTone_IsChecked = SMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested;
                        DB_VideoPictureSettingsPageViewModel_.FleshToneCtrl_IsEnabled = SMMVideo.fleshToneFeature.Active && SMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested;
                        DB_VideoPictureSettingsPageViewModel_.FleshToneCtrl_Min = SMMVideo.fleshToneFeature.fleshToneCtrl.Min;
                        DB_VideoPictureSettingsPageViewModel_.FleshToneCtrl_Max = SMMVideo.fleshToneFeature.fleshToneCtrl.Max;
                        DB_VideoPictureSettingsPageViewModel_.FleshToneCtrl_Step = SMMVideo.fleshToneFeature.fleshToneCtrl.Step;
                        DB_VideoPictureSettingsPageViewModel_.FleshToneCtrl_Value = SMMVideo.fleshToneFeature.fleshToneCtrl.Requested;
                    }

                    // Static Gamma
                    DB_VideoPictureSettingsPageViewModel_.StaticGamma_Visibility = staticGammaFeature_visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    if (staticGammaFeature_visible)
                    {
                        DB_VideoPictureSettingsPageViewModel_.StaticGamma_IsEnabled = staticGammaFeature_active;
                        DB_VideoPictureSettingsPageViewModel_.StaticGamma_IsChecked = SMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested;
                        DB_VideoPictureSettingsPageViewModel_.StaticGammaCtrl_IsEnabled = SMMVideo.staticGammaFeature.Active && SMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested;
                        DB_VideoPictureSettingsPageViewModel_.StaticGammaCtrl_Min = SMMVideo.staticGammaFeature.staticGammaCtrl.Min;
                        DB_VideoPictureSettingsPageViewModel_.StaticGammaCtrl_Max = SMMVideo.staticGammaFeature.staticGammaCtrl.Max;
                        DB_VideoPictureSettingsPageViewModel_.StaticGammaCtrl_Step = SMMVideo.staticGammaFeature.staticGammaCtrl.Step;
                        DB_VideoPictureSettingsPageViewModel_.StaticGammaCtrl_Value = SMMVideo.staticGammaFeature.staticGammaCtrl.Requested;
                        // When isStaticGammaValue.Current is set, the text is the requested value
                        // divided by 100; otherwise it is an entry of
                        // SMMStaticGammaFeature.gammaText at index requested + 1, so a requested
                        // value of -1 reads entry 0.
                        DB_VideoPictureSettingsPageViewModel_.StaticGammaCtrl_ValueText = SMMVideo.staticGammaFeature.isStaticGammaValue.Current ? (SMMVideo.staticGammaFeature.staticGammaCtrl.Requested / 100).ToString() : SMMStaticGammaFeature.gammaText[(int)SMMVideo.staticGammaFeature.staticGammaCtrl.Requested + 1];
                    }

                    // Blue Stretch
                    DB_VideoPictureSettingsPageViewModel_.BlueStretch_Visibility = blueStretchFeature_visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    if (blueStretchFeature_visible)
                    {
                        DB_VideoPictureSettingsPageViewModel_.BlueStretch_IsEnabled = blueStretchFeature_active;
                        DB_VideoPictureSettingsPageViewModel_.BlueStretch_IsChecked = SMMVideo.blueStretchFeature.blueStretch.Requested;
                    }

                    // Dynamic Range
                    DB_VideoPictureSettingsPageViewModel_.DynamicRange_Visibility = dynamicRangeFeature_visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    if (dynamicRangeFeature_visible)
                    {
                        DB_VideoPictureSettingsPageViewModel_.DynamicRange_IsEnabled = dynamicRangeFeature_active;
                        DB_VideoPictureSettingsPageViewModel_.DynamicRange_IsChecked = SMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Requested;
                        DB_VideoPictureSettingsPageViewModel_.DynamicRangeCtrl_IsEnabled = SMMVideo.dynamicRangeFeature.Active && SMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Requested;

                        // A requested 0 means dynamic range is off and says nothing about Full or
                        // Limited, so the radios keep their state and Full is checked only when
                        // neither is. That keeps the last choice for
                        // DynamicRange_IsChecked_Command_Execute when the range is turned back on.
                        // Values other than 0, 1 and 2 leave the radios alone.
                        if (SMMVideo.dynamicRangeFeature.dynamicRange.Requested == 0)
                        {
                            if (!DB_VideoPictureSettingsPageViewModel_.DynamicRangeFull_IsChecked && !DB_VideoPictureSettingsPageViewModel_.DynamicRangeLimited_IsChecked)
                            {
                                DB_VideoPictureSettingsPageViewModel_.DynamicRangeFull_IsChecked = true;
                            }
                        }
                        else
                        {
                            switch (SMMVideo.dynamicRangeFeature.dynamicRange.Requested)
                            {
                                case 1:
                                    DB_VideoPictureSettingsPageViewModel_.DynamicRangeLimited_IsChecked = true;
                                    break;
                                case 2:
                                    DB_VideoPictureSettingsPageViewModel_.DynamicRangeFull_IsChecked = true;
                                    break;
                            }
                        }
                    }

                    // MMR Begin
                    MMRUtilities_.LoadFeatureData(SMMVideo, PageID_, ref Strings_, ref FeatureCollection_);

                    // LoadFeatureData fills Strings_ and FeatureCollection_ through ref arguments;
                    // those results, with the aspect and DB_MMVideo_, are then assigned on the
                    // DBVideoPageViewModel type itself, so every item view model reads the same
                    // shared values.
                    DBVideoPageViewModel.Strings = Strings_;
                    DBVideoPageViewModel.DBMMVideo = DB_MMVideo_;
                    DBVideoPageViewModel.SMMVideo = SMMVideo;
                    DBVideoPageViewModel.FeatureCollection = FeatureCollection_;

                    // The first load hands the dictionary to the view model as it is; later loads
                    // copy into the collections the view model already holds instead of replacing
                    // them.
                    if (DB_VideoPictureSettingsPageViewModel_.FeatureCollection == null)
                    {
                        DB_VideoPictureSettingsPageViewModel_.FeatureCollection = FeatureCollection_;
                    }
                    else
                    {
                        try
                        {
                            if (FeatureCollection_ != null)
                            {
                                // Each top-level item that no longer Equals the one at the same
                                // key and index is replaced through the ObservableCollection
                                // indexer, which raises a change notification; sub-feature items
                                // are copied every time, without a comparison. The view model must
                                // already hold every key and at least as many items; a missing key
                                // or index throws, the catch logs its message and the rest of the
                                // merge is skipped.
                                foreach (int key_1 in FeatureCollection_.Keys)
                                {
                                    var oc = FeatureCollection_[key_1];
                                    for (int i = 0; i < oc.Count; i++)
                                    {
                                        if (!oc[i].Equals(DB_VideoPictureSettingsPageViewModel_.FeatureCollection[key_1][i]))
                                        {
                                            DB_VideoPictureSettingsPageViewModel_.FeatureCollection[key_1][i] = oc[i];
                                        }
                                        if (oc[i].SubFeatureCollection != null)
                                        {
                                            foreach (int key in oc[i].SubFeatureCollection.Keys)
                                            {
                                                for (int k = 0; k < oc[i].SubFeatureCollection[key].Count; k++)
                                                {
                                                    DB_VideoPictureSettingsPageViewModel_.FeatureCollection[key_1][i].SubFeatureCollection[key][k] = oc[i].SubFeatureCollection[key][k];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LOG.Foundation.LogMessages.LogError(e.Message);
                        }
                    }
                    // MMR End
                    if (!MMRVisibility())
                    {
                        // With no visible extra feature (MMRVisibility false), the static advanced
                        // colour section follows gbAdvancedColor_Visibility and gets the localized
                        // colour stretch group name as its header; otherwise these two properties
                        // are not touched.
                        DB_VideoPictureSettingsPageViewModel_.StaticAdvColorVisibility = DB_VideoPictureSettingsPageViewModel_.gbAdvancedColor_Visibility == System.Windows.Visibility.Visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                        DB_VideoPictureSettingsPageViewModel_.StaticAdvColorHeader = Localization.Foundation.Private.MMVideo.COLORSTRETCHADV_VISUALGROUPNAME;
                    }
                    
                    DB_VideoPictureSettingsPageViewModel_.NotifyFeaturePropertiesChange();
                    // The anchor section visibilities are copied from the group visibilities
                    // computed above, so these lines must stay after them.
                    DB_VideoPictureSettingsPageViewModel_.AnchorSection_BasicColorVisibility = DB_VideoPictureSettingsPageViewModel_.gbOverylay_Visibility;
                    DB_VideoPictureSettingsPageViewModel_.AnchorSection_AdvancedColorVisibility = DB_VideoPictureSettingsPageViewModel_.gbAdvancedColor_Visibility;

                    if (null != DB_MMVideo_)
                    {
                        // The basic colour info message is shown only when
                        // DB_MMVideo_.GetAALinkedModeGPU returns true.
                        DB_VideoPictureSettingsPageViewModel_.BasicColorInfoVisibility = DB_MMVideo_.GetAALinkedModeGPU() ? Visibility.Visible : Visibility.Collapsed;
                    }
                    // The preview and the two info messages are refreshed after every colour value
                    // above has been set on the view model.
                    DB_VideoPictureSettingsPageViewModel_.UpdatePreview();

                    DB_VideoPictureSettingsPageViewModel_.InfoMessageBatteryState_Visibility = DB_MMVideo_.GetInfoMessageBatteryState_Visibility();
                    DB_VideoPictureSettingsPageViewModel_.InfoMessageVQOnDX11_Visibility = DB_MMVideo_.GetInfoMessageVQOnDX11_Visibility();
                   
                }
            }

            // Lowered only here, at the end of the method, whether or not SMMVideo was present and
            // visible.
            PopulatingUI = false;
        }

        /// <summary>
        /// Records the shown page, replaces its related leaves with whichever of the four named
        /// leaves exist under its root, and publishes anchors before the base show runs. Clearing
        /// first means leaves from an earlier show are not kept.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            IDBTreePage_ = pageToShow;

            IDBTreePage_.ClearRelatedLeafNodes();

            IDBTreeNodeLeaf leaf = IDBTreePage_.Root.FindLeaf(LEAF_LCD_Attributes, true);
            if (null != leaf)
            {
                IDBTreePage_.AddRelatedLeafNode(leaf);
            }
            leaf = IDBTreePage_.Root.FindLeaf(LEAF_DFP_Attributes, true);
            if (null != leaf)
            {
                IDBTreePage_.AddRelatedLeafNode(leaf);
            }
            leaf = IDBTreePage_.Root.FindLeaf(LEAF_CRT_Attributes, true);
            if (null != leaf)
            {
                IDBTreePage_.AddRelatedLeafNode(leaf);
            }

            leaf = IDBTreePage_.Root.FindLeaf(LEAF_DesktopColour, true);
            if (null != leaf)
            {
                IDBTreePage_.AddRelatedLeafNode(leaf);
            }

            // Reads IDBTreePage_, so it must run after the assignment above.
            UpdateAnchorSection();
            base.DoShow(pageToShow);
        }
		
        /// <summary>
        /// Undoes DoShow: anchors and related leaves are removed from the page stored at show time,
        /// not from the argument, and the reference is then dropped, so each DoHide expects a
        /// preceding DoShow.
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            IDBTreePage_.ClearAnchors();
            IDBTreePage_.ClearRelatedLeafNodes();
            IDBTreePage_ = null;
            base.DoHide(pageToHide);
        }

        /// <summary>
        /// Scrolls the page to the anchor section named by anchor.InstanceName; unknown names are
        /// ignored. It climbs the visual tree from the anchor element's parent until it reaches a
        /// ScrollContentPresenter, takes that viewport's actual size, focuses the element and asks
        /// it to bring into view a rectangle of that size starting at the element's own top-left
        /// corner.
        /// </summary>
        public void SetAnchor(IDBTreePageAnchor anchor)
        {
            if (null != DB_VideoPictureSettingsPageViewModel_ && DB_VideoPictureSettingsPageViewModel_.AnchorSections.ContainsKey(anchor.InstanceName))
            {
                System.Windows.DependencyObject anchorParent = System.Windows.Media.VisualTreeHelper.GetParent(DB_VideoPictureSettingsPageViewModel_.AnchorSections[anchor.InstanceName].AnchorElement as System.Windows.FrameworkElement);
                Size wpfSize = new Size();
                while (true)
                {
                    if (null != anchorParent && anchorParent is System.Windows.Controls.ScrollContentPresenter)
                    {
                        wpfSize.Height = (anchorParent as System.Windows.Controls.ScrollContentPresenter).ActualHeight;
                        wpfSize.Width = (anchorParent as System.Windows.Controls.ScrollContentPresenter).ActualWidth;
                        break;
                    }
                    else
                    {
                        anchorParent = System.Windows.Media.VisualTreeHelper.GetParent(anchorParent);
                    }
                }

                DB_VideoPictureSettingsPageViewModel_.AnchorSections[anchor.InstanceName].AnchorElement.Focus();
                DB_VideoPictureSettingsPageViewModel_.AnchorSections[anchor.InstanceName].AnchorElement.BringIntoView(new Rect(wpfSize));
            }
        }

        /// <summary>
        /// Publishes anchor sections to the tree page, only for UserType.User and only when the
        /// view model has more than one section. Visible sections are added with their title and
        /// priority and hidden ones removed, so calling it again after visibilities change brings
        /// the anchors up to date. Example: three sections with one hidden give two AddAnchor calls
        /// and one RemoveAnchor.
        /// </summary>
        public void UpdateAnchorSection()
        {
            if (VELVIVEX.CLI.Component.Dashboard.Shared.UserType.User != IDBTreePage_.Root.UserType)
            {
                return;
            }

            if (null != DB_VideoPictureSettingsPageViewModel_ && DB_VideoPictureSettingsPageViewModel_.AnchorSections.Count > 1)
            {
                foreach (KeyValuePair<string, AnchorSectionItem> item in DB_VideoPictureSettingsPageViewModel_.AnchorSections)
                {
                    if (item.Value.IsVisible)
                    {
                        IDBTreePage_.AddAnchor(item.Key, item.Value.Title, string.Empty, item.Value.Priority);
                    }
                    else
                    {
                        IDBTreePage_.RemoveAnchor(item.Key);
                    }
                }
            }
        }

    #endregion // DBViewModelController overrides

        /// <summary>
        /// Returns true as soon as any item in any extra feature collection is Visible, using the
        /// inner break and the outer check to stop both loops; false when FeatureCollection_ is
        /// null, empty or holds only hidden items. DoAspectValueChanges uses a false result to show
        /// the static advanced colour section instead.
        /// </summary>
        private bool MMRVisibility()
        {
            bool FeatureVisibility = false;
            if (FeatureCollection_ != null)
            {
                foreach (var feature in FeatureCollection_.Values)
                {
                    foreach (var subFeature in feature)
                    {
                        if (subFeature.Feature_Visibility == System.Windows.Visibility.Visible)
                        {
                            FeatureVisibility = true;
                            break;
                        }
                    }

                    if (FeatureVisibility == true)
                    {
                        break;
                    }
                }
            }
            return FeatureVisibility;
        }
    }
}
