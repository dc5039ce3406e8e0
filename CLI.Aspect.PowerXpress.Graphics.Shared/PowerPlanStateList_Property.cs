/*
 * Defines value wrappers and property classes for power plan data: one power plan state, a power
 * scheme made of a GUID and a display name, and the list of supported states. Each Value_ struct
 * holds one value and sends every assignment through TryValidating and then GetClone. It writes
 * the value out with ToString and reads it back with TryParsing. The property classes pass these
 * wrappers as type arguments to the Immutable or Writeable base and forward their constructor
 * arguments to it. The value slots come back to the caller through out parameters. PowerPlanScheme
 * records whether it was set up, so a struct made without its constructors still yields defined
 * fields on first read.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    /// <summary>
    /// Immutable PowerPlanStates
    /// PowerPlanStates list will not change for system configuration
    /// </summary>
    [Serializable]
    public sealed class PowerPlanStateList_Property : Immutable<PowerPlanStateList, Value_PowerPlanStateList>
    {
        /// <summary>
        /// Only the constructor that takes a Tracking uses this as the name, so properties built
        /// that way share it.
        /// </summary>
        public static readonly string MyName = "PowerPlanStateList_Property";

        /// <summary>
        /// Builds a new property; as an out parameter, currentValue must be filled by the base
        /// constructor and gives the caller the slot behind this property.
        /// </summary>
        internal PowerPlanStateList_Property(Tracking hasUpdated, out Secured<PowerPlanStateList, Value_PowerPlanStateList> currentValue)
            : base(MyName, hasUpdated, out currentValue) { }

        /// <summary>
        /// Builds from cousin; what is taken over from cousin is decided by the base, which also
        /// fills currentValue.
        /// </summary>
        internal PowerPlanStateList_Property(PowerPlanStateList_Property cousin, out Secured<PowerPlanStateList, Value_PowerPlanStateList> currentValue)
            : base(cousin, out currentValue) { }

        /// <summary>
        /// Copy constructor that only forwards old to the base.
        /// </summary>
        internal PowerPlanStateList_Property(PowerPlanStateList_Property old)
            : base(old) { }
    }

    /// <summary>
    /// Wraps a PowerPlanStates enum value; TryValidate accepts every value and GetClone returns its
    /// argument unchanged, so the Value setter always stores what it is given.
    /// </summary>
    [Serializable]
    public struct Value_PowerPlanState : IValue<PowerPlanStates>, IEquatable<PowerPlanStates>
    {
        private PowerPlanStates Value_;
        
        public PowerPlanStates Value
        {
            get
            {
                return this.Value_;
            }
            set
            {
                // A rejected value would be dropped silently and the old value kept; with the
                // current TryValidate nothing is rejected.
                if (this.TryValidating(value))
                {
                    this.Value_ = GetClone(value);
                }
            }
        }

        public Value_PowerPlanState(PowerPlanStates value)
        {
            // A struct constructor must assign every field before calling a member, so Value_ gets
            // Undefined before the setter runs.
            this.Value_ = PowerPlanStates.Undefined;
            this.Value = value;
        }

        /// <summary>
        /// Answers whether or not the values are equal.
        /// </summary>
        /// <param name="obj">The object to compare against this.</param>
        /// <returns><e>true</e> if the values are equal; otherwise <e>false</e>.</returns>
        public override bool Equals(object obj)
        {
            // Compares the wrapped enums when obj is another wrapper; otherwise the enum's own
            // Equals decides, so a boxed PowerPlanStates equal to Value_ also matches.
            if (obj is Value_PowerPlanState)
            {
                return this.Value_.Equals(((Value_PowerPlanState)obj).Value_);
            }
            return this.Value_.Equals(obj);
        }

        /// <summary>
        /// Answers whether or not the values are equal.
        /// </summary>
        /// <param name="obj">The object to compare against this.</param>
        /// <returns><e>true</e> if the values are equal; otherwise <e>false</e>.</returns>
        public bool Equals(PowerPlanStates obj)
        {
            return this.Value_.Equals(obj);
        }

        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        /// <summary>
        /// Provides the capability of validating a value without creating an instance.
        /// </summary>
        /// <param name="value">The value to validate</param>
        /// <returns><e>true</e> if value is an acceptable value for an instance of this type; otherwise <e>false</e>.</returns>
        public static bool TryValidate(PowerPlanStates value)
        {
            // Every enum value is accepted, including Undefined and any integer cast to the enum.
            return true;
        }

        public bool TryValidating(PowerPlanStates value)
        {
            return Value_PowerPlanState.TryValidate(value);
        }

        public PowerPlanStates GetClone(PowerPlanStates value)
        {
            return value;
        }

        public override string ToString()
        {
            return this.Value_.ToString();
        }

        public bool TryParsing(string s, out PowerPlanStates result)
        {
            // result stays Undefined whenever parsing fails.
            result = PowerPlanStates.Undefined;
            try
            {
                // Enum.Parse takes a member name or a numeric string and is case-sensitive here;
                // null, empty or unknown text throws, and any exception is turned into false.
                result = (PowerPlanStates)Enum.Parse(typeof(PowerPlanStates), s);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Writable property for one power plan state; Validate reuses the wrapper's static check, so
    /// both paths accept the same values.
    /// </summary>
    [Serializable]
    public sealed class PowerPlanState_Property : Writeable<PowerPlanStates, Value_PowerPlanState>
    {
        /// <summary>
        /// name tells instances apart, for example the AC and DC controls; the base fills both the
        /// current and the default slot.
        /// </summary>
        internal PowerPlanState_Property(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<PowerPlanStates, Value_PowerPlanState> currentValue, out Secured<PowerPlanStates, Value_PowerPlanState> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal PowerPlanState_Property(PowerPlanState_Property cousin, out Secured<PowerPlanStates, Value_PowerPlanState> currentValue, out Secured<PowerPlanStates, Value_PowerPlanState> defaultValue)
            : base(cousin, out currentValue, out defaultValue) { }

        internal PowerPlanState_Property(PowerPlanState_Property old)
            : base(old) { }

        protected override bool Validate(PowerPlanStates value)
        {
            return Value_PowerPlanState.TryValidate(value);
        }
    }

    /// <summary>
    /// Identifies a power scheme by GUID plus display name. A default struct skips both
    /// constructors, so Initialized_ is false there, and the getters call InitializeIfNeeded to
    /// fill the fields on first read.
    /// </summary>
    [Serializable]
    public struct PowerPlanScheme
    {
        private Guid GUID_;
        public Guid GUID
        {
            get
            {
                InitializeIfNeeded();
                return GUID_;
            }
            set
            {
                GUID_ = value;
            }
        }

        private String FriendlyName_;
        public String FriendlyName
        {
            get
            {
                InitializeIfNeeded();
                return FriendlyName_;
            }
            set
            {
                FriendlyName_ = value;
            }
        }


        #region Contructor

        /// <summary>
        /// False until a constructor or InitializeIfNeeded has run; the == and != operators depend
        /// on it.
        /// </summary>
        private bool Initialized_;

        public PowerPlanScheme(Guid guid, String friendlyName)
        {
            this.GUID_ = guid;
            this.FriendlyName_ = friendlyName;
            this.Initialized_ = true;
        }

        public PowerPlanScheme(PowerPlanScheme input)
        {
            GUID_ = new System.Guid();
            FriendlyName_ = ""; 
            // input is a copy, and reading input.GUID goes through its getter, which initializes
            // that copy first if needed; the name is read straight from the field.
            this.GUID_ = input.GUID;
            this.FriendlyName_ = input.FriendlyName_;
            // The result is always marked initialized, even when input was not.
            this.Initialized_ = true;
        }

        public void InitializeIfNeeded()
        {
            if (!Initialized_)
            {
                this.GUID_ = new System.Guid();    // ensures ReferenceGuid as all 0's guid
                this.FriendlyName_ = ""; 
                this.Initialized_ = true;
            }
        }

        #endregion Contructor

        #region Value access methods

        /// <summary>
        /// Copies GUID and name through input's getters and leaves Initialized_ as it was; any
        /// exception is logged and reported as false.
        /// </summary>
        public bool CloneInfo(PowerPlanScheme input)
        {
            bool retVal = false;

            try
            {
                GUID_ = input.GUID;
                FriendlyName_ = input.FriendlyName;
                retVal = true;
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.Exception(ex);
            }

            return retVal;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only the GUID is compared: two schemes with the same GUID and different names are equal.
        /// </summary>
        public bool Equals(PowerPlanScheme input)
        {
            bool retVal = false;

            retVal = ( (GUID_ == input.GUID));

            return retVal;
        }

        public override bool Equals(object obj)
        {
            return (((obj != null) && (this.GetType() == obj.GetType())) && this.Equals((PowerPlanScheme)obj));
        }

        /// <summary>
        /// Two uninitialized schemes are equal, and an initialized and an uninitialized one are
        /// unequal whatever their fields hold. Otherwise the GUIDs decide. For example,
        /// default(PowerPlanScheme) == new PowerPlanScheme(g, n) is false for any g and n.
        /// </summary>
        public static bool operator ==(PowerPlanScheme scheme1, PowerPlanScheme scheme2)
        {
            if (!scheme1.Initialized_ && !scheme2.Initialized_)
            {
                return true;
            }
            if ((!scheme1.Initialized_ || !scheme2.Initialized_))
            {
                return false;
            }
            return (scheme1.Equals(scheme2));
        }

        /// <summary>
        /// Mirrors == case by case, so the result is always the negation of ==.
        /// </summary>
        public static bool operator !=(PowerPlanScheme scheme1, PowerPlanScheme scheme2)
        {
            if (!scheme1.Initialized_ && !scheme2.Initialized_)
            {
                return false;
            }
            if ((!scheme1.Initialized_ || !scheme2.Initialized_))
            {
                return true;
            }
            return (!scheme1.Equals(scheme2));
        }

        #endregion Value access methods
    }

    /// <summary>
    /// Wraps a PowerPlanScheme; GetClone goes through the copy constructor, so the stored scheme is
    /// always marked initialized.
    /// </summary>
    [Serializable]
    public struct Value_PowerPlanScheme : IValue<PowerPlanScheme>, IEquatable<PowerPlanScheme>
    {
        private PowerPlanScheme Value_;

        public PowerPlanScheme Value
        {
            get
            {
                return this.Value_;
            }
            set
            {
                if (this.TryValidating(value))
                {
                    this.Value_ = GetClone(value);
                }
            }
        }

        public Value_PowerPlanScheme(PowerPlanScheme value)
        {
            // Value_ must be assigned before the setter can be called inside a struct constructor.
            this.Value_ = new PowerPlanScheme();
            this.Value = value;
        }

        /// <summary>
        /// Answers whether or not the values are equal.
        /// </summary>
        /// <param name="obj">The object to compare against this.</param>
        /// <returns><e>true</e> if the values are equal; otherwise <e>false</e>.</returns>
        public override bool Equals(object obj)
        {
            if (obj is Value_PowerPlanScheme)
            {
                return this.Value_.Equals(((Value_PowerPlanScheme)obj).Value_);
            }
            // Any other obj goes to PowerPlanScheme.Equals(object), which matches only a boxed
            // PowerPlanScheme with the same GUID.
            return this.Value_.Equals(obj);
        }

        /// <summary>
        /// Answers whether or not the values are equal.
        /// </summary>
        /// <param name="obj">The object to compare against this.</param>
        /// <returns><e>true</e> if the values are equal; otherwise <e>false</e>.</returns>
        public bool Equals(PowerPlanScheme obj)
        {
            return this.Value_.Equals(obj);
        }

        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        /// <summary>
        /// Provides the capability of validating a value without creating an instance.
        /// </summary>
        /// <param name="value">The value to validate</param>
        /// <returns><e>true</e> if value is an acceptable value for an instance of this type; otherwise <e>false</e>.</returns>
        public static bool TryValidate(PowerPlanScheme value)
        {
            return true;
        }

        public bool TryValidating(PowerPlanScheme value)
        {
            return Value_PowerPlanScheme.TryValidate(value);
        }

        public PowerPlanScheme GetClone(PowerPlanScheme value)
        {
            return new PowerPlanScheme(value);
        }

        public override string ToString()
        {
            String strOut = "";
            // Writes the GUID, a comma and the name, so GUID g with name Quiet gives "g,Quiet",
            // the form TryParsing splits again.
            strOut = this.Value_.GUID.ToString() + "," + this.Value_.FriendlyName;
            return strOut;
        }

        public bool TryParsing(string s, out PowerPlanScheme result)
        {
            result = new PowerPlanScheme();
            // Splits at the first comma, so the name may hold commas: "g,A,B" gives the name
            // "A,B"; a string without a comma returns false, and a null s throws here.
            int nCommaPos = s.IndexOf(',');
            if ( nCommaPos >= 0)
            {
                try
                {
                    // The Guid constructor throws on text it cannot read, and the catch turns that
                    // into false.
                    result.GUID = new Guid(s.Substring(0, nCommaPos));
                    result.FriendlyName = s.Substring(nCommaPos + 1);
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Read-only property for the active power scheme, built the same three ways as the
    /// supported-states property.
    /// </summary>
    [Serializable]
    public sealed class PowerPlanScheme_Property : Immutable<PowerPlanScheme, Value_PowerPlanScheme>
    {
        /// <summary>
        /// Used as the name only by the constructor that takes a Tracking.
        /// </summary>
        public static readonly string MyName = "PowerPlanScheme_Property";

        internal PowerPlanScheme_Property(Tracking hasUpdated, out Secured<PowerPlanScheme, Value_PowerPlanScheme> currentValue)
            : base(MyName, hasUpdated, out currentValue) { }

        internal PowerPlanScheme_Property(PowerPlanScheme_Property cousin, out Secured<PowerPlanScheme, Value_PowerPlanScheme> currentValue)
            : base(cousin, out currentValue) { }

        internal PowerPlanScheme_Property(PowerPlanScheme_Property old)
            : base(old) { }
    }
}
