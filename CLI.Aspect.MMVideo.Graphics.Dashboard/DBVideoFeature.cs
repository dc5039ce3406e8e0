/*
 * Wraps one video feature as a dashboard page view model and reflects its state in the UI. Shared
 * static data links the instances: the shared video structure, the localized string table and the
 * per-visual feature collections. Labels come from the string table, keyed by the feature key
 * name. Visibility and enablement come from the shared structure and from the group's master
 * feature. When the user changes a value or a checkbox, the instance builds a FeatureValues record
 * and writes it into the shared structure as the requested value.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

using VELVIVEX.LOG.Foundation;
#endregion

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// This class represents a Feature to be displayed on a DBForm instance.
    /// </summary>
    public class DBVideoFeature : DBPageViewModel
    {
        #region Constants
        /// <summary>
        /// Bit flags tested against FeatureProperties_; 4 and 8 allow the feature for
        /// administrators and general users, and 16 and 32 mark a feature that can act as a group's
        /// master.
        /// </summary>
        private const int FP_VTU_ADMIN = 4;
        private const int FP_VTU_USER = 8;
        private const int FP_VISIBILITY = 16;
        private const int FP_ENABLEMENT = 32;
        /// <summary>
        /// The adjust format occupies bits 128 and 256 (mask 384): 0 means no adjustable value, 128
        /// integer, 256 float, and 384 (both bits) enumerated.
        /// </summary>
        private const int FP_AF_NON = 0;
        private const int FP_IAF = 128;
        private const int FP_FAF = 256;
        private const int FP_EAF = 384;
        private const int FP_AF_FMASK = 384;
        /// <summary>
        /// Value GetVideoFeatureID is compared against to skip features the shared structure does
        /// not know.
        /// </summary>
        private const int DB_VIDEO_FEATURE_UNKNOWN = -1;
        #endregion

        #region Properties

        /// Reference to Shared Structure
        public static SMMVideo SMMVideo { get; set; }
        /// Dictionary containing ALL Strings
        public static Dictionary<string, string> Strings { get; set; }
        /// <summary>
        /// Must be set before values are pushed for a known feature, because UpdateSharedStructure
        /// calls it; a null value throws, and the catch there logs and swallows the exception.
        /// </summary>
        public static DB_MMVideo DBMMVideo { get; set; }
        public string FeatureKeyName_;
        public int GroupID_;
        public int PageID_;
        public int VisualID_;
        public int FeatureMask_;
        /// <summary>
        /// Bit field decoded with the FP_ constants: audience bits, master bits and the adjust
        /// format that selects which of the I, F or B fields are used.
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
        public int EnumMask_;
        public bool BCurrent_;
        /// <summary>
        /// Only one of ICurrent_ or FCurrent_ is meaningful, as chosen by the format bits;
        /// BCurrent_ is the checkbox state and is sent to the shared structure together with the
        /// others.
        /// </summary>
        public int ICurrent_;
        public float FCurrent_;
        public int EnumStates_;
        //content
        private string VisualGroupName_;
        private string ControlName_;
        private string AdjustName_;
        private string ControlTooltip_;
        private string AdjustTooltip_;
        
        /// <summary>
        /// Static, so every instance shares it; keyed by VisualID_, and each list holds the
        /// features drawn together in that visual block.
        /// </summary>
        public static Dictionary<int, ObservableCollection<DBVideoFeature>> FeatureCollection { get; set; }

        public string VisualGroupName
        {
            get 
            {
                if(null != Strings && null != FeatureKeyName_)
                {
                    // The lookup key is the upper-cased feature key plus a suffix, for example
                    // "abc" becomes "ABC_NAME"; if the key is missing, the last cached value is
                    // returned unchanged.
                    string LangName = FeatureKeyName_.ToUpper() + "_NAME";
                    if(Strings.ContainsKey(LangName))
                        VisualGroupName_ = Strings[LangName];
                }
                return VisualGroupName_;
            }
        }

        public string ControlName
        {
            get
            {
                if (null != Strings && null != FeatureKeyName_)
                {
                    // Same key scheme with the "_CONTROL" suffix; a value assigned through the
                    // setter survives only until a matching string exists.
                    string LangName = FeatureKeyName_.ToUpper() + "_CONTROL";
                    if (Strings.ContainsKey(LangName))
                        ControlName_ = Strings[LangName];
                }
                return ControlName_;
            }
            set { ControlName_ = value; }
        }

        public string ControlTooltip
        {
            get
            {
                if (null != Strings && null != FeatureKeyName_)
                {
                    // Same key scheme with the "_CONTROL_TT" suffix; when the key is missing, the
                    // cached value is kept.
                    string LangName = FeatureKeyName_.ToUpper() + "_CONTROL_TT";
                    if (Strings.ContainsKey(LangName))
                        ControlTooltip_ = Strings[LangName];
                }
                return ControlTooltip_;
            }
            set { ControlTooltip_ = value; }
        }

        public string AdjustName
        {
            get 
            {
                if (null != Strings && null != FeatureKeyName_)
                {
                    // Same key scheme with the "_ADJUST" suffix; when the key is missing, the
                    // cached value is kept.
                    string LangName = FeatureKeyName_.ToUpper() + "_ADJUST";
                    if (Strings.ContainsKey(LangName))
                        AdjustName_ = Strings[LangName] ;
                }
                return AdjustName_;
            }
            set { AdjustName_ = value; }
        }

        public string AdjustTooltip
        {
            get
            {
                if (null != Strings && null != FeatureKeyName_)
                {
                    // Same key scheme with the "_ADJUST_TT" suffix; unlike the other labels, a
                    // missing key replaces the tooltip with the current value as text, so it reads
                    // "-1" for features with no numeric format.
                    string LangName = FeatureKeyName_.ToUpper() + "_ADJUST_TT";
                    if (Strings.ContainsKey(LangName))
                        AdjustTooltip_ = Strings[LangName];
                    else
                        AdjustTooltip_ = Current.ToString();
                }
                return AdjustTooltip_;
            }
            set { AdjustTooltip_ = value; }
        }

        public Visibility Group_Visibility
        {
            get
            {
                // The group block stays collapsed unless at least one feature in the same visual
                // collection reports Visible; it also stays collapsed while the shared structure
                // or the collections are not set.
                Visibility V = Visibility.Collapsed;
                if (null != SMMVideo && null != SMMVideo.videoFeatureList && null != FeatureCollection)
                {
                    ObservableCollection<DBVideoFeature> featureCollection = FeatureCollection[VisualID_];
                    foreach (DBVideoFeature FeatureInstance in featureCollection)
                    {
                        if (Visibility.Visible == FeatureInstance.Feature_Visibility)
                        {
                            V = Visibility.Visible;
                            break;
                        }
                    }
                }
                return V;
            }
        }

        public bool Feature_IsEnabled
        {
            get 
            {
                bool E = true;
                // Defaults to enabled until the shared structure is available; afterwards it
                // follows the Active flag of this feature's entry in the shared list.
                if (null != SMMVideo && null != SMMVideo.videoFeatureList)
                    if (false == SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(FeatureKeyName_)].Active)
                        E = false;
                return E;
            }
        }

        public Visibility Feature_Visibility
        {
            get 
            {
                Visibility V = Visibility.Visible;
                if (null != SMMVideo && null != SMMVideo.videoFeatureList)
                {
                    // A master decides for itself from the shared entry and the user type; other
                    // features copy the result of the first master with the same GroupID_ in their
                    // visual collection, and stay Visible if no such master is found.
                    if (true == IsMasterFeature(this))
                    {
                        // Feature_Visibility of Master Feature determines visibility of all Features in the group
                        V = FeatureVisibility(this);
                    }
            	    else if (null != FeatureCollection)
                    {
                        if (FeatureCollection.ContainsKey(VisualID_))
                        {
                            ObservableCollection<DBVideoFeature> featureCollection = FeatureCollection[VisualID_];
                            foreach (DBVideoFeature FeatureInstance in featureCollection)
                            {
                                if (FeatureInstance.GroupID_ == GroupID_ && true == IsMasterFeature(FeatureInstance))
                                {
                                    V = FeatureVisibility(FeatureInstance);
                                    break;
                                }
                            }
                        }
                    }
                }
                return V;
            }
        }

        public bool Adjust_IsEnabled
        {
            get 
            {
                bool E = true;
                if (null != SMMVideo && null != SMMVideo.videoFeatureList)
                {
                    // A master follows its Active flag in the shared structure; other features
                    // follow the master's checkbox state (BCurrent_), so unchecking the master
                    // disables the adjusters of its group.
                    if (true == IsMasterFeature(this))
                    {
                        // Adjust_IsEnabled of Master Feature determines enable of all Features in the group
                        E = SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(FeatureKeyName_)].Active;
                    }
                    else if (null != FeatureCollection)
                    {
                        if (FeatureCollection.ContainsKey(VisualID_))
                        {
                            ObservableCollection<DBVideoFeature> featureCollection = FeatureCollection[VisualID_];
                            foreach (DBVideoFeature FeatureInstance in featureCollection)
                            {
                                if (FeatureInstance.GroupID_ == GroupID_ && true == IsMasterFeature(FeatureInstance))
                                {
                                    E = FeatureInstance.BCurrent_;
                                    break;
                                }
                            }
                        }
                    }
                }                
                return E;
            }
        }

        public float Min
        {
            get
            {
                // Integer and float features return their own minimum; enumerated features and
                // those with no adjust format return -1.
                if (FP_IAF == (FeatureProperties_ & FP_AF_FMASK))
                    return IMin_;
                else if (FP_FAF == (FeatureProperties_ & FP_AF_FMASK))
                    return FMin_;
                else if (FP_EAF == (FeatureProperties_ & FP_AF_FMASK))
                    return -1;
                else
                    return -1;
            }
        }

        public float Max
        {
            get
            {
                // Same format selection as Min, applied to the maximum.
                if (FP_IAF == (FeatureProperties_ & FP_AF_FMASK))
                    return IMax_;
                else if (FP_FAF == (FeatureProperties_ & FP_AF_FMASK))
                    return FMax_;
                else if (FP_EAF == (FeatureProperties_ & FP_AF_FMASK))
                    return -1;
                else
                    return -1;
            }
        }

        public float Step
        {
            get
            {
                // Same format selection as Min, applied to the step size.
                if (FP_IAF == (FeatureProperties_ & FP_AF_FMASK))
                    return IStep_;
                else if (FP_FAF == (FeatureProperties_ & FP_AF_FMASK))
                    return FStep_;
                else if (FP_EAF == (FeatureProperties_ & FP_AF_FMASK))
                    return -1;
                else
                    return -1;
            }
        }

        public float Current
        {
            get
            {
                // Reads the current value from the field that matches the adjust format, or
                // returns -1 when the format is enumerated or absent.
                if (FP_IAF == (FeatureProperties_ & FP_AF_FMASK))
                    return ICurrent_;
                else if (FP_FAF == (FeatureProperties_ & FP_AF_FMASK))
                    return FCurrent_;
                else if (FP_EAF == (FeatureProperties_ & FP_AF_FMASK))
                    return -1;
                else
                    return -1;
            }
            set
            {
                // Convert.ToInt32 on a float rounds half to even (2.5 becomes 2, 3.5 becomes 4)
                // and throws OverflowException out of Int32 range; that exception is logged, and
                // then no notification or shared update happens.
                try
                {
                    // set new value
                    if (FP_IAF == (FeatureProperties_ & FP_AF_FMASK))
                        ICurrent_ = Convert.ToInt32(value);
                    else if(FP_FAF == (FeatureProperties_ & FP_AF_FMASK))
                        FCurrent_ = value;

                    // Raised even when the value is unchanged, and also for enumerated or
                    // format-less features, where nothing was stored; the shared structure is
                    // written afterwards in every case.
                    OnPropertyChanged("Current");                    
                    // update shared struct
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
            get { return BCurrent_; }
            set
            {
                // The equality guard keeps repeated assignments of the same state from raising
                // change events and from writing to the shared structure again.
                if (value != BCurrent_)
                {
                    BCurrent_ = value;
                    OnPropertyChanged("Control_IsChecked");
                    UpdateValuesStructure();
                }
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Public constructor. Can create an instance of DBVideoFeature.
        /// </summary>
        public DBVideoFeature(string featureKeyName_,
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
                              int eStates_) : base("DBVideoFeature")
        {
            // Copies every argument into its public field and does no validation; the first label,
            // visibility or enablement getter reads the static shared data.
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
        #endregion

        public sealed override void Destroy()
        {}

        /// <summary>
        /// A master has both the visibility (16) and enablement (32) bits and no adjust format; for
        /// example, properties 48 is a master, while 176 (48 plus 128) is not.
        /// </summary>
        private bool IsMasterFeature(DBVideoFeature dbvf)
        {
            if ((dbvf.FeatureProperties_ & FP_VISIBILITY) == FP_VISIBILITY &&
                (dbvf.FeatureProperties_ & FP_ENABLEMENT) == FP_ENABLEMENT &&
                FP_AF_NON == (dbvf.FeatureProperties_ & FP_AF_FMASK))
                return true;
            else
                return false;
        }

        private Visibility FeatureVisibility(DBVideoFeature dbvf)
        {
            Visibility V = Visibility.Visible;
            // The user type is read from the dashboard form's static property, so the result can
            // change when that user type changes.
            UserType userType = VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.UserType;
            // check feature visibility
            if (false == SMMVideo.videoFeatureList[SMMVideo.GetVideoFeatureID(dbvf.FeatureKeyName_)].VisibleToPRIRETIA)
                V = Visibility.Collapsed;
            else if (!(UserType.ADMINISTRATOR == userType && FP_VTU_ADMIN == (dbvf.FeatureProperties_ & FP_VTU_ADMIN)) &&
                     !(UserType.GENERAL_USER == userType && FP_VTU_USER == (dbvf.FeatureProperties_ & FP_VTU_USER)))
                V = Visibility.Collapsed;
            
            return V;
        }
        
		private FeatureValues PrepareValuesStructure()
        {
            // Starts from a default-constructed record, so a failure in the full constructor still
            // returns an object, which is logged rather than thrown.
            FeatureValues featureValues= new FeatureValues();
            try
            {
                // Sends all current value fields together with the key name, whatever the adjust
                // format, so the receiver gets one consistent snapshot.
                featureValues = new FeatureValues(FeatureKeyName_, BCurrent_, ICurrent_, FCurrent_, EnumStates_); 
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
            return featureValues;
        }

        /// <summary>
        /// Updates the requested values of the feature in the Shared Struct.
        /// </summary>
        private void UpdateSharedStructure(FeatureValues fValues)
        {
            try
            {
                if (null != SMMVideo)
                {
                    // The key name stored in the record resolves the shared list slot; when that
                    // lookup gives the unknown value, nothing is written and no event or Put
                    // happens.
                    int featureID = SMMVideo.GetVideoFeatureID(fValues.FeatureName);
                    if (DB_VIDEO_FEATURE_UNKNOWN != featureID)
                    {
                        // Sets only the Requested part of the slot's value control; the shared
                        // structure is then handed to the base class's Put after the video
                        // aspect's event registration.
                        SMMVideo.videoFeatureList[featureID].ValuesControl.Requested = fValues;
                        DBMMVideo.RegisterBlockGDQueryVideoValuesEvent();
						Put(SMMVideo); 
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including null shared members, is logged and swallowed, so
                // callers such as the property setters never see an exception.
                LogMessages.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Writes the current values of the feature to the Shared Struct.
        /// </summary>
        public void UpdateValuesStructure()
        {
            // Shared entry point for both setters: it builds a snapshot of the fields and then
            // writes it into the shared structure.
            FeatureValues featureValues = PrepareValuesStructure();
            UpdateSharedStructure(featureValues);
        }

    }
}
