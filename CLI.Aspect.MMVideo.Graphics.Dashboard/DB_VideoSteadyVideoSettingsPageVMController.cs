/*
 * Drives the steady video settings page. When the MMVideo aspect reports new values, it turns the
 * aspect's feature list into view models grouped by visual ID and gathers localized strings for
 * each feature. It hands both to the page view model and to static members of
 * DBVideoPageViewModel. The Default command writes each eligible feature's default into its
 * requested values and sends the aspect back through Put, while AtDefault reports whether those
 * features already hold their defaults. Showing the page drops the cached collection, so the next
 * value change builds and assigns a fresh one instead of merging into the old one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    internal sealed class DB_VideoSteadyVideoSettingsPageVMController : DBPageViewModelController
    {
        #region *** Private Members ***

        /// <summary>
        /// The DB_MMVideo passed in at construction; it supplies the adapter, the steady video
        /// visibility flag and the block registration made before Put.
        /// </summary>
        private DB_MMVideo dbAspect;
        /// <summary>
        /// Refreshed from dbAspect's adapter at the start of every DoAspectValueChanges call.
        /// </summary>
        private SGraphicsAdapter curAdapter;

        /// <summary>
        /// Feature view models grouped by the VisualID_ of their caps; rebuilt by LoadFeatureData
        /// and dropped in DoShow.
        /// </summary>
        private Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection_;
        /// <summary>
        /// Localized strings keyed by the upper-cased feature name plus a suffix such as _NAME; a
        /// new dictionary is made on each LoadFeatureData call and shared through
        /// DBVideoPageViewModel.Strings.
        /// </summary>
        private Dictionary<string, string> Strings_;

        #endregion


        #region *** Public Members ***

        /// <summary>
        /// The page view model built in the base constructor call, recovered from ViewModel by
        /// cast.
        /// </summary>
        internal readonly DB_VideoSteadyVideoSettingsPageViewModel DB_VideoSteadyVideoSettingsPageViewModel_;

        #region *** Notification Properties ***

        /// <summary>
        /// Null when the base SAspect is missing or is not an SMMVideo, so the methods here test it
        /// before reading the feature list.
        /// </summary>
        private SMMVideo SMMVideo
        {
            get
            {
                return SAspect != null ? SAspect as SMMVideo : null;
            }
        }

        private SGraphicsCaste SGraphicsCaste
        {
            get
            {
                return SCaste != null ? SCaste as SGraphicsCaste : null;
            }
        }

        #endregion

        #endregion


        /// <summary>
        /// Builds the page view model inside the base call, then wires its Default_Command to
        /// Default_Command_Execute.
        /// </summary>
        internal DB_VideoSteadyVideoSettingsPageVMController(string name, IDBAspect iDBAspect)
            : base(new DB_VideoSteadyVideoSettingsPageViewModel("DB_VideoSteadyVideoSettingsPageViewModel"),
                        name,
                        null,
                        DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            DB_VideoSteadyVideoSettingsPageViewModel_ =
                                ViewModel as DB_VideoSteadyVideoSettingsPageViewModel;

            DB_VideoSteadyVideoSettingsPageViewModel_.Default_Command =
                                new RelayCommand(Default_Command_Execute);

            dbAspect = iDBAspect as DB_MMVideo;
        }


        #region *** IDestroy.Implementation ***

        protected sealed override void DoDestroy()
        {
            DB_VideoSteadyVideoSettingsPageViewModel_.Destroy();

            base.DoDestroy();
        }

        #endregion


        /// <summary>
        /// Returns true unless some feature that is visible, allowed for the current user type and
        /// Active has values off its default. It also returns true when dbAspect, the aspect or its
        /// feature list is null, and it stops at the first non-default feature. The list is read by
        /// key 0 to Count-1, so its keys must run contiguously from zero.
        /// </summary>
        protected sealed override bool AtDefault()
        {
            bool returnValue = true;

            if (dbAspect != null && SMMVideo != null && SMMVideo.videoFeatureList != null)
            {
                for (int i = 0; i < SMMVideo.videoFeatureList.Count; i++)
                {
                    if (SMMVideo.videoFeatureList[i].VisibleToPRIRETIA)
                    {
                        // A feature counts for Internal_ users when FeatureProperties_ has the 4
                        // bit set, and for External_ users when it has the 8 bit set; any other
                        // user type matches no feature. For example, properties 12 match both user
                        // types, while 4 matches only Internal_.
                        if ((UserType.Internal_ == DBUI.IDBForm.UserType &&
                            (SMMVideo.videoFeatureList[i].CapsControl.Current.FeatureProperties_ & 4) == 4) ||
                            (UserType.External_ == DBUI.IDBForm.UserType &&
                            (SMMVideo.videoFeatureList[i].CapsControl.Current.FeatureProperties_ & 8) == 8))
                        {
                            if (SMMVideo.videoFeatureList[i].Active)
                            {
                                returnValue &= SMMVideo.videoFeatureList[i].ValuesControl.AtDefault();
                            }
                        }
                    }

                    if (!returnValue)
                        break;
                }
            }

            return returnValue;
        }


        protected sealed override bool ShowDefault()
        {
            return true;
        }


        #region *** Commands ***

        /// <summary>
        /// Resets every feature that passes the same visibility and user-type tests as AtDefault,
        /// but unlike AtDefault it does not check Active. Only features whose values differ get
        /// Requested set to Default. The aspect is sent back only when at least one feature
        /// changed, so pressing Default with everything already at default does nothing.
        /// </summary>
        public void Default_Command_Execute(object param)
        {
            bool changed = false;
            if (SMMVideo != null && SMMVideo.videoFeatureList != null)
            {
                for (int i = 0; i < SMMVideo.videoFeatureList.Count; i++)
                {
                    if (SMMVideo.videoFeatureList[i].VisibleToPRIRETIA)
                    {
                        if ((UserType.Internal_ == DBUI.IDBForm.UserType &&
                            (SMMVideo.videoFeatureList[i].CapsControl.Current.FeatureProperties_ & 4) == 4) ||
                            (UserType.External_ == DBUI.IDBForm.UserType &&
                            (SMMVideo.videoFeatureList[i].CapsControl.Current.FeatureProperties_ & 8) == 8))
                        {
                            if (!SMMVideo.videoFeatureList[i].ValuesControl.AtDefault())
                            {
                                changed = true;
                                SMMVideo.videoFeatureList[i].ValuesControl.Requested =
                                                    SMMVideo.videoFeatureList[i].ValuesControl.Default;
                            }
                        }
                    }
                }
            }

            if (changed)
            {
                // The block registration on dbAspect is made before Put sends the updated
                // SMMVideo.
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                Put(SMMVideo);
            }
        }

        #endregion


        /// <summary>
        /// Ignores any value that is not an SMMVideo with VisibleToPRIRETIA true. Otherwise it
        /// takes the enabled state from Active, rebuilds the collection and strings, takes
        /// visibility from dbAspect, publishes everything to DBVideoPageViewModel's statics, and
        /// then updates the page view model.
        /// </summary>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            curAdapter = dbAspect.Adapter.SAdapter as SGraphicsAdapter;
            SMMVideo localSMMVideo = newSCCAA as SMMVideo;
            if (localSMMVideo != null && localSMMVideo.VisibleToPRIRETIA)
            {
                DB_VideoSteadyVideoSettingsPageViewModel_.VideoSettingsPage_IsEnabled =
                                localSMMVideo.Active;

                LoadFeatureData(localSMMVideo);

                DB_VideoSteadyVideoSettingsPageViewModel_.VideoSettingsPage_Visibility = 
                                    dbAspect.SteadyVideoVisible ? Visibility.Visible : Visibility.Collapsed;

                // set static properties of DBVideoPageViewModel class
                DBVideoPageViewModel.Strings = Strings_;
                DBVideoPageViewModel.DBMMVideo = dbAspect;
                DBVideoPageViewModel.SMMVideo = localSMMVideo;
                DBVideoPageViewModel.FeatureCollection = FeatureCollection_;

                // set property of ViewModel with local Feature Collection
                if (DB_VideoSteadyVideoSettingsPageViewModel_.FeatureCollection == null)
                {
                    // On first load the view model takes the new dictionary object itself.
                    DB_VideoSteadyVideoSettingsPageViewModel_.FeatureCollection = FeatureCollection_;
                }
                else
                {
                    // Later loads keep the view model's dictionary and replace only the items that
                    // differ, matched by the same visual ID and index. If a key or index is
                    // missing there, the lookup throws, the error is logged, and the remaining
                    // items are left as they were.
                    try
                    {
                        if (FeatureCollection_ != null)
                        {
                            foreach (int galleryID in FeatureCollection_.Keys)
                            {
                                ObservableCollection<DBVideoPageViewModel> group = (ObservableCollection<DBVideoPageViewModel>)FeatureCollection_[galleryID];
                                for (int i = 0; i < group.Count; i++)
                                {
                                    if (!(group[i]).Equals(DB_VideoSteadyVideoSettingsPageViewModel_.FeatureCollection[galleryID][i]))
                                    {
                                        DB_VideoSteadyVideoSettingsPageViewModel_.FeatureCollection[galleryID][i] = (DBVideoPageViewModel)group[i];
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e1)
                    {
                        LogMessages.LogError(e1.Message);
                    }
                }

                // Runs after either branch, so every feature view model re-raises its property
                // notifications.
                DB_VideoSteadyVideoSettingsPageViewModel_.NotifyFeaturePropertiesChange();
            }
        }

        /// <summary>
        /// Empties and drops the cached collection and clears the view model's copy, so the next
        /// DoAspectValueChanges takes the assign branch with a freshly built dictionary. Clear
        /// empties the dictionary object itself, which the view model or
        /// DBVideoPageViewModel.FeatureCollection may still hold.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (FeatureCollection_ != null)
            {
                FeatureCollection_.Clear();
                FeatureCollection_ = null;

                if (DB_VideoSteadyVideoSettingsPageViewModel_ != null)
                {
                    DB_VideoSteadyVideoSettingsPageViewModel_.FeatureCollection = null;
                }
            }

            base.DoShow(pageToShow);
        }

        #region *** Private Methods ***

        /// <summary>
        /// Builds a new collection keyed by VisualID_. The first feature seen with a given visual
        /// ID triggers a scan that gathers every feature with that ID, and later features with the
        /// same ID are skipped. For example, features 0, 1 and 2 with visual IDs 5, 7 and 5 give
        /// key 5 holding features 0 and 2, and key 7 holding feature 1. Features lacking caps or
        /// values controls are ignored. A missing key throws and is logged, which leaves
        /// FeatureCollection_ unchanged while Strings_ already holds a new, partly filled
        /// dictionary.
        /// </summary>
        private void LoadFeatureData(SMMVideo s)
        {
            // populate static members of DBVideoPageViewModel with localization strings and featureCollection
            try
            {
                Dictionary<int, Video_Feature> localVideoFeatureList = s.videoFeatureList;
                if (localVideoFeatureList != null)
                {
                    Dictionary<int, ObservableCollection<DBVideoPageViewModel>> localFeatureCollection =
                                        new Dictionary<int, ObservableCollection<DBVideoPageViewModel>>();

                    Strings_ = new Dictionary<string, string>();

                    for (int i = 0; i < localVideoFeatureList.Count; i++)
                    {
                        Video_Feature feature = localVideoFeatureList[i];

                        if (feature.CapsControl != null && feature.ValuesControl != null)
                        {
                            LoadLocalizationStrings(feature.CapsControl.Current.FeatureName);

                            int localGalleryID = feature.CapsControl.Current.VisualID_;

                            if (!localFeatureCollection.ContainsKey(localGalleryID))
                            {
                                ObservableCollection<DBVideoPageViewModel> group = new ObservableCollection<DBVideoPageViewModel>();

                                GetCollectionForVID(localGalleryID, localVideoFeatureList, ref group);
                                localFeatureCollection.Add(localGalleryID, group);
                            }
                        }
                    }

                    FeatureCollection_ = localFeatureCollection;
                }
            }
            catch (Exception e1)
            {
                LogMessages.LogError(e1.Message);
            }
        }

        /// <summary>
        /// Adds up to five entries for one feature name; for example, "steady" gives STEADY_NAME,
        /// STEADY_CONTROL, STEADY_CONTROL_TT, STEADY_ADJUST and STEADY_ADJUST_TT. When a lookup
        /// throws, the _NAME and _CONTROL keys fall back to the raw name, while the tooltip and
        /// adjust keys are left out. It does nothing for a null or empty name, or when Strings_ is
        /// null.
        /// </summary>
        private void LoadLocalizationStrings(string mmKeyName)
        {
            try
            {
                // populate static dictionary in DBVideoPageViewModel with localization strings for this feature
                if (Strings_ != null && (!string.IsNullOrEmpty(mmKeyName)))
                {
                    string s = mmKeyName.ToUpper();
                    string ss = s + "_NAME";
                    try
                    {
                        string featurename = VELVIVEX.Localization.Foundation.Private.Localization.GetLocalizedString(typeof(VELVIVEX.Localization.Foundation.Private.MMVideo), ss);

                        // If this key is already present, such as for two features with the same
                        // name, Add throws here and again in the catch. The outer handler then
                        // logs it, and the remaining keys for this name are not added.
                        Strings_.Add(ss, featurename);
                    }
                    catch
                    {
                        string featurename = mmKeyName;
                        Strings_.Add(ss, featurename);
                    }

                    ss = s + "_CONTROL";
                    try
                    {
                        string featurename = VELVIVEX.Localization.Foundation.Private.Localization.GetLocalizedString(typeof(VELVIVEX.Localization.Foundation.Private.MMVideo), ss);

                        Strings_.Add(ss, featurename);
                    }
                    catch
                    {
                        string featurename = mmKeyName;
                        Strings_.Add(ss, featurename);
                    }

                    ss = s + "_CONTROL_TT";
                    try
                    {
                        string featurename = VELVIVEX.Localization.Foundation.Private.Localization.GetLocalizedString(typeof(VELVIVEX.Localization.Foundation.Private.MMVideo), ss);
                        Strings_.Add(ss, featurename);
                    }
                    catch { }

                    ss = s + "_ADJUST";
                    try
                    {
                        string featurename = VELVIVEX.Localization.Foundation.Private.Localization.GetLocalizedString(typeof(VELVIVEX.Localization.Foundation.Private.MMVideo), ss);
                        Strings_.Add(ss, featurename);
                    }
                    catch { }

                    ss = s + "_ADJUST_TT";
                    try
                    {
                        string featurename = VELVIVEX.Localization.Foundation.Private.Localization.GetLocalizedString(typeof(VELVIVEX.Localization.Foundation.Private.MMVideo), ss);
                        Strings_.Add(ss, featurename);
                    }
                    catch { }
                }
            }
            catch (Exception e1)
            {
                LogMessages.LogError(e1.Message);
            }
        }

        /// <summary>
        /// Appends a view model for every feature whose VisualID_ equals visualID. Each is built
        /// from the feature's current caps and its Requested values. A feature whose
        /// FeatureKeyName_ is already in the group is not added again.
        /// </summary>
        private void GetCollectionForVID(int visualID, Dictionary<int, Video_Feature> dataContext,
                                                    ref ObservableCollection<DBVideoPageViewModel> VisualGroup)
        {
            for (int i = 0; i < dataContext.Count; i++)
            {
                Video_Feature f = dataContext[i];
                if (f.CapsControl != null && f.ValuesControl != null)
                {
                    if (f.CapsControl.Current.VisualID_ == visualID)
                    {
                        FeatureCaps caps = f.CapsControl.Current;
                        FeatureValues values = f.ValuesControl.Requested;
                        DBVideoPageViewModel dbFVM = new DBVideoPageViewModel(caps.FeatureName, caps.GroupID_, caps.PageID_,
                                                                              caps.VisualID_, caps.FeatureMask_, caps.FeatureProperties_,
                                                                              caps.ControlType_, caps.ControlStyle_, caps.AdjustmentType_, caps.AdjustmentStyle_, 
                                                                              caps.IMin_, caps.IMax_, caps.IStep_, caps.IDefault_, 
                                                                              caps.FMin_, caps.FMax_, caps.FStep_, caps.FDefault_, caps.BDefault_, caps.EnumMask_,
                                                                              values.BCurrent, values.ICurrent, values.FCurrent, values.EnumStates);
                        if (!Contains(VisualGroup, dbFVM))
                        {
                            VisualGroup.Add(dbFVM);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches by FeatureKeyName_ only. Existing entries with a null or empty key name never
        /// match, and a new entry with an empty key matches nothing, so it is always appended. Any
        /// exception is logged and reported as not found.
        /// </summary>
        private bool Contains(ObservableCollection<DBVideoPageViewModel> VisualGroup, DBVideoPageViewModel dbvf)
        {
            bool retVal = false;
            try
            {
                foreach (DBVideoPageViewModel dbvf1 in VisualGroup)
                {
                    if (!string.IsNullOrEmpty(dbvf1.FeatureKeyName_) && dbvf1.FeatureKeyName_.Equals(dbvf.FeatureKeyName_))
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(e.Message);
            }

            return retVal;
        }

        #endregion
        private string[] prefixes = new string[1] {"Dashboard"};
    }
}
