/*
 * Holds one video feature as a bindable dashboard row: its key, group and visual block IDs,
 * property bits, typed ranges, defaults and current values. Display strings come from the static
 * Strings table, keyed by the upper-cased feature key plus a suffix. Enabled and visible states
 * are computed on each read from the static SMMVideo feature list and from the master feature of
 * the same group in FeatureCollection. Edits through Current or Control_IsChecked raise
 * notifications, pack the values into a FeatureValues and write them into the shared SMMVideo
 * entry, which is then sent through its IAspect.
 */
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public class DBVideoPageViewModel : DBPageViewModel
    {
        /// <summary>
        /// Names of the computed state properties that NotifyFeaturePropertiesChange re-raises.
        /// Their values are derived from shared state rather than stored, so bindings only refresh
        /// when told.
        /// </summary>
        private static readonly string[] DynamicFeatures_BindingLists = new string[]
        {
            "Feature_Visibility",
            "Feature_IsEnabled",
            "Control_IsChecked",
            "Adjust_IsEnabled",
            "Group_Visibility"
        };

        #region Feature constants

        /// <summary>
        /// Feature key names. The switch in UpdateMMRFeaturesUsability compares FeatureKeyName_
        /// against these with exact, case-sensitive matching.
        /// </summary>
        const string MNRStrength = "MNRStrength";
        const string AutomaticMNR = "AutomaticMNR";
        const string MosquitoNoise = "MosquitoNoise";
        const string DeintMethod = "DeintMethod";
        const string DeintAutoDetect = "DeintAutoDetect";
        const string DeintPullDown = "DeintPullDown";
        const string SRAutomaticDN = "SRAutomaticDN";
        const string SRDNStrength = "SRDNStrength";
        const string AutomaticDN = "AutomaticDN";
        const string DNStrength = "DNStrength";
        const string AutomaticDB = "AutomaticDB";
        const string DBStrength = "DBStrength";
        const string DeNoise = "DeNoise";
        const string DeBlocking = "DeBlocking";
        const string SRDeNoise = "SRDeNoise";
        const string ColStretch = "ColStretch";
        const string ColorStretchAdv = "ColorStretchAdv";

        #endregion

        #region Private Members

        /// <summary>
        /// Upper-casing keys with a fixed culture keeps the Strings lookups the same whatever the
        /// user's current culture is.
        /// </summary>
        private CultureInfo enUSCulture = new CultureInfo("en-US");

        #endregion

        #region Public Members

        /// <summary>
        /// Key of the feature. It indexes SMMVideo's feature list, prefixes every Strings key, and
        /// serves as the AutomationID.
        /// </summary>
        public string FeatureKeyName_;
        public int GroupID_;
        public int PageID_;
        /// <summary>
        /// Identifies the visual block. FeatureCollection is keyed by this value, and the border
        /// selector tests whether it is above 0.
        /// </summary>
        public int VisualID_;
        public int FeatureMask_;
        /// <summary>
        /// Bit field tested with the eFP_PRIRETIA masks. FP_MASK_TYPE picks integer, float, enum or
        /// boolean handling; the interface and access bits decide master status; FP_OEMOnly and
        /// FP_PRIRETIAOnly feed FeatureVisibility.
        /// </summary>
        public int FeatureProperties_;

        public int ControlType_;
        public int ControlStyle_;

        public int AdjustmentType_;
        public int AdjustmentStyle_;

        public int IMin_;
        public int IMax_;
        public int IStep_;
        public int IDefault_;

        public float FMin_;
        public float FMax_;
        public float FStep_;
        public float FDefault_;

        public bool BDefault_;
        /// <summary>
        /// For enum features, EnumMask_ marks the available states by bit position. EnumStates_
        /// holds the chosen state as a bit value, so index 3 is stored as 8.
        /// </summary>
        public int EnumMask_;

        /// <summary>
        /// Current values. Together with the key, these are what PrepareValuesStructure packs and
        /// pushes to the shared structure.
        /// </summary>
        public bool BCurrent_;
        public int ICurrent_;
        public float FCurrent_;
        public int EnumStates_;

        /// <summary>
        /// Backing fields for the display strings. The getters overwrite them whenever a Strings
        /// key is found, so a value given through a setter only lasts while no matching key exists.
        /// </summary>
        private string VisualGroupName_;
        private string ControlName_;
        private string AdjustName_;

        private string ControlTooltip_;
        private string AdjustTooltip_;

        #endregion

        #region DBVideoPageViewModel Properties

        /// <summary>
        /// Static state shared by every instance. Getters and UpdateSharedStructure read these, so
        /// they need assigning before bindings evaluate.
        /// </summary>
        public static SMMVideo SMMVideo { get; set; }

        public static Dictionary<string, string> Strings { get; set; }

        public static DB_MMVideo DBMMVideo { get; set; }

        /// <summary>
        /// Maps a VisualID_ to every feature row in that block. The group logic searches this list
        /// for the master with the same GroupID_.
        /// </summary>
        public static Dictionary<int, ObservableCollection<DBVideoPageViewModel>> FeatureCollection { get; set; }

        public string VisualGroupName
        {
            get
            {
                if (Strings != null && FeatureKeyName_ != null)
                {
                    // For example, the key DeNoise becomes DENOISE_VISUALGROUPNAME.
                    string stringKey = FeatureKeyName_.ToUpper(enUSCulture) + "_VISUALGROUPNAME";

                    if (Strings.ContainsKey(stringKey))
                    {
                        VisualGroupName_ = Strings[stringKey];
                    }
                }
                // Without a Strings entry, this returns the previous value, which is null until a
                // lookup or set has happened.
                return VisualGroupName_;
            }
        }

        public string ControlName
        {
            get
            {
                if (Strings != null && FeatureKeyName_ != null)
                {
                    string stringKey = FeatureKeyName_.ToUpper(enUSCulture) + "_CONTROL";

                    if (Strings.ContainsKey(stringKey))
                    {
                        ControlName_ = Strings[stringKey];
                    }
                }
                return ControlName_;
            }
            set
            {
                ControlName_ = value;
            }
        }

        public string ControlTooltip
        {
            get
            {
                if (Strings != null && FeatureKeyName_ != null)
                {
                    string stringKey = FeatureKeyName_.ToUpper(enUSCulture) + "_CONTROL_TT";

                    if (Strings.ContainsKey(stringKey))
                    {
                        // Turns the literal two-character sequence backslash-n in the stored text
                        // into real line breaks.
                        ControlTooltip_ = Strings[stringKey].Replace("\\n", System.Environment.NewLine);
                    }
                }
                return ControlTooltip_;
            }
            set
            {
                ControlTooltip_ = value;
            }

        }

        public string AdjustName
        {
            get
            {
                if (Strings != null && FeatureKeyName_ != null)
                {
                    string stringKey = FeatureKeyName_.ToUpper(enUSCulture) + "_ADJUST";

                    if (Strings.ContainsKey(stringKey))
                    {
                        AdjustName_ = Strings[stringKey];
                    }
                }
                return AdjustName_;
            }
            set
            {
                AdjustName_ = value;
            }
        }

        public string AutomationID
        {
            get
            {
                // The automation ID is the raw feature key, not a localized name.
                return FeatureKeyName_;
            }
        }

        public string AdjustmentCurrentText
        {
            get
            {
                string CurrentText = string.Empty;

                if (Strings != null && FeatureKeyName_ != null)
                {
                    // Builds a per-state key from the rounded current value, padded to two digits.
                    // For example, Current 3 on DeintMethod gives DEINTMETHOD_ADJUST_03. Strings
                    // is only checked for null; the text comes from the localization resources.
                    string stringKey = FeatureKeyName_.ToUpper(enUSCulture) + "_ADJUST_" + Convert.ToInt32(this.Current).ToString("D2");

                    try
                    {
                        CurrentText = VELVIVEX.Localization.Foundation.Private.Localization.GetLocalizedString(typeof(VELVIVEX.Localization.Foundation.Private.MMVideo), stringKey);
                    }
                    catch
                    {
                        // If the lookup throws, the raw key itself is shown instead of the
                        // localized text.
                        CurrentText = stringKey;
                    }
                }
                return CurrentText;
            }
        }

        public string AdjustTooltip
        {
            get
            {
                if (Strings != null && FeatureKeyName_ != null)
                {
                    string stringKey = FeatureKeyName_.ToUpper(enUSCulture) + "_ADJUST_TT";

                    if (Strings.ContainsKey(stringKey))
                    {
                        AdjustTooltip_ = Strings[stringKey];
                    }
                    else
                    {
                        // With no tooltip string, the numeric current value is shown, formatted in
                        // the current culture.
                        AdjustTooltip_ = Current.ToString();
                    }
                }
                return AdjustTooltip_;
            }
            set
            {
                AdjustTooltip_ = value;
            }
        }

        public Visibility Group_Visibility
        {
            get
            {
                Visibility Group_Visibility = Visibility.Collapsed;
                // Stays collapsed unless at least one feature in this VisualID_ block is visible.
                // FeatureCollection is indexed directly here, so it must hold an entry for
                // VisualID_.
                if (SMMVideo != null && SMMVideo.videoFeatureList != null && FeatureCollection != null)
                {
                    ObservableCollection<DBVideoPageViewModel> DBFeatures = FeatureCollection[VisualID_];
                    foreach (DBVideoPageViewModel dbvf in DBFeatures)
                    {
                        if (dbvf.Feature_Visibility == Visibility.Visible)
                        {
                            Group_Visibility = Visibility.Visible;
                            break;
                        }
                    }
                }
                return Group_Visibility;
            }
        }

        public bool Feature_IsEnabled
        {
            get
            {
                bool IsEnabled = false;
                if (SMMVideo != null && SMMVideo.videoFeatureList != null)
                {
                    // The base state is the feature's Active flag in the shared list, combined
                    // with any dependency rule from UpdateMMRFeaturesUsability.
                    IsEnabled = SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(FeatureKeyName_)].Active && UpdateMMRFeaturesUsability(FeatureKeyName_);
                    // A non-master feature also follows its group's master: it is enabled only if
                    // that master is checked and itself enabled. The master's own read does not
                    // recurse, because masters skip this block. With no master in the group, the
                    // base state stands.
                    if (IsEnabled && !IsMasterFeature(this) && FeatureCollection != null && FeatureCollection.ContainsKey(VisualID_))
                    {
                        ObservableCollection<DBVideoPageViewModel> DBFeatures = FeatureCollection[VisualID_];
                        foreach (DBVideoPageViewModel dbvf in DBFeatures)
                        {
                            if (dbvf.GroupID_ == GroupID_ && IsMasterFeature(dbvf))
                            {
                                IsEnabled = dbvf.BCurrent_ && dbvf.Feature_IsEnabled;
                                break;
                            }
                        }
                    }
                }
                return IsEnabled;
            }
        }

        public Visibility Feature_Visibility
        {
            get
            {
                Visibility Feature_Visibility = Visibility.Visible;
                if (SMMVideo != null && SMMVideo.videoFeatureList != null)
                {
                    // Own visibility comes first. A visible non-master then takes its master's
                    // visibility instead, so hiding the master hides its whole group.
                    Feature_Visibility = FeatureVisibility(this);
                    if (Feature_Visibility == Visibility.Visible && !IsMasterFeature(this) && FeatureCollection != null && FeatureCollection.ContainsKey(VisualID_))
                    {
                        ObservableCollection<DBVideoPageViewModel> DBFeatures = FeatureCollection[VisualID_];
                        foreach (DBVideoPageViewModel dbvf in DBFeatures)
                        {
                            if (dbvf.GroupID_ == GroupID_ && IsMasterFeature(dbvf))
                            {
                                Feature_Visibility = FeatureVisibility(dbvf);
                                break;
                            }
                        }
                    }
                }
                return Feature_Visibility;
            }
        }

        public bool Adjust_IsEnabled
        {
            get
            {
                bool IsEnabled = false;
                if (SMMVideo != null && SMMVideo.videoFeatureList != null)
                {
                    IsEnabled = SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(FeatureKeyName_)].Active && UpdateMMRFeaturesUsability(FeatureKeyName_);

                    if (IsEnabled)
                    {
                        // This differs from Feature_IsEnabled for a master: its adjustment is
                        // usable only while the master itself is switched on. A slave follows its
                        // master's checked and enabled state as before.
                        if (!IsMasterFeature(this))
                        {
                            if (FeatureCollection != null && FeatureCollection.ContainsKey(VisualID_))
                            {
                                ObservableCollection<DBVideoPageViewModel> DBFeatures = FeatureCollection[VisualID_];
                                foreach (DBVideoPageViewModel dbvf in DBFeatures)
                                {
                                    if (dbvf.GroupID_ == GroupID_ && IsMasterFeature(dbvf))
                                    {
                                        IsEnabled = dbvf.BCurrent_ && dbvf.Feature_IsEnabled;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            IsEnabled = BCurrent_;
                        }
                    }
                }
                return IsEnabled;
            }
        }

        /// <summary>
        /// Cross-feature rules read from the Requested values the UI last sent. A strength feature
        /// is disabled while its automatic counterpart is on, but only if that counterpart is
        /// visible to PRIRETIA. Names outside the switch return true. SMMVideo is used without a
        /// null check, so callers test it first.
        /// </summary>
        private bool UpdateMMRFeaturesUsability(string fName)
        {
            bool IsEnabled = true;

            switch (fName)
            {
                case MNRStrength:
                    if (SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(AutomaticMNR)].VisibleToPRIRETIA)
                    {
                        FeatureValues automaticMNR = SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(AutomaticMNR)].ValuesControl.Requested;
                        IsEnabled = !automaticMNR.BCurrent;
                    }
                    break;

                case DBStrength:
                    if (SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(AutomaticDB)].VisibleToPRIRETIA)
                    {
                        bool bAutomaticDB = !SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(AutomaticDB)].ValuesControl.Requested.BCurrent;
                        IsEnabled = bAutomaticDB;
                    }
                    break;

                case DNStrength:
                    if (SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(AutomaticDN)].VisibleToPRIRETIA)
                    {
                        bool bAutomaticDN = !SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(AutomaticDN)].ValuesControl.Requested.BCurrent;
                        IsEnabled = bAutomaticDN;
                    }
                    break;

                case SRDNStrength:
                    if (SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(SRAutomaticDN)].VisibleToPRIRETIA)
                    {
                        bool bSRAutomaticDN = !SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(SRAutomaticDN)].ValuesControl.Requested.BCurrent;
                        IsEnabled = bSRAutomaticDN;
                    }
                    break;

                // The deinterlace method needs DeintAutoDetect to be active with its requested
                // value off. An inactive DeintAutoDetect disables the method outright.
                case DeintMethod:
                    if (SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(DeintAutoDetect)].Active)
                    {
                        bool bDeintAutoDetect = !SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(DeintAutoDetect)].ValuesControl.Requested.BCurrent;
                        IsEnabled = bDeintAutoDetect;
                    }
                    else
                    {
                        IsEnabled = false;
                    }
                    break;
                case DeintPullDown:
                    if (SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(DeintAutoDetect)].Active)
                    {
                        // Pull-down needs DeintAutoDetect to be active and the requested
                        // DeintMethod EnumStates value to be above 4.
                        bool bDeintPullDown = (SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(DeintMethod)].ValuesControl.Requested.EnumStates > 4);
                        IsEnabled = bDeintPullDown;
                    }
                    else
                    {
                        IsEnabled = false;
                    }
                    break;
            }

            return IsEnabled;
        }

        public float Min
        {
            get
            {
                // Range depends on the value type. Integer and float features return their stored
                // bounds, enum features start at 0, and any other type, such as boolean, yields
                // -1.
                if ((int)MMVideo.eFP_PRIRETIA.FP_INTEGER == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    return IMin_;
                }
                else if ((int)MMVideo.eFP_PRIRETIA.FP_FLOAT == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    return FMin_;
                }
                else if ((int)MMVideo.eFP_PRIRETIA.FP_ENUM == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    return 0;
                }

                return -1;
            }
        }

        public float Max
        {
            get
            {
                if ((int)MMVideo.eFP_PRIRETIA.FP_INTEGER == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    return IMax_;
                }
                else if ((int)MMVideo.eFP_PRIRETIA.FP_FLOAT == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    return FMax_;
                }
                else if ((int)MMVideo.eFP_PRIRETIA.FP_ENUM == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    int x = 1; //1 to simulate 0 as a valid value too.

                    // Shifts the mask until it is empty, which gives the index of the highest set
                    // bit. For EnumMask_ 11 (binary 1011), the shifts give 5, 2, 1, then 0 at x =
                    // 4, so Max is 3. Masks 0 and 1 both give 0.
                    while (true)
                    {
                        if (EnumMask_ >> x != 0)
                            x++;
                        else
                            break;
                    }

                    return (float)(x - 1);
                }

                return -1;
            }
        }

        public float Step
        {
            get
            {
                if ((int)MMVideo.eFP_PRIRETIA.FP_INTEGER == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    return IStep_;
                }
                else if ((int)MMVideo.eFP_PRIRETIA.FP_FLOAT == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    return FStep_;
                }
                else if ((int)MMVideo.eFP_PRIRETIA.FP_ENUM == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    // Enum states move one index at a time.
                    return 1;
                }

                return -1;
            }
        }

        public float Current
        {
            get
            {
                if ((int)MMVideo.eFP_PRIRETIA.FP_INTEGER == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    return ICurrent_;
                }
                else if ((int)MMVideo.eFP_PRIRETIA.FP_FLOAT == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    return FCurrent_;
                }
                else if ((int)MMVideo.eFP_PRIRETIA.FP_ENUM == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                {
                    // Converts the bit value to its index, so 8 gives 3. A value that is not a
                    // power of two gives a fractional index.
                    return (float)Math.Log(EnumStates_, 2);
                }
                return -1;
            }
            set
            {
                try
                {
                    if ((int)MMVideo.eFP_PRIRETIA.FP_INTEGER == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                    {
                        // Convert.ToInt32 rounds to the nearest integer, with ties going to even,
                        // so 2.5 stores 2 and 3.5 stores 4.
                        ICurrent_ = Convert.ToInt32(value);
                    }
                    else if ((int)MMVideo.eFP_PRIRETIA.FP_FLOAT == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                    {
                        FCurrent_ = value;
                    }
                    else if ((int)MMVideo.eFP_PRIRETIA.FP_ENUM == (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE))
                    {
                        // This is the inverse of the getter: index 3 stores 8.
                        // AdjustmentCurrentText is keyed on the index, so it is re-raised here.
                        EnumStates_ = Convert.ToInt32(Math.Pow(2, value));
                        OnPropertyChanged("AdjustmentCurrentText");
                    }

                    // Every set that does not throw notifies and pushes the fields to the shared
                    // structure, boolean types included. An exception is logged and skips the
                    // rest.
                    OnPropertyChanged("Current");
                    UpdateValuesStructure();
                }
                catch (Exception e)
                {
                    LogMessages.LogError(e.Message);
                }
            }
        }

        public bool Control_IsChecked
        {
            get
            {
                return BCurrent_;
            }
            set
            {
                // Acts only on a real change, so writing back the same value does not push a
                // duplicate update.
                if (value != BCurrent_)
                {
                    BCurrent_ = value;

                    OnPropertyChanged("Control_IsChecked");
                    // Raised so that bindings on the sub-feature collection re-evaluate when this
                    // switch flips.
                    OnPropertyChanged("SubFeatureCollection");

                    UpdateValuesStructure();
                }
            }
        }

        public bool IsSlaveFeature
        {
            get
            {
                bool bIsSlaveFeature = false;
                // True when either the interface or the access bits are not master. The type bits
                // are not checked, so a non-boolean feature with master interface and access is
                // neither a master nor a slave here.
                if ((FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_INTERFACE) != (int)MMVideo.eFP_PRIRETIA.FP_INTERFACE_MASTER
                    || (int)MMVideo.eFP_PRIRETIA.FP_ACCESS_MASTER != (FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_ACCESS))
                {
                    bIsSlaveFeature = true;
                }
                return bIsSlaveFeature;
            }
        }

        Dictionary<int, ObservableCollection<DBVideoPageViewModel>> SubFeatureCollection_;
        /// <summary>
        /// Besides this setter, Control_IsChecked also raises the change without replacing the
        /// value.
        /// </summary>
        public Dictionary<int, ObservableCollection<DBVideoPageViewModel>> SubFeatureCollection
        {
            get
            {
                return SubFeatureCollection_;
            }
            set
            {
                SubFeatureCollection_ = value;
                OnPropertyChanged("SubFeatureCollection");
            }
        }

        #endregion

        #region DBVideoPageViewModel Constructor/Destructor

        // DB View Model for the MM Video page
        public DBVideoPageViewModel(string featureKeyName_,
            int groupID_,
            int pageID_,
            int visualID_,
            int featureMask_,
            int featureProperties_,
            int controlType_,
            int controlStyle_,
            int adjustmentType_,
            int adjustmentStyle_,
            int iMin_,
            int iMax_,
            int iStep_,
            int iDefault_,
            float fMin_,
            float fMax_,
            float fStep_,
            float fDefault_,
            bool bDefault_,
            int eMask_,
            bool bCurrent_,
            int iCurrent_,
            float fCurrent_,
            int eStates_
            )
            : base("DBVideoPageViewModel")
        {
            this.FeatureKeyName_ = featureKeyName_;
            this.GroupID_ = groupID_;
            this.PageID_ = pageID_;
            this.VisualID_ = visualID_;
            this.FeatureMask_ = featureMask_;
            this.FeatureProperties_ = featureProperties_;

            this.ControlType_ = controlType_;
            this.ControlStyle_ = controlStyle_;

            this.AdjustmentType_ = adjustmentType_;
            this.AdjustmentStyle_ = adjustmentStyle_;

            this.IMin_ = iMin_;
            this.IMax_ = iMax_;
            this.IStep_ = iStep_;
            this.IDefault_ = iDefault_;
            this.FMin_ = fMin_;
            this.FMax_ = fMax_;
            this.FStep_ = fStep_;
            this.FDefault_ = fDefault_;
            this.BDefault_ = bDefault_;
            this.EnumMask_ = eMask_;

            this.BCurrent_ = bCurrent_;
            this.ICurrent_ = iCurrent_;
            this.FCurrent_ = fCurrent_;
            this.EnumStates_ = eStates_;
        }

        /// <summary>
        /// Holds nothing to release.
        /// </summary>
        public sealed override void Destroy()
        {
        }

        #endregion

        #region DBVideoPageViewModel Methods

        private bool IsMasterFeature(DBVideoPageViewModel dbvf)
        {
            // A master needs all three: master interface, master access and boolean type. Only a
            // master gates the other features in its group.
            return ((dbvf.FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_INTERFACE) == (int)MMVideo.eFP_PRIRETIA.FP_INTERFACE_MASTER) &&
                   ((dbvf.FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_ACCESS) == (int)MMVideo.eFP_PRIRETIA.FP_ACCESS_MASTER) &&
                   ((dbvf.FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_MASK_TYPE) == (int)MMVideo.eFP_PRIRETIA.FP_BOOLEAN);
        }

        /// <summary>
        /// Reads SMMVideo without a null check; the callers test it first.
        /// </summary>
        private Visibility FeatureVisibility(DBVideoPageViewModel dbvf)
        {
            Visibility Feature_Visibility = Visibility.Visible;
            // Not visible to the driver always collapses. Otherwise the feature stays visible only
            // for a client user on an OEM-only feature, or a PRIRETIA user on a PRIRETIA-only
            // feature; every other combination collapses.
            if (!SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(dbvf.FeatureKeyName_)].VisibleToPRIRETIA)
            {
                Feature_Visibility = Visibility.Collapsed;
            }
            else if (((UserType)(int)eAccessMode.AM_CLIENT != DBUI.IDBForm.UserType || (dbvf.FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_OEMOnly) != (int)MMVideo.eFP_PRIRETIA.FP_OEMOnly))
            {
                if ((DBUI.IDBForm.UserType != (UserType)(int)eAccessMode.AM_PRIRETIA || (dbvf.FeatureProperties_ & (int)MMVideo.eFP_PRIRETIA.FP_PRIRETIAOnly) != (int)MMVideo.eFP_PRIRETIA.FP_PRIRETIAOnly))
                {
                    Feature_Visibility = Visibility.Collapsed;
                }
            }
            return Feature_Visibility;
        }

        /// <summary>
        /// Snapshot of the key and current values as a FeatureValues. If construction throws, the
        /// empty FeatureValues made above is returned after logging.
        /// </summary>
        FeatureValues PrepareValuesStructure()
        {
            FeatureValues fValues = new FeatureValues();

            try
            {
                fValues = new FeatureValues(FeatureKeyName_, BCurrent_, ICurrent_, FCurrent_, EnumStates_);
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
            return fValues;
        }

        void UpdateSharedStructure(FeatureValues fValues)
        {
            try
            {
                if (SMMVideo != null)
                {
                    // An index of -1 means the name is not in the shared list, and nothing is
                    // written.
                    int index = SMMVideo.GetVideoFeatureID(fValues.FeatureName);
                    if (-1 != index)
                    {
                        // Writes the request into the shared entry, then sends the whole SMMVideo
                        // through its IAspect. DBMMVideo is used without a null check, so a null
                        // there jumps to the catch before Put runs.
                        SMMVideo.videoFeatureList[index].ValuesControl.Requested = fValues;

                        DBMMVideo.RegisterBlockGDQueryVideoValuesEvent();

                        SMMVideo.IAspect.Put(SMMVideo);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(e.Message);
            }
        }

        #endregion

        #region DBVideoPageViewModel Public Methods

        /// <summary>
        /// Call this after the shared SMMVideo data changes. The computed getters do not raise
        /// notifications themselves, so bindings would otherwise keep stale values.
        /// </summary>
        public void NotifyFeaturePropertiesChange()
        {
            foreach (string bindingList in DynamicFeatures_BindingLists)
            {
                OnPropertyChanged(bindingList);
            }
        }

        /// <summary>
        /// Compares key, current value and boolean state. This is an overload, not an override of
        /// object.Equals. A null argument throws inside the try and returns false after logging.
        /// </summary>
        public bool Equals(DBVideoPageViewModel dbCompare)
        {
            bool match = false;

            try
            {
                if (string.Equals(FeatureKeyName_, dbCompare.FeatureKeyName_))
                {
                    if (Current.Equals(dbCompare.Current) && BCurrent_.Equals(dbCompare.BCurrent_))
                    {
                        match = true;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(e.Message);
            }
            return match;
        }

        /// <summary>
        /// Called by the Current and Control_IsChecked setters. It packs the fields first, then
        /// publishes them to SMMVideo.
        /// </summary>
        public void UpdateValuesStructure()
        {
            FeatureValues fValues = PrepareValuesStructure();
            UpdateSharedStructure(fValues);
        }

        #endregion
    }
}
