/*
 * Holds one video feature's setting (a name plus bool, int, float and enum-state values), turns it
 * into key=value text and back, and wraps it for the property framework. FeatureValues is the
 * plain data struct: ToString writes one line per field, and TryParse reads that text back line by
 * line. Value_FeatureValues wraps a FeatureValues and keeps a copy of each value it is given,
 * after passing the value through TryValidate. FeatureValues_Property plugs the pair into the
 * Writeable base and uses the same TryValidate rule in its Validate override.
 */
#region Using directives

using System;
using System.Text;

#endregion

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Value type, so assignment copies all five fields; copies share the same FeatureName string
    /// reference.
    /// </summary>
    [Serializable]
    public struct FeatureValues
    {
        // Strings for Parsing
        private const string strFeatureName = "FeatureName";
        private const string strBCurrent = "BCurrent";
        private const string strICurrent = "ICurrent";
        private const string strFCurrent = "FCurrent";
        private const string strEnumStates = "EnumStates";
        /// <summary>
        /// Separates each key from its value in both ToString and TryParse, so changing it changes
        /// the text format in both directions.
        /// </summary>
        private const char Seperator = '=';

        private string FeatureName_;
        private bool BCurrent_;
        private int ICurrent_;
        private float FCurrent_;
        private int EnumStates_;

        public string FeatureName
        {
            get
            {
                return FeatureName_;
            }
            set
            {
                FeatureName_ = value;
            }
        }

        public bool BCurrent
        {
            get
            {
                return BCurrent_;
            }
            set
            {
                BCurrent_ = value;
            }
        }
        public int ICurrent
        {
            get
            {
                return ICurrent_;
            }
            set
            {
                ICurrent_ = value;
            }
        }
        public float FCurrent
        {
            get
            {
                return FCurrent_;
            }
            set
            {
                FCurrent_ = value;
            }
        }

        public int EnumStates
        {
            get
            {
                return EnumStates_;
            }
            set
            {
                EnumStates_ = value;
            }
        }   

        public FeatureValues(string featureName_, bool bCurrent_, int iCurrent_, float fCurrent_, int eStates_)
        {
            this.FeatureName_ = featureName_;
            this.BCurrent_ = bCurrent_;
            this.ICurrent_ = iCurrent_;
            this.FCurrent_ = fCurrent_;
            this.EnumStates_ = eStates_;
        }

        /// <summary>
        /// Field-by-field copy; Value_FeatureValues.GetClone uses it to store its own copy.
        /// </summary>
        public FeatureValues(FeatureValues FeatureValues_)
        {
            this.FeatureName_ = FeatureValues_.FeatureName_;
            this.BCurrent_ = FeatureValues_.BCurrent_;
            this.ICurrent_ = FeatureValues_.ICurrent_;
            this.FCurrent_ = FeatureValues_.FCurrent_;
            this.EnumStates_ = FeatureValues_.EnumStates_;
        }

        /// <summary>
        /// Overwrites this instance in place with another's fields; because this is a struct, only
        /// the variable it is called on changes.
        /// </summary>
        public void CloneInfo(FeatureValues FeatureValues_)
        {
            this.FeatureName_ = FeatureValues_.FeatureName_;
            this.BCurrent_ = FeatureValues_.BCurrent_;
            this.ICurrent_ = FeatureValues_.ICurrent_;
            this.FCurrent_ = FeatureValues_.FCurrent_;
            this.EnumStates_ = FeatureValues_.EnumStates_;
        }

        /// <summary>
        /// Equal only to a boxed FeatureValues whose five fields match; a Value_FeatureValues
        /// wrapper fails the exact type check here.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != typeof(FeatureValues))
            {
                return false;
            }

            FeatureValues DataOBJ = (FeatureValues)obj;

            // Ordinal, case-sensitive name compare; two null names count as equal.
            if (String.Equals(this.FeatureName_, DataOBJ.FeatureName_) == false)
            {
                return false;
            }
           
            if (this.BCurrent_ != DataOBJ.BCurrent_)
            {
                return false;
            }
            
            if(this.ICurrent_ != DataOBJ.ICurrent_)
            {
                return false;
            }
            
            // Exact float compare: a NaN value never equals anything, including a copy of itself.
            if (this.FCurrent_ != DataOBJ.FCurrent_)
            {
                return false;
            }

            if (this.EnumStates_ != DataOBJ.EnumStates_)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes five lines in fixed order, for example FeatureName=Gamma, BCurrent=True,
        /// ICurrent=5, FCurrent=1.5, EnumStates=2, each ended by a line break; TryParse reads this
        /// format back.
        /// </summary>
        public override String ToString()
        {           
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}{1}", strFeatureName, Seperator);
            sb.AppendLine(this.FeatureName_);
            sb.AppendFormat("{0}{1}", strBCurrent, Seperator);
            sb.AppendLine(this.BCurrent_.ToString());
            sb.AppendFormat("{0}{1}", strICurrent, Seperator);
             sb.AppendLine(this.ICurrent_.ToString());
            sb.AppendFormat("{0}{1}", strFCurrent, Seperator);
            sb.AppendLine(this.FCurrent_.ToString());
            sb.AppendFormat("{0}{1}", strEnumStates, Seperator);
            sb.AppendLine(this.EnumStates_.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Fills result, which starts with all-default fields, from key=value lines. The return
        /// value reflects the last recognized key read. A field that fails to parse stops the loop
        /// with false, leaving earlier fields set and later ones unread. An unknown key is skipped
        /// once something has parsed, but an unknown key first ends the loop with false. Lines
        /// without exactly one '=' are skipped, so an empty string returns false. Example:
        /// 'ICurrent = 5\nFeatureName=Gamma' gives ICurrent 5, name Gamma, true;
        /// 'ICurrent=x\nFeatureName=Gamma' gives false with no name.
        /// </summary>
        public static bool TryParse(string s, out FeatureValues result)
        {
            bool ret = false;
            result = new FeatureValues();

            try
            {
                // Remove all spaces from string
                string sTrimmed = s.Replace(" ", string.Empty);

                // Splitting on '\n' alone leaves a trailing '\r' on each line of CRLF text; the
                // name is trimmed below, and the bool and number parsers accept surrounding
                // whitespace.
                string[] vals = sTrimmed.Split('\n');

                foreach (var item in vals)
                {
                    // if missing a value or name, break out
                    string[] split = item.Split(Seperator);
                    // A value that itself contains '=' yields more than two parts, so that line is
                    // skipped.
                    if (split.Length == 2)
                    {
                        switch (split[0])
                        {
                            case strFeatureName:
                                /// Require a FeatureName to be returned                    
                                if (split[1] != null)
                                {
                                    result.FeatureName_ = split[1].Trim();
                                    ret = true;
                                }
                                break;
                            case strBCurrent:
                                // Parses straight into result's backing field; Boolean.TryParse
                                // ignores the case of True/False.
                                ret = Boolean.TryParse(split[1], out result.BCurrent_);
                                break;
                            case strICurrent:
                                ret = Int32.TryParse(split[1], out result.ICurrent_);
                                break;
                            case strFCurrent:
                                // Uses the current culture, as ToString does, so the decimal
                                // separator must match between writing and reading.
                                ret = float.TryParse(split[1], out result.FCurrent_);
                                break;
                             case strEnumStates:
                                ret = Int32.TryParse(split[1], out result.EnumStates_);
                                break;
                        }

                        if (ret == false)
                        {
                            break;
                        }
                    }                    
                }
            }
            catch (ArgumentException ex)
            {
                // Each handler logs the full input text and reports false; result keeps whatever
                // fields were set before the exception.
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "Error splitting SplitDisplaySibling string: " + s);
                ret = false;
            }
            catch (FormatException ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "Error parsing value in SplitDisplaySibling string: " + s);
                ret = false;
            }
            catch (OverflowException ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "Error parsing value in SplitDisplaySibling string: " + s);
                ret = false;
            }
          
            return ret;
        }

        /// <summary>
        /// Boxes both operands and uses Equals(Object), so == and != give the same field-wise
        /// answer as Equals.
        /// </summary>
        public static bool operator ==(FeatureValues Obj1, FeatureValues Obj2)
        {
            return Obj1.Equals(Obj2);            
        }

        public static bool operator !=(FeatureValues Obj1, FeatureValues Obj2)
        {
            return !(Obj1.Equals(Obj2));            
        }
    }

    /// <summary>
    /// Wrapper that the property framework stores; each assigned value passes TryValidating and is
    /// copied before it is kept.
    /// </summary>
    [Serializable]
    public struct Value_FeatureValues : VELVIVEX.CLI.Foundation.IValue<FeatureValues>, IEquatable<FeatureValues>
    {
        private FeatureValues Value_;

        public FeatureValues Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // A value that fails validation is dropped, and the old value stays; TryValidate
                // as written lets every value pass.
                if (this.TryValidating(value))
                    this.Value_ = GetClone(value);
            }
        }

        public Value_FeatureValues(FeatureValues value)
        {
            // A struct constructor must assign every field before calling the Value setter, so
            // Value_ gets defaults first and is then replaced through the validating setter.
            this.Value_ = new FeatureValues();
            this.Value = value;
        }

        public override String ToString()
        {
            return this.Value_.ToString();
        }

        public override Boolean Equals(Object obj)
        {
            // Matches a FeatureValues or another Value_FeatureValues with equal fields.
            if (obj is Value_FeatureValues)
            {
                return Value_.Equals(((Value_FeatureValues)obj).Value_);
            }
            // Any other object goes to FeatureValues.Equals, which requires an exact boxed
            // FeatureValues.
            return Value_.Equals(obj);
        }

        /// <summary>
        /// Verify that the Object passed in is equal to this FeatureValues, used for Read and Write routines only.  Use '=' to change a FeatureValues variable.
        /// </summary>
        /// <param name="obj">Object to compare against</param>
        /// <returns>true if equal</returns>
        public Boolean Equals(FeatureValues obj)
        {                    
            // The cast boxes obj so that the field-wise Equals(Object) override of FeatureValues
            // does the comparison.
            return Value_.Equals((Object)obj);
        }

        public override Int32 GetHashCode()
        {
            return Value.GetHashCode();           
        }

        /// <summary>
        /// Single validity rule shared by the wrapper's setter and FeatureValues_Property.Validate;
        /// it accepts any value, including a null name.
        /// </summary>
        public static Boolean TryValidate(FeatureValues value)
        {
            return true;
        }

        public Boolean TryValidating(FeatureValues value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// Forwards to FeatureValues.TryParse, so the same partial-result and stop-on-failure rules
        /// apply.
        /// </summary>
        public static Boolean TryParse(string s, out FeatureValues result)
        {
            return FeatureValues.TryParse(s, out result);
        }

        public Boolean TryParsing(string s, out FeatureValues result)
        {
            return TryParse(s, out result);
        }

        public FeatureValues GetClone(FeatureValues value)
        {
            return new FeatureValues(value);
        }
    }

    /// <summary>
    /// Writeable setting of FeatureValues; the first two constructors pass their out current and
    /// default Secured holders to the base, which assigns them.
    /// </summary>
    [Serializable]
    public sealed class FeatureValues_Property
        : VELVIVEX.CLI.Foundation.Writeable<FeatureValues, Value_FeatureValues>
    {
        public static readonly String MyName = "FeatureValues_Property";

        internal FeatureValues_Property(String name, VELVIVEX.CLI.Foundation.Tracking hasChanges, VELVIVEX.CLI.Foundation.Tracking hasUpdated, out VELVIVEX.CLI.Foundation.Secured<FeatureValues, Value_FeatureValues> currentValue, out VELVIVEX.CLI.Foundation.Secured<FeatureValues, Value_FeatureValues> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal FeatureValues_Property(FeatureValues_Property cousin, out VELVIVEX.CLI.Foundation.Secured<FeatureValues, Value_FeatureValues> currentValue, out VELVIVEX.CLI.Foundation.Secured<FeatureValues, Value_FeatureValues> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Copy form: it takes only the old property and hands out no holders.
        /// </summary>
        internal FeatureValues_Property(FeatureValues_Property old)
            : base(old)
        {
        }

        /// <summary>
        /// Uses the same rule as the wrapper's setter, so both paths accept the same values.
        /// </summary>
        protected override Boolean Validate(FeatureValues value)
        {
            return Value_FeatureValues.TryValidate(value);
        }
    }
}
