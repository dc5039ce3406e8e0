/*
 * Drives the video quality page of the dashboard: it wires the view model's commands, turns user
 * edits to theater (overlay) mode, demo mode and video rendering features into Requested values on
 * the SMMVideo aspect, and pushes each change with Put after calling
 * RegisterBlockGDQueryVideoValuesEvent. In the other direction, DoAspectValueChanges fills the
 * view model from a new aspect while PopulatingUI is set, and every command handler returns early
 * while that flag is on. DoShow records the tree page and clears the cached feature groups;
 * DoAspectValueChanges and UpdateAnchorSection then depend on that page, and DoHide releases it.
 * Feature groups loaded through MMRUtilities are copied into the view model and also decide which
 * anchor sections the page offers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    using Localization = VELVIVEX.Localization.Foundation;

    /// <summary>
    /// Registered for DBAspect_Changes notifications, so a changed aspect arrives through
    /// DoAspectValueChanges and is not read again by each command.
    /// </summary>
    internal sealed class DB_VideoQualitySettingsPageVMController : DBPageViewModelController 
    {
        #region Constants

        /// <summary>
        /// Leaf names that DoShow looks up in the tree and adds as related leaf nodes; a name that
        /// is not found is skipped.
        /// </summary>
        internal const String LEAF_LCD_Attributes = "Leaf_LCD_Attributes";
        internal const String LEAF_DFP_Attributes = "Leaf_DFP_Attributes";
        internal const String LEAF_CRT_Attributes = "Leaf_CRT_Attributes";
        internal const String LEAF_DesktopColour = "Leaf_DisplaysColour2";

        #endregion

        #region Members

        /// <summary>
        /// Created in the base constructor call and cast back here; every handler and the
        /// population code read and write the page through this reference.
        /// </summary>
        internal readonly DB_VideoQualitySettingsPageViewModel DB_VideoQualitySettingsPageViewModel_;
        /// <summary>
        /// Set in the constructor from the passed aspect, then replaced from the tree page's aspect
        /// on each DoAspectValueChanges.
        /// </summary>
        private DB_MMVideo dbAspect;
        /// <summary>
        /// Set by DoShow and set to null by DoHide, so DoAspectValueChanges and UpdateAnchorSection
        /// rely on running while the page is shown.
        /// </summary>
        private IDBTreePage IDBTreePage_;
        /// <summary>
        /// Read from settings only when sameOnAllAsStandard is false; otherwise it keeps its
        /// earlier value. It controls whether the Clone list begins with the 'same on all' entry
        /// and so shifts the index mapping.
        /// </summary>
        private Boolean hideSameOnAllVideo = false;
        /// <summary>
        /// Refreshed on every DoAspectValueChanges; the clone mapping and Extend enabling read its
        /// extended-display support flag.
        /// </summary>
        private SGraphicsAdapter curAdapter = null;

        /// <summary>
        /// Both are derived from theaterFeature.displayMode.Requested during population and turned
        /// into the selected list index; they are not written back to the aspect.
        /// </summary>
        internal DB_MMVideo.DisplayMode cloneMode;
        internal DB_MMVideo.DisplayMode extendedMode;

        /// <summary>
        /// Gives null when SAspect is not an SMMVideo, and every command handler tests for that
        /// before it touches any feature.
        /// </summary>
        private SMMVideo SMMVideo { get { return (SAspect as SMMVideo) ?? null; } }
        private SGraphicsCaste SGraphicsCaste { get { return (SCaste as SGraphicsCaste) ?? null; } }
        /// <summary>
        /// Settings path prefix passed to Settings.ReadSetting when looking up HideSameOnAllVideo.
        /// </summary>
        private String[] prefixes = new String[] { "Dashboard" };

        /// <summary>
        /// Passed by ref to MMRUtilities.LoadFeatureData together with FeatureCollection_, so
        /// either may be replaced by that call.
        /// </summary>
        private Dictionary<String, String> Strings_ = null;
        /// <summary>
        /// Tells MMRUtilities which page's features to check, reset and load in AtDefault,
        /// Default_Command_Execute and DoAspectValueChanges.
        /// </summary>
        public Int32 PageID_ = 1;

        // video features ...
        private Int32 DemoMode_SelectedIndex;

        // internal
        private Boolean PopulatingUI = false;
        /// <summary>
        /// Maps a group key to that group's feature view models; DoShow clears it and sets it to
        /// null so the next population builds fresh groups.
        /// </summary>
        private Dictionary<Int32, ObservableCollection<DBVideoPageViewModel>> FeatureCollection_ = null;

        // helpers
        private MMRUtilities MMRUtilities_ = new MMRUtilities();

        #endregion

        #region Constructor

        /// <summary>
        /// The view model is built inline and handed to the base, which exposes it as ViewModel;
        /// commands are attached before the aspect is stored, and none of them runs until an aspect
        /// is present because each checks SMMVideo first.
        /// </summary>
        internal DB_VideoQualitySettingsPageVMController(String name, IDBAspect iDBAspect) :
            base(new DB_VideoQualitySettingsPageViewModel("DB_VideoQualitySettingsPageViewModel"), name, null,
            DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            // create controller GUI (i.e. ViewModel)
            DB_VideoQualitySettingsPageViewModel_ = this.ViewModel as DB_VideoQualitySettingsPageViewModel;

            // create controller ICommands
            DB_VideoQualitySettingsPageViewModel_.Default_Command = new RelayCommand(this.Default_Command_Execute);
            // Each handler reads its input from view model properties rather than from the command
            // parameter.
            DB_VideoQualitySettingsPageViewModel_.OTMModeSelectedIndex_Command = new RelayCommand(this.OTMModeSelectedIndex_Command_Execute);
            DB_VideoQualitySettingsPageViewModel_.TheaterModeSourceVideo_Value_Command = new RelayCommand(this.TheaterModeSourceVideo_Value_Command_Execute);
            DB_VideoQualitySettingsPageViewModel_.TheaterModeFullScreenVideo_Value_Command = new RelayCommand(this.TheaterModeFullScreenVideo_Value_Command_Execute);
            DB_VideoQualitySettingsPageViewModel_.DemoMode_IsChecked_Command = new RelayCommand(this.DemoMode_IsChecked_Command_Execute);
            DB_VideoQualitySettingsPageViewModel_.DemoModeSplitScreen_Value_Command = new RelayCommand(this.DemoModeSplitScreen_Value_Command_Execute);
            DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOn_Value_Command = new RelayCommand(this.DemoModeEnhanceVideoOn_Value_Command_Execute);
            DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOff_Value_Command = new RelayCommand(this.DemoModeEnhanceVideoOff_Value_Command_Execute);

            // get Aspect control
            dbAspect = iDBAspect as DB_MMVideo;
        }

        #endregion

        #region Destructor

        /// <summary>
        /// The view model is destroyed before base.DoDestroy releases the remaining resources.
        /// </summary>
        protected sealed override void DoDestroy()
        {
            // release ViewModel
            DB_VideoQualitySettingsPageViewModel_.Destroy();

            // release helpers
            MMRUtilities_ = null;

            // release all owned resources
            base.DoDestroy();
        }

        #endregion

        #region DBPageViewModelController Overrides

        /// <summary>
        /// Returns true when either the aspect or dbAspect is missing. Otherwise theater and demo
        /// features are passed by instance name as an ignore list to dbAspect.AtDefault, and the
        /// rendering features of this page are checked separately by MMRUtilities.
        /// </summary>
        protected sealed override Boolean AtDefault()
        {
            Boolean atDefault = true;
            if (null != this.SMMVideo && null != this.dbAspect)
            {
                String[] ignoreIndexList = null;
                ignoreIndexList = new String[] 
                    {
                        this.SMMVideo.theaterFeature.InstanceName,
                        this.SMMVideo.demoModeFeature.InstanceName
                    };

                if (null != ignoreIndexList)
                {
                    atDefault = this.dbAspect.AtDefault(this.SMMVideo, ignoreIndexList);
                }

                // The &= means the page counts as at default only if both the aspect check and the
                // rendering feature check agree.
                atDefault &= this.MMRUtilities_.AtDefault(this.SMMVideo, this.PageID_);
            }
            return atDefault;
        }

        /// <summary>
        /// The Default button is always offered on this page.
        /// </summary>
        protected sealed override Boolean ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// Resets theater and demo features to their Default values only when each is accessible
        /// (privilege not None), visible, and not already at default; rendering features are reset
        /// by MMRUtilities. Put runs once, and only if at least one of the three reported a change.
        /// </summary>
        public void Default_Command_Execute(object param)
        {
            Boolean aspectChanged = false;
            if (null != this.SMMVideo)
            {
                // A Privilege of None means the user cannot reach the feature, so it is left
                // untouched even when it differs from its default.
                Usability u = this.SMMVideo.theaterFeature.Usability;
                if (!((Privilege)u.Accessible == Privilege.None)
                    && this.SMMVideo.theaterFeature.VisibleToPRIRETIA
                    && !this.SMMVideo.theaterFeature.AtDefault())
                {
                    aspectChanged = true;
                    // Both display mode and theater settings are reset together because the
                    // feature's AtDefault covers the pair.
                    this.SMMVideo.theaterFeature.displayMode.Requested = this.SMMVideo.theaterFeature.displayMode.Default;
                    this.SMMVideo.theaterFeature.theaterSettings.Requested = this.SMMVideo.theaterFeature.theaterSettings.Default;
                }
                if (!((Privilege)this.SMMVideo.demoModeFeature.Usability.Accessible == Privilege.None)
                    && this.SMMVideo.demoModeFeature.VisibleToPRIRETIA
                    && !this.SMMVideo.demoModeFeature.AtDefault())
                {
                    aspectChanged = true;
                    this.SMMVideo.demoModeFeature.DemoModeState.Requested = this.SMMVideo.demoModeFeature.DemoModeState.Default;
                    this.SMMVideo.demoModeFeature.DemoModeMode.Requested = this.SMMVideo.demoModeFeature.DemoModeMode.Default;
                }

                // The |= lets a rendering-only reset trigger the Put even when theater and demo
                // were already at default.
                aspectChanged |= this.MMRUtilities_.SetDefaults(this.SMMVideo, this.PageID_);
            }

            if (aspectChanged)
            {
                // Every write path on this page calls this registration directly before Put.
                this.dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                this.Put(this.SMMVideo);
            }
        }

        /// <summary>
        /// Converts the selected list index into a displayMode code by the current display manager
        /// mode. When that mode is neither Clone nor Extend, newMode stays -1 and -1 is still
        /// requested and put.
        /// </summary>
        public void OTMModeSelectedIndex_Command_Execute(object param)
        {
            if (null == this.SMMVideo)
            {
                return;
            }

            // Population sets OTMModeSelectedIndex, and this guard keeps that from being treated
            // as a user choice.
            if (PopulatingUI)
            {
                return;
            }

            int newMode = -1;

            if (this.SMMVideo.theaterFeature.displayMngrMode.Current == OverlayDisplay.Clone)
            {
                // In Clone the index meaning depends on hideSameOnAllVideo and adapter support,
                // which SetDisplayModeFromClone takes into account.
                newMode = SetDisplayModeFromClone(DB_VideoQualitySettingsPageViewModel_.OTMModeSelectedIndex);
            }
            else if (this.SMMVideo.theaterFeature.displayMngrMode.Current == OverlayDisplay.Extend)
            {
                newMode = SetDisplayModeFromExtended(DB_VideoQualitySettingsPageViewModel_.OTMModeSelectedIndex);
            }

            // The mapped code replaces the whole display mode; no other theater value changes
            // here.
            this.SMMVideo.theaterFeature.displayMode.Requested = newMode;
            
            this.dbAspect.RegisterBlockGDQueryVideoValuesEvent();
            this.Put(this.SMMVideo);
        }

        /// <summary>
        /// Keeps the upper nibble of theaterSettings and sets the lower nibble to 1, regardless of
        /// the checkbox state: for example 0x32 becomes 0x30 + 0x01 = 0x31. The full screen option
        /// is cleared in the view model, so only one of the pair shows as selected.
        /// </summary>
        public void TheaterModeSourceVideo_Value_Command_Execute(object param)
        {
            if (null == this.SMMVideo)
            {
                return;
            }

            if (PopulatingUI)
            {
                return;
            }

            DB_VideoQualitySettingsPageViewModel_.TheaterModeFullScreenVideo_Value = false;

            // The mask 0xF0 drops any previous low-nibble choice, so selecting the same option
            // twice still yields 0x_1.
            Int32 theaterModeSettings = (this.SMMVideo.theaterFeature.theaterSettings.Requested & 0xF0) + 0x01;
            this.SMMVideo.theaterFeature.theaterSettings.Requested = theaterModeSettings;
            
            this.dbAspect.RegisterBlockGDQueryVideoValuesEvent();
            this.Put(this.SMMVideo);
        }

        /// <summary>
        /// Same as the source video handler but writes 2 into the low nibble: 0x31 becomes 0x30 +
        /// 0x02 = 0x32. Population reads this nibble back to decide which option is checked.
        /// </summary>
        public void TheaterModeFullScreenVideo_Value_Command_Execute(object param)
        {
            if (null == this.SMMVideo)
            {
                return;
            }

            if (PopulatingUI)
            {
                return;
            }

            DB_VideoQualitySettingsPageViewModel_.TheaterModeSourceVideo_Value = false;

            Int32 theaterModeSettings = (this.SMMVideo.theaterFeature.theaterSettings.Requested & 0xF0) + 0x02;
            this.SMMVideo.theaterFeature.theaterSettings.Requested = theaterModeSettings;
        
            this.dbAspect.RegisterBlockGDQueryVideoValuesEvent();
            this.Put(this.SMMVideo);
        }
        
        /// <summary>
        /// Like the other commands, this returns while PopulatingUI is set, so setting
        /// DemoMode_IsChecked during population neither requests nor puts the state.
        /// </summary>
        public void DemoMode_IsChecked_Command_Execute(object param)
        {
            if (null == this.SMMVideo)
            {
                return;
            }

            if (PopulatingUI)
            {
                return;
            }

            // The checkbox state is requested as is; the mode is chosen below so that state and
            // mode are always put together.
            Boolean enabled = DB_VideoQualitySettingsPageViewModel_.DemoMode_IsChecked;
            this.SMMVideo.demoModeFeature.DemoModeState.Requested = enabled;

            // When turning on, a radio already selected wins in the order split screen, enhance
            // on, enhance off. With none selected, split screen is chosen only if the Right
            // capability bit is set in both the available and the supported sets; otherwise
            // enhance off is used.
            if (enabled)
            {
                if (DB_VideoQualitySettingsPageViewModel_.DemoModeSplitScreen_Value)
                {
                    this.SMMVideo.demoModeFeature.DemoModeMode.Requested = (Int32)VideoDemoModes.SplitScreen;
                }
                else if (DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOn_Value) 
                {
                    this.SMMVideo.demoModeFeature.DemoModeMode.Requested = (Int32)VideoDemoModes.EnhanceVideoOn;
                }
                else if (DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOff_Value)
                {
                    this.SMMVideo.demoModeFeature.DemoModeMode.Requested = (Int32)VideoDemoModes.EnhanceVideoOff;
                }
                else if (((int)this.SMMVideo.demoModeFeature.DemoModeAvailable_Set.Current & (int)DemoModeCaps.Right) == (int)DemoModeCaps.Right &&
                        ((int)this.SMMVideo.demoModeFeature.DemoModeSupported_Set.Current & (int)DemoModeCaps.Right) == (int)DemoModeCaps.Right)
                {
                    this.SMMVideo.demoModeFeature.DemoModeMode.Requested = (Int32)VideoDemoModes.SplitScreen;
                }
                else 
                { 
                    // if there is only one available then we default to EnhanceVideoOff
                   this.SMMVideo.demoModeFeature.DemoModeMode.Requested = (Int32)VideoDemoModes.EnhanceVideoOff;
                }
            }
            else
            {
                // Turning demo mode off also requests the Off mode, so the mode value never keeps
                // an active choice while the state is false.
                this.SMMVideo.demoModeFeature.DemoModeMode.Requested = (Int32)VideoDemoModes.Off;
            }
            this.dbAspect.RegisterBlockGDQueryVideoValuesEvent();
            this.Put(this.SMMVideo);
        }

        /// <summary>
        /// Acts only when the option becomes selected; deselecting it sends nothing. The other two
        /// options are cleared in the view model so they act as one radio group, then only the mode
        /// is requested.
        /// </summary>
        public void DemoModeSplitScreen_Value_Command_Execute(object param)
        {
            if (null == this.SMMVideo)
            {
                return;
            }

            if (PopulatingUI)
            {
                return;
            }

            if (DB_VideoQualitySettingsPageViewModel_.DemoModeSplitScreen_Value)
            {
                // only one should be active...
                DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOff_Value = false;
                DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOn_Value = false;

                // DemoModeState is not changed here; the demo checkbox handler owns it.
                this.SMMVideo.demoModeFeature.DemoModeMode.Requested = (Int32)VideoDemoModes.SplitScreen;
                this.dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                this.Put(this.SMMVideo);
            }
        }

        /// <summary>
        /// Mirror of the split screen handler for enhance on: it acts only when selected, clears
        /// the other two options, and requests EnhanceVideoOn.
        /// </summary>
        public void DemoModeEnhanceVideoOn_Value_Command_Execute(object param)
        {
            if (null == this.SMMVideo)
            {
                return;
            }

            if (PopulatingUI)
            {
                return;
            }

            if (DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOn_Value)
            {
                // only one should be active...
                DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOff_Value = false;
                DB_VideoQualitySettingsPageViewModel_.DemoModeSplitScreen_Value = false;

                this.SMMVideo.demoModeFeature.DemoModeMode.Requested = (Int32)VideoDemoModes.EnhanceVideoOn;
                this.dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                this.Put(this.SMMVideo);
            }
        }

        /// <summary>
        /// Mirror of the split screen handler for enhance off: it acts only when selected, clears
        /// the other two options, and requests EnhanceVideoOff.
        /// </summary>
        public void DemoModeEnhanceVideoOff_Value_Command_Execute(object param)
        {
            if (null == this.SMMVideo)
            {
                return;
            }

            if (PopulatingUI)
            {
                return;
            }

            if (DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOff_Value)
            {
                // only one should be active...
                DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOn_Value = false;
                DB_VideoQualitySettingsPageViewModel_.DemoModeSplitScreen_Value = false;

                this.SMMVideo.demoModeFeature.DemoModeMode.Requested = (Int32)VideoDemoModes.EnhanceVideoOff;
                this.dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                this.Put(this.SMMVideo);
            }
        }

        /// <summary>
        /// Fills the view model from the new aspect: page and feature visibility, theater list,
        /// selected index and options, demo options, rendering feature groups, anchors and info
        /// messages. Nothing past the null check runs if the new value is not an SMMVideo, but the
        /// adapter is still refreshed and PopulatingUI still goes through its set and clear.
        /// </summary>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            SMMVideo dbsmm = newSCCAA as SMMVideo;
            // Dereferences IDBTreePage_, so this must run between DoShow and DoHide.
            dbAspect = IDBTreePage_.IDBAspect as DB_MMVideo;
            // Set before any view model property is written so that command handlers return; it is
            // cleared only at the end of the method.
            PopulatingUI = true;

            curAdapter = dbAspect.Adapter.SAdapter as SGraphicsAdapter;
            if (null != dbsmm) 
            {
                // When 'same on all' is already standard, the separate entry is never listed, so
                // the setting is not read.
                if (!dbsmm.sameOnAllAsStandard)
                {
                    // determine hide or show 'Same On All Video'
                    hideSameOnAllVideo = Services.TRUE(Settings.ReadSetting(prefixes, "HideSameOnAllVideo"));
                }
                DB_VideoQualitySettingsPageViewModel_.VideoSettingsPage_Visibility =
                        dbsmm.VisibleToPRIRETIA ?
                            Visibility.Visible : Visibility.Collapsed;

                // per features visibility ...
                if (dbsmm.VisibleToPRIRETIA)
                {
                    // Disabled but visible when the aspect is not Active.
                    DB_VideoQualitySettingsPageViewModel_.VideoSettingsPage_IsEnabled =
                            dbsmm.Active;

                    // theater mode
                    Boolean visible = dbsmm.theaterFeature.VisibleToPRIRETIA;
                    DB_VideoQualitySettingsPageViewModel_.TheaterMode_Visibility =
                        visible ? Visibility.Visible : Visibility.Collapsed;
                    if (visible)
                    {
                        Boolean isEnabled = false;
                        // Theater controls are enabled only for an active feature with a display
                        // manager mode other than Off. In Extend they also need extended display
                        // support on the adapter; Clone and any other mode enable them.
                        if (dbsmm.theaterFeature.Active &&
                            OverlayDisplay.Off != dbsmm.theaterFeature.displayMngrMode.Current)
                        {
                            switch (dbsmm.theaterFeature.displayMngrMode.Current)
                            {
                                case OverlayDisplay.Extend:
                                    isEnabled = curAdapter.UsabilityDisplaysManagerExtended.Supported ? true : false;
                                    break;
                                default:
                                    isEnabled = true;
                                    break;
                            }
                        }

                        DB_VideoQualitySettingsPageViewModel_.TheaterMode_IsEnabled =
                            isEnabled;
                       
                        // set Current Display mode

                        OverlayDisplay cm = dbsmm.theaterFeature.displayMngrMode.Current;
                        // Off, Clone and Extend each get a description; any other value leaves the
                        // previous text in place.
                        switch (cm)
                        {
                            case OverlayDisplay.Off:
                                DB_VideoQualitySettingsPageViewModel_.CurrentDisplayModeDesc =
                                    Localization.Private.MMVideo.lblOTMSingleDisplayWarn;
                                break;
                            case OverlayDisplay.Clone:
                                DB_VideoQualitySettingsPageViewModel_.CurrentDisplayModeDesc =
                                    Localization.Private.MMVideo.lblOTMCloneDisplayModeDesc;
                                break;
                            case OverlayDisplay.Extend:
                                DB_VideoQualitySettingsPageViewModel_.CurrentDisplayModeDesc =
                                    Localization.Private.MMVideo.lblOTMExtendDisplayModeDesc;
                                break;
                        }

                        // Same three cases as the description, giving the short mode label.
                        OverlayDisplay cdm = dbsmm.theaterFeature.displayMngrMode.Current;
                        switch (cdm)
                        {
                            case OverlayDisplay.Off:
                                DB_VideoQualitySettingsPageViewModel_.CurrentDisplayMode =
                                    Localization.Private.MMVideo.lblOTMSingle;
                                break;
                            case OverlayDisplay.Clone:
                                DB_VideoQualitySettingsPageViewModel_.CurrentDisplayMode =
                                    Localization.Private.MMVideo.lblOTMClone;
                                break;
                            case OverlayDisplay.Extend:
                                DB_VideoQualitySettingsPageViewModel_.CurrentDisplayMode =
                                    Localization.Private.MMVideo.lblOTMExtend;
                                break;
                        }

                        // 'Same On All Displays' ...
                        ObservableCollection<String> oCC = new ObservableCollection<String>();
                        // Clone lists an optional 'same on all' entry (shown unless hidden by
                        // setting or already standard), then theater, then dual or standard.
                        // Extend lists theater then standard. Off leaves the list empty.
                        OverlayDisplay cmm = dbsmm.theaterFeature.displayMngrMode.Current;
                        switch (cmm)
                        {
                            case OverlayDisplay.Clone:
                                if (!hideSameOnAllVideo && !dbsmm.sameOnAllAsStandard)
                                {
                                    oCC.Add(Localization.Private.MMVideo.lblSameOnAllDisplay);
                                }
                                oCC.Add(Localization.Private.MMVideo.lblTheaterMode);
                                oCC.Add(dbsmm.sameOnAllAsStandard ?
                                            Localization.Private.MMVideo.lblDualMode :
                                            Localization.Private.MMVideo.lblStandardMode);
                                break;
                            case OverlayDisplay.Extend:
                                oCC.Add(Localization.Private.MMVideo.lblTheaterMode);
                                oCC.Add(Localization.Private.MMVideo.lblStandardMode);
                                break;
                        }
                        DB_VideoQualitySettingsPageViewModel_.OTMModeList = oCC;

                        // Stays -1 (no selection) when the manager mode is Off, when the decoded
                        // mode is Invalid, or in Extend without adapter support.
                        int dmdd = -1;
                        if (OverlayDisplay.Off != dbsmm.theaterFeature.displayMngrMode.Current)
                        {
                            // Decodes the requested display mode into one value for the clone
                            // display and one for the extended display; 0x05 and any unknown code
                            // give Invalid on both.
                            int cd = dbsmm.theaterFeature.displayMode.Requested;
                            switch (cd)
                            {
                                case 0x00: // Standard
                                    this.cloneMode = DB_MMVideo.DisplayMode.Standard;
                                    this.extendedMode = DB_MMVideo.DisplayMode.Standard;
                                    break;
                                case 0x01: // Theater
                                    this.cloneMode = DB_MMVideo.DisplayMode.Theater;
                                    this.extendedMode = DB_MMVideo.DisplayMode.Standard;
                                    break;
                                case 0x02: // TheaterExtended
                                    this.cloneMode = DB_MMVideo.DisplayMode.Standard;
                                    this.extendedMode = DB_MMVideo.DisplayMode.Theater;
                                    break;
                                case 0x03: // BothTheater
                                    this.cloneMode = DB_MMVideo.DisplayMode.Theater;
                                    this.extendedMode = DB_MMVideo.DisplayMode.Theater;
                                    break;
                                case 0x04: // SameOnAll
                                    // With sameOnAllAsStandard the 'same on all' mode is shown as
                                    // Standard, matching the list that then has no separate 'same
                                    // on all' entry.
                                    this.cloneMode = dbsmm.sameOnAllAsStandard ?
                                        DB_MMVideo.DisplayMode.Standard : DB_MMVideo.DisplayMode.SameOnAll;
                                    this.extendedMode = DB_MMVideo.DisplayMode.Standard;
                                    break;
                                case 0x05: // SameOnAllTheater
                                    this.cloneMode = DB_MMVideo.DisplayMode.Invalid;
                                    this.extendedMode = DB_MMVideo.DisplayMode.Invalid;
                                    break;
                                case 0x06: // SameOnAllExtended
                                    this.cloneMode = dbsmm.sameOnAllAsStandard ?
                                        DB_MMVideo.DisplayMode.Standard : DB_MMVideo.DisplayMode.SameOnAll;
                                    this.extendedMode = DB_MMVideo.DisplayMode.Theater;
                                    break;
                                default:
                                    this.cloneMode = DB_MMVideo.DisplayMode.Invalid;
                                    this.extendedMode = DB_MMVideo.DisplayMode.Invalid;
                                    break;
                            }

                            if (dbsmm.theaterFeature.displayMngrMode.Current == OverlayDisplay.Clone
                                && !this.cloneMode.Equals(DB_MMVideo.DisplayMode.Invalid))
                            {
                                // With the three-entry Clone list the index is 2 minus the clone
                                // mode's numeric value, otherwise 1 minus it, so one fewer leading
                                // entry shifts every index down by one.
                                dmdd = (!hideSameOnAllVideo && !dbsmm.sameOnAllAsStandard) ? 2 - (int)this.cloneMode : 1 - (int)this.cloneMode;
                            }
                            else if (dbsmm.theaterFeature.displayMngrMode.Current == OverlayDisplay.Extend
                                    && !this.extendedMode.Equals(DB_MMVideo.DisplayMode.Invalid)
                                    && curAdapter.UsabilityDisplaysManagerExtended.Supported)
                            {
                                // Extend uses the two-entry list, so its index is 1 minus the
                                // extended mode's numeric value.
                                dmdd = 1 - (int)this.extendedMode;
                            }
                        }

                        // Assigned while PopulatingUI is set, so
                        // OTMModeSelectedIndex_Command_Execute returns without putting a value.
                        DB_VideoQualitySettingsPageViewModel_.OTMModeSelectedIndex = dmdd;

                        // Only the low nibble of theaterSettings is read: 0x31 checks source
                        // video, 0x32 checks full screen, and any other low nibble leaves both
                        // unchecked.
                        DB_VideoQualitySettingsPageViewModel_.TheaterModeSourceVideo_Value =
                            ((dbsmm.theaterFeature.theaterSettings.Requested & 0x0F) == 0x01)
                            ? true : false;

                        DB_VideoQualitySettingsPageViewModel_.TheaterModeFullScreenVideo_Value =
                             ((dbsmm.theaterFeature.theaterSettings.Requested & 0x0F) == 0x02)
                            ? true : false;

                        // No tooltip is set for Off, so the previous one remains.
                        switch (dbsmm.theaterFeature.displayMngrMode.Current)
                        {
                            case OverlayDisplay.Clone:
                                DB_VideoQualitySettingsPageViewModel_.DisplayModeToolTip =
                                    Localization.Private.MMVideo.lblOTMCloneToolTip;
                                break;
                            case OverlayDisplay.Extend:
                                DB_VideoQualitySettingsPageViewModel_.DisplayModeToolTip =
                                    Localization.Private.MMVideo.lblOTMExtendToolTip;
                                break;
                        }
                    }

                    // demo mode
                    Boolean demoVisible = dbsmm.demoModeFeature.VisibleToPRIRETIA;
                    DB_VideoQualitySettingsPageViewModel_.DemoMode_Visibility =
                        demoVisible ? Visibility.Visible : Visibility.Collapsed;
                    if (demoVisible)
                    {
                        // Disabled but still visible when the demo feature is not Active.
                        DB_VideoQualitySettingsPageViewModel_.DemoMode_IsEnabled =
                            dbsmm.demoModeFeature.Active;

                        DB_VideoQualitySettingsPageViewModel_.DemoMode_IsChecked =
                            dbsmm.demoModeFeature.DemoModeState.Requested;

                        // Split screen is shown if the hardware supports the Right capability, but
                        // enabled only when demo mode is on and that capability is currently
                        // available.
                        DB_VideoQualitySettingsPageViewModel_.DemoModeSplitScreen_Visibility =
                            ((int)dbsmm.demoModeFeature.DemoModeSupported_Set.Current &
                            (int)DemoModeCaps.Right) == (int)DemoModeCaps.Right
                            ? Visibility.Visible : Visibility.Collapsed;

                        DB_VideoQualitySettingsPageViewModel_.DemoModeSplitScreen_IsEnabled =
                            dbsmm.demoModeFeature.DemoModeState.Requested &&
                            ((int)dbsmm.demoModeFeature.DemoModeAvailable_Set.Current &
                            (int)DemoModeCaps.Right) == (int)DemoModeCaps.Right;

                        // Each option uses getDemoModeMode, which falls back to the remembered
                        // DemoMode_SelectedIndex when the requested mode is 0.
                        DB_VideoQualitySettingsPageViewModel_.DemoModeSplitScreen_Value = 
                            getDemoModeMode((int)VideoDemoModes.SplitScreen);

                        DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOff_Value =
                            getDemoModeMode((int)VideoDemoModes.EnhanceVideoOff);

                        DB_VideoQualitySettingsPageViewModel_.DemoModeEnhanceVideoOn_Value =
                            getDemoModeMode((int)VideoDemoModes.EnhanceVideoOn);

                        // Remembers the requested mode while demo mode is on, so the radios can
                        // still show it when a later aspect requests mode 0. It reads
                        // this.SMMVideo, the aspect held by the base, rather than dbsmm.
                        if (dbsmm.demoModeFeature.DemoModeState.Requested)
                        {
                            DemoMode_SelectedIndex = SMMVideo.demoModeFeature.DemoModeMode.Requested;
                        }
                    }

                    // VideoRendering ...
                    MMRUtilities_.LoadFeatureData(dbsmm, PageID_,
                                                    ref this.Strings_, ref this.FeatureCollection_);
                    // These are assigned on the DBVideoPageViewModel type itself, so they are
                    // shared by every feature view model on the page.
                    DBVideoPageViewModel.Strings = Strings_;
                    DBVideoPageViewModel.DBMMVideo = dbAspect;
                    DBVideoPageViewModel.SMMVideo = dbsmm;
                    DBVideoPageViewModel.FeatureCollection = FeatureCollection_;

                    // The first population after DoShow assigns the loaded groups directly. Later
                    // passes replace, key by key and position by position, only the items that are
                    // not Equal, so bindings to the existing collections stay attached.
                    if (null == DB_VideoQualitySettingsPageViewModel_.FeatureCollection)
                    {
                        DB_VideoQualitySettingsPageViewModel_.FeatureCollection = FeatureCollection_;
                    }
                    else
                    {
                        try
                        {
                            // lets update rather than reinstantiate everything...
                            if (null != FeatureCollection_)
                            {
                                foreach (Int32 key in FeatureCollection_.Keys)
                                {
                                    ObservableCollection<DBVideoPageViewModel> source = FeatureCollection_[key];
                                    for (Int32 i = 0; i < source.Count; i++)
                                    {
                                        // Assumes the view model already holds every key and at
                                        // least as many items per group; a missing key or shorter
                                        // group throws, the message is logged, and the rest of
                                        // that update pass is skipped.
                                        if (!source[i].Equals(DB_VideoQualitySettingsPageViewModel_.FeatureCollection[key][i]))
                                        {
                                            DB_VideoQualitySettingsPageViewModel_.FeatureCollection[key][i] = source[i];
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LogMessages.LogError(e.Message);
                        }
                    }
                    // Raised after either branch so bound feature properties refresh even when no
                    // item was replaced.
                    DB_VideoQualitySettingsPageViewModel_.NotifyFeaturePropertiesChange();

                    // show\hide ...
                    DB_VideoQualitySettingsPageViewModel_.AnchorSection_VideoQualityVisibility =
                        visible || MMRVisibility() ?
                            Visibility.Visible : Visibility.Collapsed;
                    DB_VideoQualitySettingsPageViewModel_.AnchorSection_DemoModeVisibility =
                            dbsmm.demoModeFeature.VisibleToPRIRETIA ?
                            Visibility.Visible : Visibility.Collapsed;

                    // anchor sections
                    if (DB_VideoQualitySettingsPageViewModel_.AnchorSections.Count == 0) 
                    {
                        // Create section(s)...(Surface Scaling/Color Adjustment/Noise Reduction etc.)
                        foreach (Int32 key in FeatureCollection_.Keys)
                        {
                            // A group gets a section only if its first item is visible and has a
                            // group name. Name and priority are both the running count, so the
                            // first section added is named "0" with priority 0, the next "1" with
                            // priority 1.
                            if ((Visibility)DB_VideoQualitySettingsPageViewModel_.FeatureCollection[key][0].Group_Visibility == Visibility.Visible &&
                                    DB_VideoQualitySettingsPageViewModel_.FeatureCollection[key][0].VisualGroupName != null)
                            {
                                DB_VideoQualitySettingsPageViewModel_.AddAnchorSection(
                                    DB_VideoQualitySettingsPageViewModel_.AnchorSections.Count.ToString(),     // name
                                    DB_VideoQualitySettingsPageViewModel_.FeatureCollection[key][0].VisualGroupName,   // title
                                    null,
                                    DB_VideoQualitySettingsPageViewModel_.AnchorSections.Count,                // priority
                                    true);                                                                               // isVisible
                            }
                        }

                        // Demo Mode Section...
                        if ((Visibility)DB_VideoQualitySettingsPageViewModel_.AnchorSection_DemoModeVisibility == Visibility.Visible)
                        {
                            // Added after all feature groups, so demo mode always takes the last
                            // name and priority.
                            DB_VideoQualitySettingsPageViewModel_.AddAnchorSection(
                                    DB_VideoQualitySettingsPageViewModel_.AnchorSections.Count.ToString(),     // name
                                    Localization.Private.MMVideo.VideoDemoMode,                              // title
                                    null,
                                    DB_VideoQualitySettingsPageViewModel_.AnchorSections.Count,                // priority
                                    true);                                                                               // isVisible
                        }

                        // Pushes the newly built sections to the tree page as anchors.
                        UpdateAnchorSection();
                    }

                    // battery on state
                    DB_VideoQualitySettingsPageViewModel_.InfoMessageBatteryState_Visibility =
                        dbAspect.GetInfoMessageBatteryState_Visibility();

                    // VQ off trigger by D3D11
                    DB_VideoQualitySettingsPageViewModel_.InfoMessageVQOnDX11_Visibility =
                        dbAspect.GetInfoMessageVQOnDX11_Visibility();
                }
            }
            // Cleared here so later view model changes reach the command handlers again.
            PopulatingUI = false;
        }

        #endregion

        #region DBTreePage Excitation/relaxation

        /// <summary>
        /// Drops the cached feature groups and the view model's reference to them, so the next
        /// population takes the direct assignment path instead of updating item by item. It then
        /// records the page and rebuilds its related leaf list before base.DoShow runs.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (null != FeatureCollection_)
            {
                FeatureCollection_.Clear();
                FeatureCollection_ = null;
                if (null != DB_VideoQualitySettingsPageViewModel_)
                {
                    DB_VideoQualitySettingsPageViewModel_.FeatureCollection = null;
                }
            }

            this.IDBTreePage_ = pageToShow;
            // Cleared first so repeated shows do not accumulate duplicate related leaves.
            this.IDBTreePage_.ClearRelatedLeafNodes();

            IDBTreeNodeLeaf leaf = null;
            leaf = this.IDBTreePage_.Root.FindLeaf(LEAF_LCD_Attributes, true);
            if (leaf != null)
            {
                this.IDBTreePage_.AddRelatedLeafNode(leaf);
            }

            leaf = this.IDBTreePage_.Root.FindLeaf(LEAF_DFP_Attributes, true);
            if (leaf != null)
            {
                this.IDBTreePage_.AddRelatedLeafNode(leaf);
            }

            leaf = this.IDBTreePage_.Root.FindLeaf(LEAF_CRT_Attributes, true);
            if (leaf != null)
            {
                this.IDBTreePage_.AddRelatedLeafNode(leaf);
            }

            leaf = this.IDBTreePage_.Root.FindLeaf(LEAF_DesktopColour, true);
            if (leaf != null)
            {
                this.IDBTreePage_.AddRelatedLeafNode(leaf);
            }

            base.DoShow(pageToShow);
        }

        /// <summary>
        /// Clears anchor sections in the view model and anchors on the tree page before dropping
        /// the page reference, since the page is no longer reachable afterwards.
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            this.DB_VideoQualitySettingsPageViewModel_.ClearAnchorSection();
            this.IDBTreePage_.ClearAnchors();
            this.IDBTreePage_.ClearRelatedLeafNodes();
            this.IDBTreePage_ = null;

            base.DoHide(pageToHide);
        }
        #endregion

        /// <summary>
        /// Passes the selected anchor to the view model.
        /// </summary>
        public void SetAnchor(IDBTreePageAnchor anchor)
        {
            this.DB_VideoQualitySettingsPageViewModel_.Anchor_Selected = anchor;
        }

        /// <summary>
        /// Does nothing unless the tree root's user type is Admin. With no sections it clears all
        /// anchors; with more than one it adds visible sections and removes hidden ones by name.
        /// With exactly one section the tree page's anchors are left as they are.
        /// </summary>
        public void UpdateAnchorSection()
        {
            if (UserType.Admin != this.IDBTreePage_.Root.UserType)
            {
                return;
            }
            if (null != this.DB_VideoQualitySettingsPageViewModel_)
            {
                if (this.DB_VideoQualitySettingsPageViewModel_.AnchorSections.Count == 0)
                {
                    this.IDBTreePage_.ClearAnchors();
                    return;
                }

                if (this.DB_VideoQualitySettingsPageViewModel_.AnchorSections.Count > 1)
                {
                    foreach (KeyValuePair<String, AnchorSectionItem> section in this.DB_VideoQualitySettingsPageViewModel_.AnchorSections)
                    {
                        if (section.Value.IsVisible)
                        {
                            this.IDBTreePage_.AddAnchor(section.Key, section.Value.Title, String.Empty, section.Value.Priority);
                        }
                        else
                        {
                            this.IDBTreePage_.RemoveAnchor(section.Key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true on the first visible rendering feature in any group, breaking out of both
        /// loops; a null or empty collection gives false.
        /// </summary>
        private Boolean MMRVisibility()
        {
            Boolean visible = false;
            if (null != FeatureCollection_)
            {
                foreach (ObservableCollection<DBVideoPageViewModel> group in FeatureCollection_.Values)
                {
                    foreach (DBVideoPageViewModel evp in group)
                    {
                        if ((Visibility)evp.Feature_Visibility == Visibility.Visible)
                        {
                            visible = true;
                            break;
                        }
                    }
                    if (visible)
                    {
                        break;
                    }
                }
            }
            return visible;
        }

        /// <summary>
        /// Maps a Clone list index to a displayMode code. With extended support and the 'same on
        /// all' entry hidden, the index is shifted by one (cloneMode = selIndex + 1); without
        /// support cloneMode stays 0. Example with support, the entry shown and sameOnAllAsStandard
        /// false: index 1 gives cloneMode 1, so the theater case returns 0x01. Without support,
        /// index 0 returns 0x04 (or 0x01 when sameOnAllAsStandard).
        /// </summary>
        private int SetDisplayModeFromClone(int selIndex)
        {
            int newMode = selIndex;
            int cloneMode = 0;
            Boolean extSupported = curAdapter.UsabilityDisplaysManagerExtended.Supported;

            if (extSupported)
            {
                if (this.SMMVideo.theaterFeature.displayMngrMode.Current == OverlayDisplay.Clone)
                {
                    // The caller only uses this mapping in Clone mode, so this branch decides
                    // cloneMode there.
                    cloneMode = hideSameOnAllVideo ? selIndex + 0x01 : selIndex;
                }
                else if (this.SMMVideo.theaterFeature.displayMngrMode.Current == OverlayDisplay.Extend)
                {
                    cloneMode = selIndex;
                }
            }
            else
            {
                cloneMode = 0;
            }

            int newDisplayMode = 0;
            // Cases follow the selected index; an index outside 0 to 2, or a cloneMode matching
            // neither 0 nor 1, leaves the result at 0.
            switch (newMode)
            {
                case 0x00: // Standard
                    if (extSupported) 
                    {
                        if (cloneMode == 0x00) // Standard
                        {
                            newDisplayMode = this.SMMVideo.sameOnAllAsStandard ? 0x03 : 0x06;
                        }
                        else if (cloneMode == 0x01) // SameOnAllAsStandard
                        {
                            newDisplayMode = this.SMMVideo.sameOnAllAsStandard ? 0x01 : 0x04;
                        }
                    }
                    else 
                    {
                        newDisplayMode = this.SMMVideo.sameOnAllAsStandard ? 0x01 : 0x04;
                    }
                    break;
                case 0x01: // Theater
                    if (curAdapter.UsabilityDisplaysManagerExtended.Supported) 
                    {
                        if (cloneMode == 0x00) // Standard
                        {
                            newDisplayMode = this.SMMVideo.sameOnAllAsStandard ? 0x02 : 0x03;
                        }
                        else if (cloneMode == 0x01) // SameOnAllAsStandard
                        {
                            newDisplayMode = this.SMMVideo.sameOnAllAsStandard ? 0x00 : 0x01;
                        }
                    }
                    else 
                    {
                        newDisplayMode = this.SMMVideo.sameOnAllAsStandard ? 0x00 : 0x01;
                    }
                    break;
                // With support, cloneMode 0 gives 0x02 and cloneMode 1 gives 0x00; without support
                // the result is 0x00.
                case 0x02: // TheaterExtended
                    if (curAdapter.UsabilityDisplaysManagerExtended.Supported)
                    {
                        if (cloneMode == 0x00)
                        {
                            newDisplayMode = 0x02;
                        }
                        else if (cloneMode == 0x01)
                        {
                            newDisplayMode = 0x00;
                        }
                    }
                    else
                    {
                        newDisplayMode = 0x00;
                    }
                    break;
            }
            return newDisplayMode;
        }

        /// <summary>
        /// Maps an Extend list index to a displayMode code. Both switch values come from selIndex,
        /// so only index 0 (Standard case) and index 1 (Theater case) produce a code. Index 0 gives
        /// 0x03 when sameOnAllAsStandard, else 0x06; index 1 gives 0x00 when sameOnAllAsStandard,
        /// else 0x01. Any other index, including -1, returns 0.
        /// </summary>
        private int SetDisplayModeFromExtended(int selIndex)
        {
            // if the current dipslay configuration does not include 'same on all displays' video then
            // the selected index will refer to theater/standard depending on which display is selected
            int newMode = selIndex;
            int extendedMode = selIndex;
            int newDisplayMode = 0;
            switch (extendedMode)
            {
                case 0x00: // Standard
                    if (newMode == 0x00) // Standard
                    {
                        newDisplayMode = this.SMMVideo.sameOnAllAsStandard ? 0x03 : 0x06;
                    }
                    else if (newMode == 0x01) // Theater
                    {
                        newDisplayMode = this.SMMVideo.sameOnAllAsStandard ? 0x02 : 0x03;
                    }
                    else if (newMode == 0x02) // TheaterExtended
                    {
                        newDisplayMode = 0x02;
                    }
                    break;
                case 0x01: // Theater
                    if (newMode == 0x00) // Standard
                    {
                        newDisplayMode = this.SMMVideo.sameOnAllAsStandard ? 0x01 : 0x04;
                    }
                    else if (newMode == 0x01) // Theater
                    {
                        newDisplayMode = this.SMMVideo.sameOnAllAsStandard ? 0x00 : 0x01;
                    }
                    else if (newMode == 0x02) // TheaterExtended
                    {
                        newDisplayMode = 0x00;
                    }
                    break;
            }
            return newDisplayMode;
        }

        /// <summary>
        /// True when the requested demo mode equals the given value, or when the requested mode is
        /// 0 and the value remembered during population equals it. For example, a request of 0 with
        /// a remembered SplitScreen value shows the split screen option as selected.
        /// </summary>
        private Boolean getDemoModeMode(Int32 demoMode)
        {
            Boolean mode = false;
            if (this.SMMVideo.demoModeFeature.DemoModeMode.Requested == demoMode)
            {
                mode = true;
            }
            else if (this.SMMVideo.demoModeFeature.DemoModeMode.Requested == 0 &&
                        DemoMode_SelectedIndex == demoMode)
            {
                mode = true;
            }

            return mode;
        }
    }
}
