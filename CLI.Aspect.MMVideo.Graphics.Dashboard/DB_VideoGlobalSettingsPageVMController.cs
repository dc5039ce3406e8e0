/*
 * Backs the dashboard's global video settings page. It maps the smooth-playback and internet-video
 * features of the SMMVideo aspect onto checkbox, visibility and enabled properties of a
 * DB_VideoGlobalSettingsPageViewModel, and it writes user changes back to the aspect. DoShow drops
 * the cached feature collection and links the related Color, Quality and MMRPAGE2 leaves for
 * whichever Global leaf is shown. DoAspectValueChanges then refills the view model, loads the
 * extra features through MMRUtilities and builds the anchor sections once. The checkbox commands
 * and the Default command set Requested values, register a block of GD video value queries on the
 * DB_MMVideo aspect, and then Put the aspect.
 */
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// The view model is created in the base constructor call, and the controller is notified of
    /// aspect changes (DBAspect_Changes).
    /// </summary>
    internal sealed class DB_VideoGlobalSettingsPageVMController : DBPageViewModelController
    {
        // Enforce Smooth Video Playback
        internal const string ENFORCESMOOTH_FNAME = "enforcesmooth";
        // Improving Video Quality
        internal const string INTERNETVIDEO_FNAME = "internetvideo";
        /// <summary>
        /// The feature's key is lowercased and compared with these three names in
        /// DoAspectValueChanges; if a matching feature is visible, the Video Playback header is
        /// collapsed.
        /// </summary>
        internal const string VQONDX11_FNAME = "vqondx11";

        /// <summary>
        /// Tree leaf names. DoShow switches on the shown leaf's NodeName, and for each Global leaf
        /// (plain, DGPU, IGPU) it links that family's Color, Quality and MMRPAGE2 leaves as related
        /// nodes.
        /// </summary>
        internal const string Leaf_MMV_Global = "Leaf_MMV_Global";
        internal const string Leaf_MMV_Color = "Leaf_MMV_Color";
        internal const string Leaf_MMV_Quality = "Leaf_MMV_Quality";
        internal const string Leaf_MMV_MMRPAGE2 = "Leaf_MMV_MMRPAGE2";

        internal const string Leaf_MMV_DGPU_Global = "Leaf_MMV_DGPU_Global";
        internal const string Leaf_MMV_DGPU_Color = "Leaf_MMV_DGPU_Color";
        internal const string Leaf_MMV_DGPU_Quality = "Leaf_MMV_DGPU_Quality";
        internal const string Leaf_MMV_DGPUMMRPAGE2 = "Leaf_MMV_DGPUMMRPAGE2";

        internal const string Leaf_MMV_IGPU_Global = "Leaf_MMV_IGPU_Global";
        internal const string Leaf_MMV_IGPU_Color = "Leaf_MMV_IGPU_Color";
        internal const string Leaf_MMV_IGPU_Quality = "Leaf_MMV_IGPU_Quality";
        internal const string Leaf_MMV_IGPUMMRPAGE2 = "Leaf_MMV_IGPUMMRPAGE2";

        /// <summary>
        /// Typed reference to the base ViewModel, set once in the constructor; all commands and UI
        /// state go through it.
        /// </summary>
        internal readonly DB_VideoGlobalSettingsPageViewModel DB_VideoGlobalSettingsPageViewModel_;

        /// <summary>
        /// Overwritten with the tree page's aspect on every DoAspectValueChanges; used to register
        /// the query block before each Put.
        /// </summary>
        private DB_MMVideo dbAspect;

        #region Core VM properties

        /// <summary>
        /// Null when no aspect is attached or when the aspect is not an SMMVideo; the handlers
        /// check this before they touch any feature.
        /// </summary>
        private SMMVideo SMMVideo
        {
            get
            {
                if (SAspect != null)
                {
                    return SAspect as SMMVideo;
                }
                return null;
            }
        }

        /// <summary>
        /// Same pattern for the caste: null when it is absent or of another type.
        /// </summary>
        private SGraphicsCaste SGraphicsCaste
        {
            get
            {
                if (SCaste != null)
                {
                    return SCaste as SGraphicsCaste;
                }
                return null;
            }
        }

        #endregion

        /// <summary>
        /// The page being shown. DoShow sets it and DoHide nulls it; DoAspectValueChanges and
        /// UpdateAnchorSection dereference it, so they need it set.
        /// </summary>
        private IDBTreePage IDBTreePage_;

        /// <summary>
        /// Page identifier handed to MMRUtilities when it loads this page's extra features, checks
        /// their defaults and resets them.
        /// </summary>
        public int PageID_ = 99;

        private MMRUtilities MMRUtilities_ = null;

        /// <summary>
        /// Feature view models grouped by group ID and filled by MMRUtilities.LoadFeatureData; each
        /// DoShow discards it so the list is rebuilt.
        /// </summary>
        private Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection_;

        /// <summary>
        /// Filled by LoadFeatureData alongside the feature collection and shared with
        /// DBVideoPageViewModel through a static.
        /// </summary>
        private Dictionary<string, string> Strings_;

        /// <summary>
        /// Wires the three commands onto the view model. The dbAspect set here is only a first
        /// value, because DoAspectValueChanges replaces it.
        /// </summary>
        internal DB_VideoGlobalSettingsPageVMController(string name, IDBAspect iDBAspect)
            : base(new DB_VideoGlobalSettingsPageViewModel("DB_VideoGlobalSettingsPageViewModel"),
                name,
                null,
                DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            MMRUtilities_ = new MMRUtilities();
            DB_VideoGlobalSettingsPageViewModel_ = this.ViewModel as DB_VideoGlobalSettingsPageViewModel;
            DB_VideoGlobalSettingsPageViewModel_.Default_Command = new RelayCommand(this.Default_Command_Execute);
            DB_VideoGlobalSettingsPageViewModel_.SmoothVideoPlayBack_IsChecked_Command = new RelayCommand(this.SmoothVideoPlayBack_IsChecked_Command_Execute);
            DB_VideoGlobalSettingsPageViewModel_.InternetVideo_IsChecked_Command = new RelayCommand(this.InternetVideo_IsChecked_Command_Execute);
            dbAspect = iDBAspect as DB_MMVideo;
        }

        /// <summary>
        /// Destroys the view model before the base teardown runs, and releases the MMRUtilities
        /// helper.
        /// </summary>
        protected sealed override void DoDestroy()
        {
            DB_VideoGlobalSettingsPageViewModel_.Destroy();
            MMRUtilities_ = null;
            base.DoDestroy();
        }

        /// <summary>
        /// Stores the anchor selected in the tree on the view model.
        /// </summary>
        public void SetAnchor(IDBTreePageAnchor anchor)
        {
            DB_VideoGlobalSettingsPageViewModel_.Anchor_Selected = anchor;
        }

        /// <summary>
        /// Reports the page as at default only when both the built-in features (checked by the DB
        /// aspect using their instance names) and the MMRUtilities features for PageID_ are at
        /// default. With no SMMVideo or no DB aspect it returns true.
        /// </summary>
        protected sealed override bool AtDefault()
        {
            bool atDefault = true;

            if (SMMVideo != null && dbAspect != null)
            {
                string[] featureNames = new string[] { ((NamedO)SMMVideo.videoPlaybackFeature).InstanceName, ((NamedO)SMMVideo.internetVideoFeature).InstanceName };
                if (featureNames != null)
                {
                    atDefault = dbAspect.AtDefault(SMMVideo, featureNames);
                }
                // The &= keeps a false result from the built-in features even when the MMR
                // features are at default.
                atDefault &= MMRUtilities_.AtDefault(SMMVideo, PageID_);
            }
            return atDefault;
        }

        protected sealed override bool ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// A feature is reset only if it is not hidden, is visible and differs from its default, so
        /// hidden features keep their requested value. Example: smooth playback is already at
        /// default and internet video is not, so only internet video is reset, updated becomes
        /// true, and the aspect is written once.
        /// </summary>
        public void Default_Command_Execute(object param)
        {
            bool updated = false;

            if (SMMVideo != null)
            {
                Usability smoothVideoPlayBack_Usability = SMMVideo.videoPlaybackFeature.Usability;
                if ((smoothVideoPlayBack_Usability.Accessible != Privilege.Hidden) && SMMVideo.videoPlaybackFeature.VisibleToPRIRETIA && !SMMVideo.videoPlaybackFeature.AtDefault())
                {
                    updated = true;
                    SMMVideo.videoPlaybackFeature.videoPlayback.Requested = SMMVideo.videoPlaybackFeature.videoPlayback.Default;
                }

                Usability internetVideo_Usability = SMMVideo.internetVideoFeature.Usability;
                if ((internetVideo_Usability.Accessible != Privilege.Hidden) && SMMVideo.internetVideoFeature.VisibleToPRIRETIA && !SMMVideo.internetVideoFeature.AtDefault())
                {
                    updated = true;
                    SMMVideo.internetVideoFeature.internetVideo.Requested = SMMVideo.internetVideoFeature.internetVideo.Default;
                }
                // The |= makes an MMR reset on its own enough to trigger the Put.
                updated |= MMRUtilities_.SetDefaults(SMMVideo, PageID_);
            }

            if (updated)
            {
                // Registered before Put, in the same order the checkbox commands use.
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                base.Put(SMMVideo);
            }
        }

        /// <summary>
        /// Set to true while DoAspectValueChanges pushes aspect values into the view model. While
        /// it is set, the smooth-playback command returns without writing anything back.
        /// </summary>
        bool PopulatingUI = false;
        public void SmoothVideoPlayBack_IsChecked_Command_Execute(object param)
        {
            if (SMMVideo == null)
            {
                return;
            }
            if (PopulatingUI == true)
            {
                return;
            }
            SMMVideo.videoPlaybackFeature.videoPlayback.Requested = DB_VideoGlobalSettingsPageViewModel_.SmoothVideoPlayBack_IsChecked;
            dbAspect.RegisterBlockGDQueryVideoValuesEvent();
            base.Put(SMMVideo);
        }

        /// <summary>
        /// Copies the checkbox state into the requested value, then registers the query block and
        /// writes the aspect.
        /// </summary>
        public void InternetVideo_IsChecked_Command_Execute(object param)
        {
            if (SMMVideo == null)
            {
                return;
            }
            SMMVideo.internetVideoFeature.internetVideo.Requested = DB_VideoGlobalSettingsPageViewModel_.InternetVideo_IsChecked;
            dbAspect.RegisterBlockGDQueryVideoValuesEvent();
            base.Put(SMMVideo);
        }

        /// <summary>
        /// Rebuilds the page from a newly received aspect and needs IDBTreePage_ from DoShow. If
        /// the new value is not an SMMVideo, nothing changes; if it is not VisibleToPRIRETIA, only
        /// the page visibility is updated.
        /// </summary>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            SMMVideo sMMVideo = newSCCAA as SMMVideo;

            dbAspect = IDBTreePage_.IDBAspect as DB_MMVideo;

            PopulatingUI = true;

            //On some Multi-GPU systems, the Video Settings are disabled for the primary GPU and Output-Group.
            if (sMMVideo != null)
            {
                DB_VideoGlobalSettingsPageViewModel_.VideoSettingsPage_Visibility = sMMVideo.VisibleToPRIRETIA ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

                if (sMMVideo.VisibleToPRIRETIA)
                {
                    DB_VideoGlobalSettingsPageViewModel_.VideoSettingsPage_IsEnabled = sMMVideo.Active;

                    bool smoothVideoPlayBack_Settings = sMMVideo.videoPlaybackFeature.VisibleToPRIRETIA;
                    bool internetVideo_Settings = sMMVideo.internetVideoFeature.VisibleToPRIRETIA;

                    bool smoothVideoPlayBack_Active = sMMVideo.videoPlaybackFeature.Active;
                    bool internetVideo_Active = sMMVideo.internetVideoFeature.Active;

                    // The group box is visible if either feature is visible and enabled if either
                    // is active. Example: smooth playback visible but inactive, internet video
                    // hidden but active, gives a visible and enabled box.
                    DB_VideoGlobalSettingsPageViewModel_.gbVideoPlayBack_Visibility = (smoothVideoPlayBack_Settings || internetVideo_Settings) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    DB_VideoGlobalSettingsPageViewModel_.gbVideoPlayBack_IsEnabled = (smoothVideoPlayBack_Active || internetVideo_Active) ? true : false;

                    DB_VideoGlobalSettingsPageViewModel_.SmoothVideoPlayBack_Visibility = smoothVideoPlayBack_Settings ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    // Enabled and checked state are copied only for visible features, so a hidden
                    // feature's checkbox keeps its last value.
                    if (smoothVideoPlayBack_Settings)
                    {
                        DB_VideoGlobalSettingsPageViewModel_.SmoothVideoPlayBack_IsEnabled = smoothVideoPlayBack_Active;
                        DB_VideoGlobalSettingsPageViewModel_.SmoothVideoPlayBack_IsChecked = sMMVideo.videoPlaybackFeature.videoPlayback.Requested;
                    }
                    DB_VideoGlobalSettingsPageViewModel_.InternetVideo_Visibility = internetVideo_Settings ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    if (internetVideo_Settings)
                    {
                        DB_VideoGlobalSettingsPageViewModel_.InternetVideo_IsEnabled = internetVideo_Active;
                        DB_VideoGlobalSettingsPageViewModel_.InternetVideo_IsChecked = sMMVideo.internetVideoFeature.internetVideo.Requested;
                    }

                    // Strings_ and FeatureCollection_ are passed by ref so the helper can replace
                    // them; after a DoShow the collection is null.
                    MMRUtilities_.LoadFeatureData(sMMVideo, PageID_, ref Strings_, ref FeatureCollection_);

                    //Static references
                    DBVideoPageViewModel.Strings = Strings_;
                    // These statics are shared by every DBVideoPageViewModel, so the most recent
                    // population decides what all of them see.
                    DBVideoPageViewModel.DBMMVideo = dbAspect;
                    DBVideoPageViewModel.SMMVideo = sMMVideo;
                    DBVideoPageViewModel.FeatureCollection = FeatureCollection_;

                    // The first population after DoShow hands over the whole dictionary. Later
                    // ones replace only the items that are not Equal at the same group and index,
                    // so unchanged items stay bound. If an exception occurs, it is logged and the
                    // remaining items are not replaced.
                    if (DB_VideoGlobalSettingsPageViewModel_.FeatureCollection == null)
                    {
                        DB_VideoGlobalSettingsPageViewModel_.FeatureCollection = FeatureCollection_;
                    }
                    else
                    {
                        try
                        {
                            if (FeatureCollection_ != null)
                            {
                                foreach (int groupID in FeatureCollection_.Keys)
                                {
                                    ObservableCollection<DBVideoPageViewModel> pageViewModels = FeatureCollection_[groupID];
                                    for (int ctr = 0; ctr < pageViewModels.Count; ctr++)
                                    {
                                        if (!pageViewModels[ctr].Equals(DB_VideoGlobalSettingsPageViewModel_.FeatureCollection[groupID][ctr]))
                                        {
                                            DB_VideoGlobalSettingsPageViewModel_.FeatureCollection[groupID][ctr] = pageViewModels[ctr];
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

                    try
                    {
                        if (FeatureCollection_ != null)
                        {
                            // Finds the first visible item whose key is one of the three built-in
                            // names. The inner break only leaves the item loop, so the flag
                            // carries the stop out to the group loop. If no such item is found,
                            // the header keeps its current value.
                            bool doneProcessingFeature = true;
                            foreach (int groupID in FeatureCollection_.Keys)
                            {
                                ObservableCollection<DBVideoPageViewModel> pageViewModels = FeatureCollection_[groupID];
                                for (int ctr = 0; ctr < pageViewModels.Count; ctr++)
                                {
                                    if (DB_VideoGlobalSettingsPageViewModel_.FeatureCollection[groupID][ctr].FeatureKeyName_.ToLower().Equals(ENFORCESMOOTH_FNAME) ||
                                        DB_VideoGlobalSettingsPageViewModel_.FeatureCollection[groupID][ctr].FeatureKeyName_.ToLower().Equals(INTERNETVIDEO_FNAME) ||
                                        DB_VideoGlobalSettingsPageViewModel_.FeatureCollection[groupID][ctr].FeatureKeyName_.ToLower().Equals(VQONDX11_FNAME))
                                    {
                                        if (DB_VideoGlobalSettingsPageViewModel_.FeatureCollection[groupID][ctr].Feature_Visibility == System.Windows.Visibility.Visible)
                                        {
                                            doneProcessingFeature = false;
                                            //Hide the Video Playback Header
                                            DB_VideoGlobalSettingsPageViewModel_.VideoPlayback_Header_Visible = System.Windows.Visibility.Collapsed;
                                            break;
                                        }
                                    }
                                }
                                if (!doneProcessingFeature)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogMessages.LogError(ex.Message);
                    }

                    //Update computed properties to ensure UI is updated
                    DB_VideoGlobalSettingsPageViewModel_.NotifyFeaturePropertiesChange();

                    // The quality anchor section is shown when either built-in feature or any
                    // loaded MMR feature is visible.
                    DB_VideoGlobalSettingsPageViewModel_.AnchorSection_VideoQualityVisibility = (smoothVideoPlayBack_Settings || internetVideo_Settings || MMRVisibility()) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

                    //Add Anchors if count == 0
                    if (DB_VideoGlobalSettingsPageViewModel_.AnchorSections.Count == 0)
                    {
                        // Adds one section per group whose first item has a visible, named group,
                        // keyed by the running count. Example: two such groups get keys "0" and
                        // "1", and a visible header then adds "2". Every group must hold at least
                        // one item.
                        foreach (int groupID in FeatureCollection_.Keys)
                        {
                            if (DB_VideoGlobalSettingsPageViewModel_.FeatureCollection[groupID][0].Group_Visibility == System.Windows.Visibility.Visible)
                            {
                                if (DB_VideoGlobalSettingsPageViewModel_.FeatureCollection[groupID][0].VisualGroupName != null)
                                    DB_VideoGlobalSettingsPageViewModel_.AddAnchorSection(DB_VideoGlobalSettingsPageViewModel_.AnchorSections.Count.ToString(), DB_VideoGlobalSettingsPageViewModel_.FeatureCollection[groupID][0].VisualGroupName, null, DB_VideoGlobalSettingsPageViewModel_.AnchorSections.Count, true);
                            }
                        }
                        if (DB_VideoGlobalSettingsPageViewModel_.VideoPlayback_Header_Visible == System.Windows.Visibility.Visible)
                            DB_VideoGlobalSettingsPageViewModel_.AddAnchorSection(DB_VideoGlobalSettingsPageViewModel_.AnchorSections.Count.ToString(), VELVIVEX.Localization.Foundation.Private.MMVideo.GBVideoPlayback, null, DB_VideoGlobalSettingsPageViewModel_.AnchorSections.Count, true);

                        // Pushes the new sections to the tree page. Sections are built only while
                        // the list is empty, which DoHide restores.
                        UpdateAnchorSection();
                    }
                }
            }

            // Reset only here, so checkbox changes made after population are written back again.
            PopulatingUI = false;
        }

        /// <summary>
        /// Drops the previous feature dictionary and unbinds it from the view model, so the next
        /// DoAspectValueChanges hands over a fresh collection instead of patching old items.
        /// Related leaves are then cleared and relinked for the shown Global leaf; any other leaf
        /// gets none, and leaves not found in the tree are skipped.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (FeatureCollection_ != null)
            {
                //Clear entries if setting FeatureCollection to null when coming back to the video page from a different page
                FeatureCollection_.Clear();
                FeatureCollection_ = null;
                if (DB_VideoGlobalSettingsPageViewModel_ != null)
                {
                    DB_VideoGlobalSettingsPageViewModel_.FeatureCollection = null;
                }
            }

            IDBTreePage_ = pageToShow;
            IDBTreePage_.ClearRelatedLeafNodes();

            List<string> relatedNodes = new List<string>();

            switch (pageToShow.LeafNode.PersistentData.NodeName)
            {
                case Leaf_MMV_Global:
                    {
                        relatedNodes.Add(Leaf_MMV_Color);
                        relatedNodes.Add(Leaf_MMV_Quality);
                        relatedNodes.Add(Leaf_MMV_MMRPAGE2);
                        break;
                    }
                case Leaf_MMV_DGPU_Global:
                    {
                        relatedNodes.Add(Leaf_MMV_DGPU_Color);
                        relatedNodes.Add(Leaf_MMV_DGPU_Quality);
                        relatedNodes.Add(Leaf_MMV_DGPUMMRPAGE2);
                        break;
                    }
                case Leaf_MMV_IGPU_Global:
                    {
                        relatedNodes.Add(Leaf_MMV_IGPU_Color);
                        relatedNodes.Add(Leaf_MMV_IGPU_Quality);
                        relatedNodes.Add(Leaf_MMV_IGPUMMRPAGE2);
                        break;
                    }
            }

            foreach (string nodeName in relatedNodes)
            {
                IDBTreeNodeLeaf leaf = IDBTreePage_.Root.FindLeaf(nodeName, true);

                if (leaf != null)
                {
                    IDBTreePage_.AddRelatedLeafNode(leaf);
                }
            }

            // Runs after IDBTreePage_ and the related leaves are in place.
            base.DoShow(pageToShow);
        }

        /// <summary>
        /// Clears the view model's anchor sections and the page's anchors and related leaves, then
        /// forgets the page. With the sections empty, the next population rebuilds them.
        /// </summary>
        protected override void DoHide(IDBTreePage pageToHide)
        {
            DB_VideoGlobalSettingsPageViewModel_.ClearAnchorSection();

            IDBTreePage_.ClearAnchors();
            IDBTreePage_.ClearRelatedLeafNodes();

            IDBTreePage_ = null;

            base.DoHide(pageToHide);
        }

        /// <summary>
        /// Does nothing unless the user type is DEFAULT. With no sections it clears the page's
        /// anchors, and with one section it changes nothing. With two or more, visible sections are
        /// added with their priority and hidden ones are removed by key.
        /// </summary>
        public void UpdateAnchorSection()
        {
            if (UserType.DEFAULT != IDBTreePage_.Root.UserType)
            {
                return;
            }

            if (DB_VideoGlobalSettingsPageViewModel_ != null)
            {
                if (DB_VideoGlobalSettingsPageViewModel_.AnchorSections.Count == 0)
                {
                    IDBTreePage_.ClearAnchors();
                    return;
                }

                if (DB_VideoGlobalSettingsPageViewModel_.AnchorSections.Count > 1)
                {
                    foreach (KeyValuePair<string, AnchorSectionItem> item in DB_VideoGlobalSettingsPageViewModel_.AnchorSections)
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

        /// <summary>
        /// Returns true at the first visible item in any group, and false when the dictionary is
        /// null or empty.
        /// </summary>
        private bool MMRVisibility()
        {
            bool isVisible = false;
            if (FeatureCollection_ != null)
            {
                foreach (ObservableCollection<DBVideoPageViewModel> pageViewModels in FeatureCollection_.Values)
                {
                    foreach (DBVideoPageViewModel pageViewModel in pageViewModels)
                    {
                        if (pageViewModel.Feature_Visibility == System.Windows.Visibility.Visible)
                        {
                            isVisible = true;
                            break;
                        }
                    }
                    if (isVisible)
                    {
                        break;
                    }
                }
            }
            return isVisible;
        }
    }
}
