/*
 * Runs a dashboard settings page for an MM video aspect, in two layers. The outer controller keeps
 * a static list of page controllers that all its instances share. On each show it finds the one
 * whose page ID equals its current page ID field, or creates one, and forwards show, hide and
 * Create to it. On aspect value changes, the page controller loads feature data through
 * MMRUtilities into int-keyed observable collections, publishes it to static members of
 * DBVideoPageViewModel, merges it into its view model and builds anchor sections. DoShow must run
 * before value changes, because DoAspectValueChanges reads the tree page that DoShow stores and
 * DoHide clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// Page controller bound to one page ID; the outer controller keeps one of these per ID and
    /// reuses it across shows.
    /// </summary>
    sealed class DB_VideoMMRSettingsPageVMController : DBPageViewModelController
    {
        /// <summary>
        /// Feature names passed to GetVideoFeatureID when deciding whether the battery info message
        /// is shown.
        /// </summary>
        private const string Feature_BSSteadyVidOnly = "BSSteadyVidOnly";
        private const string Feature_BSAllFeatures = "BSAllFeatures";

        internal readonly DB_VideoMMRSettingsPageViewModel DB_VideoMMRSettingsPageViewModel_;
        private DB_MMVideo DB_MMVideo_;
        private SGraphicsAdapter curAdapter;
       
        /// <summary>
        /// Filled by reference from MMRUtilities.LoadFeatureData; element 0 of each collection
        /// supplies a group's visibility and name when anchors are built.
        /// </summary>
        private Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection_ = null;
        private Dictionary<string, string> Strings_;
        private int PageID_;
        private MMRUtilities MMRUtilities_;
        private IDBTreePage IDBTreePage_;

        /// <summary>
        /// Null both when the base has no aspect and when the aspect is not an SMMVideo.
        /// </summary>
        private SMMVideo SMMVideo
        {            
            get
            {
                if (SAspect!=null)
                {
                    return SAspect as SMMVideo;
                }

                return null;
            }
        }
        
        public int PageID
        {
            get
            {
                return PageID_;
            }
        }

        private SGraphicsCaste SGraphicsCaste
        {            
            get
            {
                if (SCaste!=null)
                {
                    return SCaste as SGraphicsCaste;
                }

                return null;
            }
        }

        /// <summary>
        /// The base receives a freshly built view model and the DBAspect_Changes notification type;
        /// the typed view model is then read back from base.ViewModel.
        /// </summary>
        internal DB_VideoMMRSettingsPageVMController(string name, IDBAspect iDBAspect, int pageID)
            : base(new DB_VideoMMRSettingsPageViewModel("DB_VideoMMRSettingsPageViewModel")
                 , name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            DB_VideoMMRSettingsPageViewModel_ = base.ViewModel as DB_VideoMMRSettingsPageViewModel;

            DB_VideoMMRSettingsPageViewModel_.Default_Command = new RelayCommand(Default_Command_Execute);
            PageID_ = pageID;
            // Can be null if the aspect is another type; DoAspectValueChanges replaces it from the
            // shown tree page.
            DB_MMVideo_ = iDBAspect as DB_MMVideo;

            MMRUtilities_ = new MMRUtilities();
        }

        protected sealed override void DoDestroy()
        {
            DB_VideoMMRSettingsPageViewModel_.Destroy();
            MMRUtilities_ = null;
            base.DoDestroy();
        }

        protected sealed override bool AtDefault()
        {
            // Judged per page: the same aspect can be at default for one page ID and not for
            // another.
            return MMRUtilities_.AtDefault(SMMVideo, PageID_);
        }
     
        protected sealed override bool ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// Bound to the view model's Default_Command; when SetDefaults returns false, no event is
        /// registered and nothing is written back.
        /// </summary>
        public void Default_Command_Execute(object param)
        {
            if (MMRUtilities_.SetDefaults(SMMVideo, PageID_))
            {
                // The block event is registered before Put sends the defaulted aspect.
                DB_MMVideo_.RegisterBlockGDQueryVideoValuesEvent();
                Put(SMMVideo);
            }
        }

        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            // Read from the DB_MMVideo_ held before the next line reassigns it from the tree page.
            curAdapter = DB_MMVideo_.Adapter.SAdapter as SGraphicsAdapter;

            SMMVideo newSMMVideo = newSCCAA as SMMVideo;
            // Needs IDBTreePage_, which only DoShow sets and DoHide clears to null.
            DB_MMVideo_ = IDBTreePage_.IDBAspect as DB_MMVideo;

            // Pages for features not visible to PRIRETIA leave the view model and anchors
            // untouched.
            if (newSMMVideo!=null && newSMMVideo.VisibleToPRIRETIA)
            {
                DB_VideoMMRSettingsPageViewModel_.MMRPage_IsEnabled = newSMMVideo.Active;                

                // Both dictionaries are passed by reference, so LoadFeatureData can replace them.
                MMRUtilities_.LoadFeatureData(newSMMVideo, PageID_, ref Strings_, ref FeatureCollection_);
                // Data passed to DBVideoPageViewModel class (indirectly by MMRUtilities_.LoadFeatureData) is static 
                // and will work fine for first MMR page created and shown as they is not created earlier so all data
                // will be same. But this is not true for secound MMR page.
                DBVideoPageViewModel.Strings = Strings_;
                DBVideoPageViewModel.DBMMVideo = DB_MMVideo_;
                DBVideoPageViewModel.SMMVideo = newSMMVideo;
                DBVideoPageViewModel.FeatureCollection = FeatureCollection_;

                // The first load after DoShow adopts the dictionary itself; later loads replace
                // only items that differ by Equals, so the bound collections stay the same
                // objects. Example: if key 3 holds four items and only item 2 differs, just
                // FeatureCollection[3][2] is assigned.
                if (DB_VideoMMRSettingsPageViewModel_.FeatureCollection == null)
                {                    
                    DB_VideoMMRSettingsPageViewModel_.FeatureCollection = FeatureCollection_;
                }
                else
                {
                    // A key or index missing from the view model's dictionary throws here; the
                    // error is logged, replacements already made stay, and the remaining items are
                    // skipped.
                    try
                    {
                        if (FeatureCollection_ != null)
                        {
                            foreach (var key in FeatureCollection_.Keys)
                            {
                                ObservableCollection<DBVideoPageViewModel> oc = FeatureCollection_[key];
                                for (int i = 0; i < oc.Count; i++)
                                {
                                    if (!oc[i].Equals(DB_VideoMMRSettingsPageViewModel_.FeatureCollection[key][i]))
                                    {
                                        DB_VideoMMRSettingsPageViewModel_.FeatureCollection[key][i] = oc[i];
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

                DB_VideoMMRSettingsPageViewModel_.NotifyFeaturePropertiesChange();

                // Sections are built once per show, because DoHide clears them; later value
                // changes only refresh the data.
                if (DB_VideoMMRSettingsPageViewModel_.AnchorSections.Count == 0)
                {
                    // Prepare anchor section                             
                    foreach (int key in FeatureCollection_.Keys)
                    {
                        // Each section's key and priority are the section count at the moment it
                        // is added, so the first qualifying group gets key "0" and priority 0, and
                        // the next gets "1" and 1; groups that are hidden or unnamed take no
                        // number.
                        if (DB_VideoMMRSettingsPageViewModel_.FeatureCollection[key][0].Group_Visibility == System.Windows.Visibility.Visible && DB_VideoMMRSettingsPageViewModel_.FeatureCollection[key][0].VisualGroupName != null)
                        {
                            DB_VideoMMRSettingsPageViewModel_.AddAnchorSection(DB_VideoMMRSettingsPageViewModel_.AnchorSections.Count.ToString(), DB_VideoMMRSettingsPageViewModel_.FeatureCollection[key][0].VisualGroupName, null, DB_VideoMMRSettingsPageViewModel_.AnchorSections.Count, true);
                        }
                    }
                    
                    // Prepare anchor section
                    UpdateAnchorSection();
                }

                // Both messages are recomputed on every value change, so they follow the power
                // source and the current feature values.
                DB_VideoMMRSettingsPageViewModel_.InfoMessageBatteryState_Visibility = GetInfoMessageBatteryState_Visibility();
                DB_VideoMMRSettingsPageViewModel_.InfoMessageVQOnDX11_Visibility = DB_MMVideo_.GetInfoMessageVQOnDX11_Visibility();

            }
        }

        /// <summary>
        /// Visible only on battery power when the steady-video-only feature exists, is visible and
        /// active, and is off. In addition, the all-features feature must be off, or be missing,
        /// hidden or inactive. Example: steady video off and all features absent gives Visible;
        /// steady video on gives Collapsed.
        /// </summary>
        private System.Windows.Visibility GetInfoMessageBatteryState_Visibility()
        {
            System.Windows.Visibility retVal = Visibility.Collapsed;
            if (SMMVideo != null && SMMVideo.isBatteryPowerSource)
            {
                // GetVideoFeatureID returns -1 for an unknown name; any other value indexes
                // videoFeatureList.
                int iFeature = SMMVideo.GetVideoFeatureID(Feature_BSSteadyVidOnly);
                if (iFeature != (-1) && SMMVideo.videoFeatureList[iFeature].VisibleToPRIRETIA && SMMVideo.videoFeatureList[iFeature].Active)
                {
                    FeatureValues fv = SMMVideo.videoFeatureList[iFeature].ValuesControl.Current;

                    // "Steady Video Only" state is disabled, the user can improve power savings by setting "Steady Video Only" and "All Features (2)" to Enabled.*
                    if (!fv.BCurrent)
                    {
                        // Get 'Adv -> Basic States -> All Features' feature
                        iFeature = SMMVideo.GetVideoFeatureID(Feature_BSAllFeatures);
                        if (iFeature != (-1) && SMMVideo.videoFeatureList[iFeature].VisibleToPRIRETIA && SMMVideo.videoFeatureList[iFeature].Active)
                        {
                            if (!SMMVideo.videoFeatureList[iFeature].ValuesControl.Current.BCurrent)
                            {
                                retVal = Visibility.Visible;
                            }
                        }
                        else
                        {
                            retVal = Visibility.Visible;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Dropping the previous dictionary here forces the next value change down the adopt path
        /// rather than the merge path.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (FeatureCollection_ != null)
            {
                FeatureCollection_.Clear();
                FeatureCollection_ = null;
                if(DB_VideoMMRSettingsPageViewModel_!=null)
                    DB_VideoMMRSettingsPageViewModel_.FeatureCollection = null;
            }
            IDBTreePage_ = pageToShow;
            // Leaf nodes tied to this page are cleared before the base shows it.
            IDBTreePage_.ClearRelatedLeafNodes();
            base.DoShow(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            // Anchors are cleared on both the view model and the tree page while IDBTreePage_ is
            // still set, since it is nulled two lines later.
            DB_VideoMMRSettingsPageViewModel_.ClearAnchorSection();
            IDBTreePage_.ClearAnchors();
            IDBTreePage_.ClearRelatedLeafNodes();
            IDBTreePage_ = null;                        
            base.DoHide(pageToHide);
        }

        public void SetAnchor(IDBTreePageAnchor anchor)
        {
            DB_VideoMMRSettingsPageViewModel_.Anchor_Selected = anchor;            
        }


        /// <summary>
        /// Pushes the view model's anchor sections to the tree page for advanced users only. With
        /// no sections the page's anchors are cleared; with exactly one nothing is added or
        /// removed; with two or more, visible sections are added and hidden ones removed by key.
        /// </summary>
        public void UpdateAnchorSection()
        {
            // Anchor is supported only for Advanced User 
            if (IDBTreePage_.Root.UserType != UserType.Advanced)
            {
                return;
            }

            if (DB_VideoMMRSettingsPageViewModel_ != null)
            {
                if (DB_VideoMMRSettingsPageViewModel_.AnchorSections.Count == 0)
                {
                    IDBTreePage_.ClearAnchors();
                    return;
                }

                if (DB_VideoMMRSettingsPageViewModel_.AnchorSections.Count > 1)
                {
                    foreach (KeyValuePair<string, AnchorSectionItem> item in DB_VideoMMRSettingsPageViewModel_.AnchorSections)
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
        }
    }

    /// <summary>
    /// Aspect-level controller that hands each page off to a per-page controller kept in a static
    /// list.
    /// </summary>
    public class DB_VideoMMRSettingsVMController : DB_GraphicsAspectVMController
    {
        private const string DB_VS2_Page_Dictionary = "pack://application:,,,/" +
            "CLI.Aspect.MMVideo.Graphics.Dashboard;component/Dictionaries/" +
            "DB_VideoSettingsDictionary.xaml";

        private const string DB_GraphicsSelector_Dictionary = "pack://application:,,,/" +
            "CLI.Caste.Graphics.Dashboard;component/Dictionaries/" +
            "DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// Static, so the list and the last shown page controller are shared by every instance of
        /// this class.
        /// </summary>
        private static DB_VideoMMRSettingsPageVMController DB_VideoMMRSettingsPageVMController_ = null;
        private static List<DB_VideoMMRSettingsPageVMController> DB_VideoMMRSettingsPageVMControllerList_ = new List<DB_VideoMMRSettingsPageVMController>();
        private IDBAspect IDBAspect_;

        private IMMVideo IMMVideo_;

        // The page's view model comes from the page controller the first show creates (Create).
        internal DB_VideoMMRSettingsVMController(string name, IDBAspect iDBAspect)
            : base(null, new List<string> { DB_VS2_Page_Dictionary, DB_GraphicsSelector_Dictionary }, name, null)
        {
            IDBAspect_ = iDBAspect;
            // IMMVideo_ stays null when the aspect interface is not an IMMVideo, and the load
            // requests in DoShow and DoHide are then skipped.
            IMMVideo_ = iDBAspect.SAspect.IAspect as IMMVideo;
        }

        /// <summary>
        /// Lookup key for the page controller list, and the page ID given to any controller
        /// created.
        /// </summary>
        private int currentPageID; 

        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The arguments are passed to the base in the same order as this method's own
            // parameters.
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (IMMVideo_ != null)
            {
                // Sent before the null check, so the load request is made even when the call then
                // throws.
                IMMVideo_.RequestLoadMMDrvApp(true);
            }

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Reset so a controller found on an earlier show is not reused when no list entry
            // matches.
            DB_VideoMMRSettingsPageVMController_ = null;

            if (DB_VideoMMRSettingsPageVMControllerList_ != null)
            {
                foreach (DB_VideoMMRSettingsPageVMController DB_VideoMMRSettingsPageVMControllerObj in DB_VideoMMRSettingsPageVMControllerList_)
                {
                    if (DB_VideoMMRSettingsPageVMControllerObj.PageID == currentPageID)
                    {
                        DB_VideoMMRSettingsPageVMController_ = DB_VideoMMRSettingsPageVMControllerObj;
                        break;
                    }
                }
            }
            else
            {
                // The list is null only after Cleanup; it is rebuilt here so the new controller
                // can be stored.
                DB_VideoMMRSettingsPageVMControllerList_ = new List<DB_VideoMMRSettingsPageVMController>();
            }

            if (DB_VideoMMRSettingsPageVMController_ == null)
            {
                // Created once per page ID and kept in the list, so later shows of the same ID
                // reuse it and its view model.
                DB_VideoMMRSettingsPageVMController_ = new DB_VideoMMRSettingsPageVMController(InstanceName, IDBAspect_, currentPageID);
                DB_VideoMMRSettingsPageVMControllerList_.Add(DB_VideoMMRSettingsPageVMController_);
            }
            // Showing the page controller stores the tree page it later needs for value changes
            // and anchors.
            DB_VideoMMRSettingsPageVMController_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (IMMVideo_ != null)
            {
                IMMVideo_.RequestLoadMMDrvApp(false);
            }

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Notify the client of the aspect being deactivated to hide the views.
            if (DB_VideoMMRSettingsPageVMController_ != null)
            {
                // Only the controller set by the latest DoShow is hidden; others in the list are
                // left as they are.
                DB_VideoMMRSettingsPageVMController_.Hide(pageToHide);
            }
        }

        public override DBPageViewModel Create()
        {
            // Depends on DoShow having set the static controller; before the first show or after
            // Cleanup the field is null.
            return DB_VideoMMRSettingsPageVMController_.Create();
        }

        protected override void DoDestroy()
        {

        }

        /// <summary>
        /// Destroys every page controller, then sets the list to null so the next DoShow starts a
        /// new one.
        /// </summary>
        internal static void Cleanup()
        {
            if (DB_VideoMMRSettingsPageVMControllerList_ != null)
            {
                foreach (DB_VideoMMRSettingsPageVMController DB_VideoMMRSettingsPageVMControllerObj in DB_VideoMMRSettingsPageVMControllerList_)
                {
                    DB_VideoMMRSettingsPageVMController_ = DB_VideoMMRSettingsPageVMControllerObj;
                    DB_VideoMMRSettingsPageVMController_.Destroy();
                    DB_VideoMMRSettingsPageVMController_ = null;
                }
                DB_VideoMMRSettingsPageVMControllerList_ = null;
            }
        }
    }
}
