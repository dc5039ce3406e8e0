/// MMRUtilities.cs
//
//  SUMMARY
//  Contains Utility Functions
//
//  LINKAGE
//  Requires proper usage of Shared.MMVideo
//
/// PRIVATE INTERFACE
#region Using Directives
using System;
using System.Collections.Generic;
#endregion

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard /// <aspect date='Fri Oct 24 2008'>
{
    /*=======
    INTERNAL
    =======*/
    #region internal
    /*==================
    INTERNAL :: MMRUtilities
    ==================*/
    internal class MMRUtilities
    {
        #region Fields (Internal)

        public const string VisualGrpNameExt_ = "_VISUALGROUPNAME";
        public const string ControlNameExt_ = "_CONTROL";
        public const string ControlTTExt_ = "_CONTROL_TT";      
        public const string AdjustCtrlNameExt_ = "_ADJUST";
        public const string AdjustCtrlTTExt_ = "_ADJUST_TT";

        const string ColStretch = "ColStretch";
        const string ColorStretchAdv = "ColorStretchAdv";
        const string ColorStretchStd = "ColorStretchStd";
        const string ColStretchGain = "ColStretchGain";

        Dictionary<string, string> requiredStringsBase = null;

        #endregion

        #region Methods (Internal)
        //  Load Feature Data
        internal void LoadFeatureData(Aspect.MMVideo.Graphics.Shared.SMMVideo sMMVideo, int pageId, ref Dictionary<string, string> requiredStrings,ref Dictionary<int, System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel>> featureCollForPID)
        {
            // The ref parameters are replaced with new dictionaries only when the feature list
            // exists; if videoFeatureList is null, the caller's dictionaries are returned exactly
            // as they were passed in.
            try
            {
                if (sMMVideo.videoFeatureList != null)
                {
                    featureCollForPID = new Dictionary<int, System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel>>();
                    requiredStrings = new Dictionary<string, string>();
                    // The features are filtered to the requested page once, and the visual-group
                    // lookups below reuse this shorter list rather than the full feature map.
                    List<Shared.Video_Feature> dataContext = GetCollectionForPageID(pageId, sMMVideo.videoFeatureList);

                    int count = dataContext.Count;
                    for (int i = 0; i < count; i++)
                    {
                        Shared.Video_Feature videoFeature = dataContext[i];

                        // Features without caps or values are skipped here; GetCollectionForPageID
                        // has already dropped them, so this test only repeats that rule.
                        if (videoFeature.CapsControl != null && videoFeature.ValuesControl != null)
                        {
                            // Strings for every feature on this page are loaded on each call and
                            // merged into the cached dictionary below.
                            LoadLocalizationStrings(videoFeature.CapsControl.Current.FeatureName, ref requiredStrings);

                            // The visual ID is the grouping key. Several features on a page can
                            // share one ID and appear together in a single ObservableCollection.
                            int visualId = videoFeature.CapsControl.Current.VisualID_;

                            // Each visual ID is built once, when it is first met. Later features
                            // with the same ID were already gathered by the full scan inside
                            // GetCollectionForVID. For example, with page features whose visual
                            // IDs are 3, 3 and 5, only two groups are built, keyed 3 and 5.
                            if (!featureCollForPID.ContainsKey(visualId))
                            {
                                System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel> VFCollection = new System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel>();
                                GetCollectionForVID(visualId, dataContext, ref VFCollection);
                                featureCollForPID.Add(visualId, VFCollection);
                            }
                        }
                    }

                    //Optimize memory allocation
                    if (requiredStringsBase == null)
                    {
                        // On the first successful call, the new dictionary instance itself becomes
                        // the cache. The caller and this class then hold the same object.
                        requiredStringsBase = requiredStrings;
                    }
                    else
                    {
                        // On later calls, this page's strings are copied into the cache with the
                        // indexer, so a key already present is overwritten and no exception is
                        // thrown for it. Keys from earlier pages stay in place.
                        foreach (KeyValuePair<string, string> entry in requiredStrings)
                        {
                            requiredStringsBase[entry.Key] = entry.Value;
                        }
                        // The caller gets back the shared cache instead of the dictionary built
                        // for this page. It therefore holds the strings of every page loaded so
                        // far, not just the current one.
                        requiredStrings = requiredStringsBase;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the loop, such as a duplicate visual ID key, is only logged.
                // The ref dictionaries may then be left partly filled.
                LOG.Foundation.LogMessages.LogError("MMRUtilities::" + ex.Message);
            }

        }
        //  Check Features At Default For Page
        internal bool AtDefault(Aspect.MMVideo.Graphics.Shared.SMMVideo sMMVideo, int pageId)
        {
            // This starts at true, so a null service, a null list, or a page with no matching
            // features all count as being at default.
            bool atDefault = true;
            try
            {
                // Unlike SetDefaults, a null sMMVideo is tested here and does not reach the catch
                // block.
                if (sMMVideo != null && sMMVideo.videoFeatureList != null)
                {
                    for (int k = 0; k < sMMVideo.videoFeatureList.Count; k++)
                    {
                        // Here the feature must be VisibleToPRIRETIA and Active. SetDefaults uses
                        // the same visibility test, so a reset covers only features shown here.
                        if (sMMVideo.videoFeatureList[k].CapsControl.Current.PageID_ == pageId
                          && sMMVideo.videoFeatureList[k].VisibleToPRIRETIA
                          && sMMVideo.videoFeatureList[k].Active)
                        {
                            // Because && binds tighter than ||, this reads as (PreSales and bit
                            // value 4 set) or (Any and bit value 8 set). For example,
                            // FeatureProperties_ = 12 passes for either user type, while 4 passes
                            // only for PreSales. Features that fail this test do not affect the
                            // result.
                            if (Component.Dashboard.Shared.DBUI.IDBForm.UserType == Component.Dashboard.Shared.UserType.PreSales &&
                                (sMMVideo.videoFeatureList[k].CapsControl.Current.FeatureProperties_ & 4) == 4 ||
                                Component.Dashboard.Shared.DBUI.IDBForm.UserType == Component.Dashboard.Shared.UserType.Any &&
                                (sMMVideo.videoFeatureList[k].CapsControl.Current.FeatureProperties_ & 8) == 8)
                            {
                                // Once this becomes false it stays false. The check below then
                                // stops the scan at the first feature that is not at default.
                                atDefault &= sMMVideo.videoFeatureList[k].ValuesControl.AtDefault();
                            }
                        }

                        if (!atDefault)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError("MMRUtilities::" + ex.Message);
            }

            // If an exception is thrown partway through, the value gathered so far is returned.
            // This can still be true even though some features were never checked.
            return atDefault;
        }
        //  Set Feature From Default For Page
        internal bool SetDefaults(Aspect.MMVideo.Graphics.Shared.SMMVideo sMMVideo, int pageId)
        {
            // The result is true only when at least one value was changed. A page that is already
            // at default returns false, just as a failure does.
            bool defaultsSet = false;
            try
            {
               
                // A null sMMVideo is not checked here. The resulting exception is caught and
                // logged, and false is returned.
                if (sMMVideo.videoFeatureList != null)
                {
                    for (int k = 0; k < sMMVideo.videoFeatureList.Count; k++)
                    {
                        if (sMMVideo.videoFeatureList[k].CapsControl.Current.PageID_ == pageId
                            && sMMVideo.videoFeatureList[k].VisibleToPRIRETIA)
                        {
                            // This is the same user-type and property-bit test used in AtDefault,
                            // so both methods act on the same set of features for a given user.
                            if (Component.Dashboard.Shared.DBUI.IDBForm.UserType == Component.Dashboard.Shared.UserType.PreSales &&
                                (sMMVideo.videoFeatureList[k].CapsControl.Current.FeatureProperties_ & 4) == 4 ||
                                Component.Dashboard.Shared.DBUI.IDBForm.UserType == Component.Dashboard.Shared.UserType.Any &&
                                (sMMVideo.videoFeatureList[k].CapsControl.Current.FeatureProperties_ & 8) == 8)
                            {
                                // Only features that are not at default get a new Requested value.
                                // Features already at default are left alone and do not set
                                // defaultsSet.
                                if (!sMMVideo.videoFeatureList[k].ValuesControl.AtDefault())
                                {
                                    defaultsSet = true;
                                    // Only Requested is assigned here. The view models built in
                                    // GetCollectionForVID captured Requested values when they were
                                    // created, so they do not change with this assignment.
                                    sMMVideo.videoFeatureList[k].ValuesControl.Requested = sMMVideo.videoFeatureList[k].ValuesControl.Default;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError("MMRUtilities::" + ex.Message);
            }
            
            return defaultsSet;
        }
        #endregion

        #region Methods (Private)
        //  Load Localization Strings
        private void LoadLocalizationStrings(string mmKeyName, ref Dictionary<string, string> requiredStrings)
        {
            try
            {
                // A null dictionary or an empty feature name adds nothing, and no error is logged.
                if (requiredStrings != null && !String.IsNullOrEmpty(mmKeyName))
                {
                    // The name is uppercased with a fixed en-US culture, so the resource keys come
                    // out the same whatever the current UI culture is.
                    string keyNameUpper = mmKeyName.ToUpper(new System.Globalization.CultureInfo("en-US"));

                    // Each resource key is the uppercased name plus a suffix. For example,
                    // "Sharpness" gives SHARPNESS_VISUALGROUPNAME, SHARPNESS_CONTROL,
                    // SHARPNESS_CONTROL_TT, SHARPNESS_ADJUST and SHARPNESS_ADJUST_TT.
                    string featureName = keyNameUpper + VisualGrpNameExt_;
                    string localizedString = "";
                    try
                    {
                        localizedString = Localization.Foundation.Private.Localization.GetLocalizedString(typeof(Localization.Foundation.Private.MMVideo), featureName);
                        // If the lookup or the Add throws, that key is simply left out. The empty
                        // catch means a missing group name or a duplicate key goes unlogged.
                        requiredStrings.Add(featureName, localizedString);
                    }
                    catch { }

                    featureName = keyNameUpper + ControlNameExt_;
                    try
                    {
                        localizedString = Localization.Foundation.Private.Localization.GetLocalizedString(typeof(Localization.Foundation.Private.MMVideo), featureName);
                    }
                    catch 
                    {
                        // Only the control name has a fallback. When its lookup throws, the raw
                        // feature name as given, not uppercased, is stored, so the control always
                        // has a label.
                        localizedString = mmKeyName;
                    }
                    // This Add is outside any inner try. If two features on a page share a name,
                    // the duplicate key is thrown to the outer catch, which logs it and skips the
                    // tooltip and adjust keys for that feature.
                    requiredStrings.Add(featureName, localizedString);

                    // The tooltip and adjust strings are optional in the same way as the group
                    // name: a failed lookup adds no entry.
                    featureName = keyNameUpper + ControlTTExt_;
                    try
                    {
                        localizedString = Localization.Foundation.Private.Localization.GetLocalizedString(typeof(Localization.Foundation.Private.MMVideo), featureName);
                        requiredStrings.Add(featureName, localizedString);
                    }
                    catch { }

                    featureName = keyNameUpper + AdjustCtrlNameExt_;
                    try
                    {
                        localizedString = Localization.Foundation.Private.Localization.GetLocalizedString(typeof(Localization.Foundation.Private.MMVideo), featureName);
                        requiredStrings.Add(featureName, localizedString);
                    }
                    catch { }

                    featureName = keyNameUpper + AdjustCtrlTTExt_;
                    try
                    {
                        localizedString = Localization.Foundation.Private.Localization.GetLocalizedString(typeof(Localization.Foundation.Private.MMVideo), featureName);
                        requiredStrings.Add(featureName, localizedString);
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError("MMRUtilities::" + ex.Message);
            }
        }
        //  Get feature Collection  based on Page ID
        private List<Shared.Video_Feature> GetCollectionForPageID(int pageID, Dictionary<int, Shared.Video_Feature> dataContext)
        {
            // The list is created before the try block, so the caller always gets a list, which
            // may be empty or partly filled.
            List<Shared.Video_Feature> featureCollection = new List<Shared.Video_Feature>();
            try
            {

                // The dictionary is read by key i, so its keys are expected to be 0 to Count-1. A
                // missing key throws KeyNotFoundException, which is logged, and the features
                // gathered before it are returned.
                for (int i = 0; i < dataContext.Count; i++)
                {
                    Shared.Video_Feature videoFeature = dataContext[i];
                    // Features are kept in index order. That order becomes the display order
                    // within each visual group.
                    if (videoFeature.CapsControl != null && videoFeature.ValuesControl != null && videoFeature.CapsControl.Current.PageID_ == pageID)
                    {
                        featureCollection.Add(videoFeature);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError("MMRUtilities::" + ex.Message);
            }

            return featureCollection;
        }
        //  Get feature Collection  based on Visual ID
        private void GetCollectionForVID(int visualID, List<Shared.Video_Feature> dataContext, ref System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel> VisualGroup)
        {
            // One sub-group dictionary is created per call and handed to every ColorStretchAdv
            // feature found in this visual group.
            Dictionary<int, System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel>> SubGroup = new Dictionary<int, System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel>>();
            try
            {

                for (int i = 0; i < dataContext.Count; i++)
                {
                    Shared.Video_Feature videoFeature = dataContext[i];
                    if (videoFeature.CapsControl != null && videoFeature.ValuesControl != null && videoFeature.CapsControl.Current.VisualID_ == visualID)
                    {
                        // Features whose names contain ColStretch are kept out of the flat group
                        // unless the name exactly equals one of the two exempted names. They are
                        // reached instead through an advanced feature's SubFeatureCollection.
                        if (videoFeature.CapsControl.Current.FeatureName.Contains(ColStretch) &&
                            !(videoFeature.CapsControl.Current.FeatureName.Equals(ColorStretchStd) || 
                            videoFeature.CapsControl.Current.FeatureName.Equals(ColStretchGain)))
                        {
                            continue;
                        }

                        Shared.FeatureCaps featureCaps = videoFeature.CapsControl.Current;
                        // The view model takes its current boolean, integer, float and enum values
                        // from the Requested values, not from any other value set on the feature.
                        Shared.FeatureValues featureValues = videoFeature.ValuesControl.Requested;

                        DBVideoPageViewModel dbvm = new DBVideoPageViewModel(featureCaps.FeatureName,
                                                                       featureCaps.GroupID_,
                                                                       featureCaps.PageID_,
                                                                       featureCaps.VisualID_,
                                                                       featureCaps.FeatureMask_,
                                                                       featureCaps.FeatureProperties_,
                                                                       featureCaps.ControlType_,
                                                                       featureCaps.ControlStyle_,
                                                                       featureCaps.AdjustmentType_,
                                                                       featureCaps.AdjustmentStyle_,
                                                                       featureCaps.IMin_,
                                                                       featureCaps.IMax_,
                                                                       featureCaps.IStep_,
                                                                       featureCaps.IDefault_,
                                                                       featureCaps.FMin_,
                                                                       featureCaps.FMax_,
                                                                       featureCaps.FStep_,
                                                                       featureCaps.FDefault_,
                                                                       featureCaps.BDefault_,
                                                                       featureCaps.EnumMask_,
                                                                       featureValues.BCurrent,
                                                                       featureValues.ICurrent,
                                                                       featureValues.FCurrent,
                                                                       featureValues.EnumStates
                                                                      );
                        
                        // This is a substring match, so any name containing ColorStretchAdv gets a
                        // sub-collection built from the ColStretch features of the same visual ID.
                        if (featureCaps.FeatureName.Contains(ColorStretchAdv))
                        {
                            GetSubCollectionForVID(visualID, dataContext, ref SubGroup);
                            dbvm.SubFeatureCollection = SubGroup;
                        }

                        // Duplicates are detected by feature key name only. Features whose key
                        // name is null or empty never match, so each of them is added.
                        if (!Contains(VisualGroup, dbvm))
                        {
                            VisualGroup.Add(dbvm);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError("MMRUtilities::" + ex.Message);
            }
        }
        //  Get Sub Feature Collection  based on Visual ID
        private void GetSubCollectionForVID(int visualID, List<Shared.Video_Feature> dataContext, ref Dictionary<int, System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel>> SubGroup)
        {
           
            // Features are gathered two at a time. Each completed pair is stored, and a new
            // collection is started for the next pair.
            System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel> VFCollection = new System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel>();
            int count = 0;
            try
            {

                for (int i = 0; i < dataContext.Count; i++)
                {
                    Shared.Video_Feature videoFeature = dataContext[i];
                    if (videoFeature.CapsControl != null && videoFeature.ValuesControl != null && videoFeature.CapsControl.Current.VisualID_ == visualID)
                    {
                        // This test has no exemptions, so ColStretchGain and every other name
                        // containing ColStretch are paired here, even those also shown in the flat
                        // group.
                        if (videoFeature.CapsControl.Current.FeatureName.Contains(ColStretch))
                        {
                            Shared.FeatureCaps featureCaps = videoFeature.CapsControl.Current;
                            Shared.FeatureValues featureValues = videoFeature.ValuesControl.Requested;
                            DBVideoPageViewModel dbvm = new DBVideoPageViewModel(featureCaps.FeatureName,
                                                                       featureCaps.GroupID_,
                                                                       featureCaps.PageID_,
                                                                       featureCaps.VisualID_,
                                                                       featureCaps.FeatureMask_,
                                                                       featureCaps.FeatureProperties_,
                                                                       featureCaps.ControlType_,
                                                                       featureCaps.ControlStyle_,
                                                                       featureCaps.AdjustmentType_,
                                                                       featureCaps.AdjustmentStyle_,
                                                                       featureCaps.IMin_,
                                                                       featureCaps.IMax_,
                                                                       featureCaps.IStep_,
                                                                       featureCaps.IDefault_,
                                                                       featureCaps.FMin_,
                                                                       featureCaps.FMax_,
                                                                       featureCaps.FStep_,
                                                                       featureCaps.FDefault_,
                                                                       featureCaps.BDefault_,
                                                                       featureCaps.EnumMask_,
                                                                       featureValues.BCurrent,
                                                                       featureValues.ICurrent,
                                                                       featureValues.FCurrent,
                                                                       featureValues.EnumStates
                                                                      );
                            VFCollection.Add(dbvm);
                            count++;
                            // The pair key is count / 2, so the keys run 1, 2, 3 and so on. For
                            // example, five matching features give key 1 (features 1 and 2) and
                            // key 2 (features 3 and 4). The fifth feature remains in VFCollection
                            // and is not stored.
                            if (count % 2 == 0)
                            {
                                // Dictionary.Add throws if the key already exists. That exception
                                // is caught and logged below, and no further pairs are stored.
                                SubGroup.Add(count / 2, VFCollection);
                                VFCollection = new System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel>();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError("MMRUtilities::" + ex.Message);
            }
        }
        //  Check if Video Service Contains dbvf
        private bool Contains(System.Collections.ObjectModel.ObservableCollection<DBVideoPageViewModel> VisualGroup, DBVideoPageViewModel dbvf)
        {
            bool matchFound = false;
            try
            {
               
                foreach (DBVideoPageViewModel filter in VisualGroup)
                {
                    // The match uses ordinal Equals on the key already in the collection. A null
                    // key on dbvf simply does not match, with no exception.
                    if(!String.IsNullOrEmpty(filter.FeatureKeyName_) && filter.FeatureKeyName_.Equals(dbvf.FeatureKeyName_))
                    {
                        matchFound = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError("MMRUtilities::" + ex.Message);
            }

            // If iterating the collection throws, the exception is logged and false is returned.
            // The caller then adds the item as if no match was found.
            return matchFound;
        }
        #endregion
    }
    #endregion
} ///< aspect|
