using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Container for video feature caps.
    /// </summary>
    [Serializable()]
    public struct FeatureCaps
    {
        // variables
        // Proprierty name
        private string FeatureName_;
        // General Info
        public int GroupID_;         
        public int PageID_;          
        public int VisualID_;        
        // Attributes
        public int FeatureMask_;     
        public int FeatureProperties_;
        // UI controls
        public int ControlType_;    
        public int ControlStyle_;   
        public int AdjustmentType_; 
        public int AdjustmentStyle_;
        // For int type
        public int IMin_;             
        public int IMax_;             
        public int IStep_;           
        public int IDefault_;         
        // For float type
        public float FMin_;            
        public float FMax_;            
        public float FStep_;          
        public float FDefault_; 
        // For bool type
        public bool BDefault_;       
        // For enum type
        public int EnumMask_;       

        // string name integer tokens for file parsing
        private const string strFeatureName = "FeatureName";
        private const string strGroupID = "GroupID";
        private const string strPageID = "PageID";
        private const string strVisualID = "VisualID";
        private const string strFeatureMask = "FeatureMask";
        private const string strFeatureProperties = "FeatureProperties";
        private const string strControlType = "ControlType";
        private const string strControlStyle = "ControlStyle";
        private const string strAdjustmentType = "AdjustmentType";
        private const string strAdjustmentStyle = "AdjustmentStyle";
        private const string strIMin = "IMin";
        private const string strIMax = "IMax";
        private const string strIStep = "IStep";
        private const string strIDefault = "IDefault";
        private const string strFMin = "FMin";
        private const string strFMax = "FMax";
        private const string strFStep = "FStep";
        private const string strFDefault = "FDefault";
        private const string strBDefault = "BDefault";
        private const string strEnumMask = "EnumMask";
        /// <summary>
        /// ToString writes this character, but TryParse splits on a literal '='. The two must stay
        /// the same.
        /// </summary>
        private const char Seperator = '=';
        /// <summary>
        /// Metadata: The name of the feature.
        /// </summary>
        public string FeatureName
        {
            get { return FeatureName_; }
            set { FeatureName_ = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="FeatureName_">String of the name of the feature.</param>
        /// <param name="GroupID_"></param>
        /// <param name="PageID_"></param>
        /// <param name="VisualID_"></param>
        /// <param name="FeatureMask_"></param>
        /// <param name="FeatureProperties_"></param>
        /// <param name="ControlType_"></param>
        /// <param name="ControlStyle_"></param>
        /// <param name="AdjustmentType_"></param>
        /// <param name="AdjustmentStyle_"></param>
        /// <param name="IMin_"></param>
        /// <param name="IMax_"></param>
        /// <param name="IStep_"></param>
        /// <param name="IDefault_"></param>
        /// <param name="FMin_"></param>
        /// <param name="FMax_"></param>
        /// <param name="FStep_"></param>
        /// <param name="FDefault_"></param>
        /// <param name="BDefault_"></param>
        /// <param name="EnumMask_"></param>
        public FeatureCaps(string featureName_, int groupID_, int pageID_, int visualID_,
            int featureMask_, int featureProperties_, int controlType_, int controlStyle_,
            int adjustmentType_, int adjustmentStyle_,
            int iMin_, int iMax_, int iStep_, int iDefault_, float fMin_, float fMax_, float fStep_, 
            float fDefault_, bool bDefault_, int eMask_)
        {
            // Every field is copied here, in the copy constructor, in CloneInfo, Equals, ToString
            // and TryParse. A new field needs all six.
            FeatureName_ = featureName_;
            // General Info
            GroupID_ = groupID_;
            PageID_ = pageID_;
            VisualID_ = visualID_;
            // Attributes
            FeatureMask_ = featureMask_;
            FeatureProperties_ = featureProperties_;
            // UI controls
            ControlType_ = controlType_;
            ControlStyle_ = controlStyle_;
            AdjustmentType_ = adjustmentType_;
            AdjustmentStyle_ = adjustmentStyle_;
            // For int type
            IMin_ = iMin_;
            IMax_ = iMax_;
            IStep_ = iStep_;
            IDefault_ = iDefault_;
            // For float type
            FMin_ = fMin_;
            FMax_ = fMax_;
            FStep_ = fStep_;
            FDefault_ = fDefault_;
            // For bool type
            BDefault_ = bDefault_;
            // For enum type
            EnumMask_ = eMask_;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="FeatureCaps_">Another FeatureCaps struct to initialize the this instance.</param>
        public FeatureCaps(FeatureCaps FeatureCaps_)
        {
            FeatureName_ = FeatureCaps_.FeatureName_;
            // General Info
            GroupID_ = FeatureCaps_.GroupID_;
            PageID_ = FeatureCaps_.PageID_;
            VisualID_ = FeatureCaps_.VisualID_;
            // Attributes
            FeatureMask_ = FeatureCaps_.FeatureMask_;
            FeatureProperties_ = FeatureCaps_.FeatureProperties_;
            // UI controls
            ControlType_ = FeatureCaps_.ControlType_;
            ControlStyle_ = FeatureCaps_.ControlStyle_;
            AdjustmentType_ = FeatureCaps_.AdjustmentType_;
            AdjustmentStyle_ = FeatureCaps_.AdjustmentStyle_;
            // For int type
            IMin_ = FeatureCaps_.IMin_;
            IMax_ = FeatureCaps_.IMax_;
            IStep_ = FeatureCaps_.IStep_;
            IDefault_ = FeatureCaps_.IDefault_;
            // For float type
            FMin_ = FeatureCaps_.FMin_;
            FMax_ = FeatureCaps_.FMax_;
            FStep_ = FeatureCaps_.FStep_;
            FDefault_ = FeatureCaps_.FDefault_;
            // For bool type
            BDefault_ = FeatureCaps_.BDefault_;
            // For enum type
            EnumMask_ = FeatureCaps_.EnumMask_;
        }

        /// <summary>
        /// Copy the information from another FeatureCaps struct to the this instance.
        /// </summary>
        /// <param name="FeatureCaps_">Another FeatureCaps struct to clone to the this instance.</param>
        public void CloneInfo(FeatureCaps FeatureCaps_)
        {
            FeatureName_ = FeatureCaps_.FeatureName_;
            // General Info
            GroupID_ = FeatureCaps_.GroupID_;
            PageID_ = FeatureCaps_.PageID_;
            VisualID_ = FeatureCaps_.VisualID_;
            // Attributes
            FeatureMask_ = FeatureCaps_.FeatureMask_;
            FeatureProperties_ = FeatureCaps_.FeatureProperties_;
            // UI controls
            ControlType_ = FeatureCaps_.ControlType_;
            ControlStyle_ = FeatureCaps_.ControlStyle_;
            AdjustmentType_ = FeatureCaps_.AdjustmentType_;
            AdjustmentStyle_ = FeatureCaps_.AdjustmentStyle_;
            // For int type
            IMin_ = FeatureCaps_.IMin_;
            IMax_ = FeatureCaps_.IMax_;
            IStep_ = FeatureCaps_.IStep_;
            IDefault_ = FeatureCaps_.IDefault_;
            // For float type
            FMin_ = FeatureCaps_.FMin_;
            FMax_ = FeatureCaps_.FMax_;
            FStep_ = FeatureCaps_.FStep_;
            FDefault_ = FeatureCaps_.FDefault_;
            // For bool type
            BDefault_ = FeatureCaps_.BDefault_;
            // For enum type
            EnumMask_ = FeatureCaps_.EnumMask_;
        }

        /// <summary>
        /// Comparison operator.
        /// </summary>
        /// <param name="obj">Object to compare against</param>
        /// <returns>True if the given object holds the same caps as the caller.</returns>
        public override bool Equals(object obj)
        {
            // The type check is exact. A boxed Value_FeatureCaps with the same contents is
            // therefore not equal.
            if (obj == null || obj.GetType() != typeof(FeatureCaps))
            {
                return false;
            }
            FeatureCaps abc = (FeatureCaps)obj;
            // Floats are compared with ==, so a NaN in any float field makes this false even
            // against an exact copy.
            return string.Equals(FeatureName_, abc.FeatureName_) && GroupID_ == abc.GroupID_ && PageID_ == abc.PageID_ && VisualID_ == abc.VisualID_
                && FeatureMask_ == abc.FeatureMask_ && FeatureProperties_ == abc.FeatureProperties_ 
                && ControlType_ == abc.ControlType_ && ControlStyle_ == abc.ControlStyle_ && AdjustmentType_ == abc.AdjustmentType_ && AdjustmentStyle_ == abc.AdjustmentStyle_
                && IMin_ == abc.IMin_ && IMax_ == abc.IMax_ && IStep_ == abc.IStep_ && IDefault_ == abc.IDefault_ 
                && FMin_ == abc.FMin_ && FMax_ == abc.FMax_ && FStep_ == abc.FStep_ && FDefault_ == abc.FDefault_ && BDefault_ == abc.BDefault_ && EnumMask_ == abc.EnumMask_;
        }

        /// <summary>
        /// Gets the hash code for the caps container.
        /// </summary>
        /// <returns>The system generate hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Convert caps information to string.
        /// Example: 
        /// FeatureName=DemoMode
        /// GroupID=1
        /// </summary>
        /// <returns>String representing the feature caps.</returns>
        public override string ToString()
        {
            // One "Key=value" line per field, in a fixed order, each ended by AppendLine, which is
            // "\r\n" on Windows. Example: "FeatureName=DemoMode" then "GroupID=1".
            StringBuilder strSB = new StringBuilder();

            // Feature Name
            strSB.AppendFormat("{0}{1}", strFeatureName, Seperator);
            strSB.AppendLine(FeatureName_);

            // General Info
            strSB.AppendFormat("{0}{1}", strGroupID, Seperator);
            strSB.AppendLine(GroupID_.ToString());
            strSB.AppendFormat("{0}{1}", strPageID, Seperator);
            strSB.AppendLine(PageID_.ToString());
            strSB.AppendFormat("{0}{1}", strVisualID, Seperator);
            strSB.AppendLine(VisualID_.ToString());

            // Attributes
            strSB.AppendFormat("{0}{1}", strFeatureMask, Seperator);
            strSB.AppendLine(FeatureMask_.ToString());
            strSB.AppendFormat("{0}{1}", strFeatureProperties, Seperator);
            strSB.AppendLine(FeatureProperties_.ToString());

            // UI controls
            strSB.AppendFormat("{0}{1}", strControlType, Seperator);
            strSB.AppendLine(ControlType_.ToString());
            strSB.AppendFormat("{0}{1}", strControlStyle, Seperator);
            strSB.AppendLine(ControlStyle_.ToString());
            strSB.AppendFormat("{0}{1}", strAdjustmentType, Seperator);
            strSB.AppendLine(AdjustmentType_.ToString());
            strSB.AppendFormat("{0}{1}", strAdjustmentStyle, Seperator);
            strSB.AppendLine(AdjustmentStyle_.ToString());

            // For int type
            strSB.AppendFormat("{0}{1}", strIMin, Seperator);
            strSB.AppendLine(IMin_.ToString());
            strSB.AppendFormat("{0}{1}", strIMax, Seperator);
            strSB.AppendLine(IMax_.ToString());
            strSB.AppendFormat("{0}{1}", strIStep, Seperator);
            strSB.AppendLine(IStep_.ToString());
            strSB.AppendFormat("{0}{1}", strIDefault, Seperator);
            strSB.AppendLine(IDefault_.ToString());

            // For float type
            strSB.AppendFormat("{0}{1}", strFMin, Seperator);
            // Floats are written with the current culture, and TryParse reads them with the
            // current culture. Text written under one culture may not parse under another, for
            // example 0.5 written as "0,5".
            strSB.AppendLine(FMin_.ToString());
            strSB.AppendFormat("{0}{1}", strFMax, Seperator);
            strSB.AppendLine(FMax_.ToString());
            strSB.AppendFormat("{0}{1}", strFStep, Seperator);
            strSB.AppendLine(FStep_.ToString());
            strSB.AppendFormat("{0}{1}", strFDefault, Seperator);
            strSB.AppendLine(FDefault_.ToString());

            // For bool type
            strSB.AppendFormat("{0}{1}", strBDefault, Seperator);
            strSB.AppendLine(BDefault_.ToString());

            // For enum type
            strSB.AppendFormat("{0}{1}", strEnumMask, Seperator);
            strSB.AppendLine(EnumMask_.ToString());

            return strSB.ToString();
        }

        /// <summary>
        /// Convert string to FeatureCaps.
        /// </summary>
        /// <returns>Bool indicating if it succeeds.</returns>
        public static bool TryParse(string s, out FeatureCaps result)
        {
            bool ParseSucceed = false;
            // Keys missing from the text leave their field at zero, false or null.
            result = new FeatureCaps();
            try
            {
                // Every space is removed before splitting, including spaces inside the feature
                // name.
                string getFeatureCaps = s.Replace(" ", string.Empty);
                // Splitting on both '\r' and '\n' handles the line ends that ToString writes. The
                // empty pieces between them have no '=' and are skipped.
                string[] getCaps = getFeatureCaps.Split(new char[] { '\r', '\n' });
                // The result reflects only the last recognised key. Unknown keys do not change it,
                // so empty or unrecognised text returns false.
                foreach (string item in getCaps)
                {

	                // A line with no '=' or with more than one is skipped and does not affect the
	                // result.
	                string[] splitCaps = item.Split(new char[] { '=' });
	                // a single '='
	                if (splitCaps.Length == 2)
	                {
                        switch (splitCaps[0])
                        {
                            // Feature Name
                            case strFeatureName:
                                if (splitCaps[1] == null)
                                {
                                    break;
                                }

                                // An empty name after '=' is still stored and counts as success.
                                result.FeatureName_ = splitCaps[1];
                                ParseSucceed = true;
                                break;
                            // General Info
                            case strGroupID:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.GroupID_);
                                break;
                            case strPageID:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.PageID_);
                                break;
                            case strVisualID:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.VisualID_);
                                break;
                            // Attributes
                            case strFeatureMask:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.FeatureMask_);
                                break;
                            case strFeatureProperties:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.FeatureProperties_);
                                break;
                            // UI controls
                            case strControlType:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.ControlType_);
                                break;
                            case strControlStyle:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.ControlStyle_);
                                break;
                            case strAdjustmentType:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.AdjustmentType_);
                                break;
                            case strAdjustmentStyle:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.AdjustmentStyle_);
                                break;
                            // For int type
                            case strIMin:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.IMin_);
                                break;
                            case strIMax:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.IMax_);
                                break;
                            case strIStep:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.IStep_);
                                break;
                            case strIDefault:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.IDefault_);
                                break;
                            // For float type
                            case strFMin:
                                ParseSucceed = float.TryParse(splitCaps[1], out result.FMin_);
                                break;
                            case strFMax:
                                ParseSucceed = float.TryParse(splitCaps[1], out result.FMax_);
                                break;
                            case strFStep:
                                ParseSucceed = float.TryParse(splitCaps[1], out result.FStep_);
                                break;
                            case strFDefault:
                                ParseSucceed = float.TryParse(splitCaps[1], out result.FDefault_);
                                break;
                            // For bool type
                            case strBDefault:
                                ParseSucceed = bool.TryParse(splitCaps[1], out result.BDefault_);
                                break;
                            // For enum type
                            case strEnumMask:
                                ParseSucceed = int.TryParse(splitCaps[1], out result.EnumMask_);
                                break;
                            default:
                                // assume to ignore other strings
                                break; 
                        }  
                                
	                    // This break leaves the foreach, not the switch. The first failing value
	                    // stops parsing, and fields read before it keep their values.
	                    if (ParseSucceed == false)
	                    {
	                        break;
	                    }
	                }
                }
            }
            catch (ArgumentException ex)
            {
                // The whole input string goes into the log message.
                LogMessages.Exception(ex, "Error splitting FeatureCaps string: " + s);
                ParseSucceed = false;
            }
            catch (FormatException ex)
            {
                LogMessages.Exception(ex, "Error parsing value in FeatureCaps string: " + s);
                ParseSucceed = false;
            }
            catch (OverflowException ex)
            {
                LogMessages.Exception(ex, "Error parsing value in FeatureCaps string: " + s);
                ParseSucceed = false;
            }
            // s must not be null, since only Argument, Format and Overflow exceptions are caught.
            return ParseSucceed;
        }

        /// <summary>
        /// Comparison operator.
        /// </summary>
        /// <param name="Obj1">Left hand object.</param>
        /// <param name="Obj2">Right hand object.</param>
        /// <returns>True if the objects are the same.</returns>
        public static bool operator ==(FeatureCaps Obj1, FeatureCaps Obj2)
        {
            // Both sides are boxed and compared field by field through Equals.
            return Obj1.Equals(Obj2);
        }

        /// <summary>
        /// Not Comparison operator.
        /// </summary>
        /// <param name="Obj1">Left hand object.</param>
        /// <param name="Obj2">Right hand object.</param>
        /// <returns>True if the objects are different.</returns>
        public static bool operator !=(FeatureCaps Obj1, FeatureCaps Obj2)
        {
            return !(Obj1.Equals(Obj2));
        }
    }

    // =====================================================================
    /// <summary>
    /// Caps Container for FeatureCaps struct.
    /// </summary>
    /// =====================================================================
    [Serializable]
    public struct Value_FeatureCaps : IValue<FeatureCaps>, IEquatable<FeatureCaps>
    {
        private FeatureCaps Value_;

        ///
        /// <summary>
        /// Public access to the DataClasses private value.
        /// </summary>
        public FeatureCaps Value
        {
            get { return Value_; }
            /// -----------------------------------------------------------------
            /// <value> Sets the new value if it's valid.</value>
            /// -----------------------------------------------------------------
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }

        /// <summary>
        /// this() zeroes Value_ first, as a struct constructor must, before the setter runs.
        /// </summary>
        public Value_FeatureCaps(FeatureCaps value) : this()
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value_.ToString();
        }

        public override bool Equals(object obj)
        {
            // Compares the inner FeatureCaps against obj. This is true for a boxed FeatureCaps
            // or another Value_FeatureCaps with equal fields.
            if (obj is Value_FeatureCaps)
            {
                return Value_.Equals(((Value_FeatureCaps)obj).Value_);
            }
            return Value_.Equals(obj);
        }

        public bool Equals(FeatureCaps obj)
        {
            return Value_.Equals(obj);
        }

        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        public static bool TryValidate(FeatureCaps value)
        {
            return true;
        }

        public bool TryValidating(FeatureCaps value)
        {
            return TryValidate(value);
        }


        public static bool TryParse(string s, out FeatureCaps result)
        {
            return FeatureCaps.TryParse(s, out result);
        }

        public bool TryParsing(string s, out FeatureCaps result)
        {
            return TryParse(s, out result);
        }

        public FeatureCaps GetClone(FeatureCaps value)
        {
            // Copies every field through the FeatureCaps copy constructor.
            return new FeatureCaps(value);
        }
    }

    // =====================================================================
    /// <summary>
    /// FeatureCaps_Property class
    /// </summary>
    /// =====================================================================
    [Serializable()]
    public sealed class FeatureCaps_Property : Immutable<FeatureCaps, Value_FeatureCaps>
    {
        /// <summary>
        /// Every instance is registered under this one name.
        /// </summary>
        public static readonly String MyName = "FeatureCaps_Property";

        // Construct as primary or Current/Default Imm. Intended to be 
        // the only way an Imm is constructed to foster self-configuration
        ///
        /// -----------------------------------------------------------------------
        /// <summary> Primary Constructor - Used by a device when first created</summary>
        /// <param name='hasUpdated'></param>
        /// <param name='currentValue'>The current setting of this setting.</param>
        /// -----------------------------------------------------------------------
        internal FeatureCaps_Property(Tracking hasUpdated, out Secured<FeatureCaps, Value_FeatureCaps> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        { }

        // Sibling or cousin
        ///
        /// -----------------------------------------------------------------------
        /// <summary> Sibling Constructor - Used by a profile to copy a property that
        /// is part of a profile, but already exists within a device.</summary>
        /// <param name='cousin' type='Setting'>The Setting to be cloned.</param>
        /// <param name='currentValue'>The setting's current value.</param>
        /// -----------------------------------------------------------------------
        internal FeatureCaps_Property(FeatureCaps_Property cousin, out Secured<FeatureCaps, Value_FeatureCaps> currentValue)
            : base(cousin, out currentValue)
        { }
        ///
        /// -----------------------------------------------------------------------
        /// <summary> Copy Constructor - Used by a datum to copy a property.</summary>
        /// <param name='old'>The Setting to be cloned.</param>
        /// -----------------------------------------------------------------------
        internal FeatureCaps_Property(FeatureCaps_Property old)
            : base(old)
        { }
    }
}
