using System.Collections.Generic;


using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    #region PossibleDisplayOrRenderAdaptersList_Control
    /// <summary>
    /// Defines an immutable property control type, which is intended to be used by features and settings.
    /// </summary>
    [System.Serializable]
    public struct Value_PossibleDisplayOrRenderAdaptersList : VELVIVEX.CLI.Foundation.IValue<List<int>>, System.IEquatable<List<int>>
    {
        /// <summary>
        /// My current value.
        /// </summary>
        List<int> Value_;
        /// <summary>
        /// Retrieves and assigns my current value.
        /// </summary>
        public List<int> Value
        {
            get
            {
                // A default-constructed struct has a null list; the getter creates an empty list
                // on first read, so callers never see null. On a copy of the struct, the list is
                // created in the copy only.
                if (this.Value_ == null)
                {
                    this.Value_ = new List<int>();
                }
                return this.Value_;
            }
            set
            {
                // An invalid value is dropped silently and the previous list stays in place; the
                // setter never throws for a rejected value.
                if (this.TryValidating(value))
                {
                    // The incoming list is copied so that later changes to the caller's list do
                    // not alter the stored value.
                    this.Value_ = this.GetClone(value);
                }
            }
        }
        /// <summary>
        /// Formats me into a string.
        /// </summary>
        /// <returns>The display string.</returns>
        public override string ToString()
        {
            // Lists do not override ToString, so this gives the type name and not the adapter
            // numbers.
            return this.Value.ToString();
        }
        /// <summary>
        /// Initializes a value object with a copy of a C# value.
        /// </summary>
        /// <param name="value">The value to copy.</param>
        public Value_PossibleDisplayOrRenderAdaptersList(List<int> value)
        {
            // Copies the argument directly instead of going through the setter, so a null argument
            // throws here rather than becoming an empty list as GetClone would make it.
            this.Value_ = new List<int>(value);
        }

        /// <summary>
        /// Parsing a list from a string is not supported; always returns false with an empty list.
        /// </summary>
        public static bool TryParse(string s, out List<int> result)
        {
            // The out list is always empty and the result always false, so callers must not rely
            // on text input for this type.
            result = new List<int>();
            return false;
        }
        /// <summary>
        /// Parsing a list from a string is not supported; always returns false with an empty list.
        /// </summary>
        public bool TryParsing(string s, out List<int> result)
        {
            return TryParse(s, out result);
        }
        /// <summary>
        /// Compares me (as the current object) to specified changed object and returns if they are the same.
        /// </summary>
        /// <param name="other">The list I compare to</param>
        /// <returns>True if they are the same, otherwise false.</returns>
        public bool Equals(List<int> other)
        {
            var equal = true;
            // Lists of different length are unequal at once; with equal length the elements are
            // compared in order, so the same ints in a different order are unequal.
            if (this.Value.Count != other.Count)
            {
                equal = false;
            }
            else
            {
                // A null argument throws on Count above instead of returning false.
                for (int i = 0; i < other.Count; i++)
                {
                    if (other[i] != this.Value[i])
                    {
                        equal = false;
                        break;
                    }
                }
            }
            return equal;
        }
        /// <summary>
        /// Compares me to the specified value and returns whether we are the same or not
        /// </summary>
        /// <param name="obj">The value to compare</param>
        /// <returns>Returns true if I am the same</returns>
        public override bool Equals(object obj)
        {
            var equal = false;

            if ((obj != null) && (this.GetType() == obj.GetType()))
            {
                // Reading Value forces a null list in the other struct to become empty, so a
                // default struct equals one holding an empty list.
                var otherObject = ((Value_PossibleDisplayOrRenderAdaptersList)obj).Value;

                equal = Equals(otherObject);
            }
            return equal;
        }
        /// <summary>
        /// Returns a hash code for my current value.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // The hash comes from the list reference, not its contents, so two values that are
            // equal by Equals usually give different hash codes; do not rely on them as dictionary
            // keys.
            return this.Value.GetHashCode();
        }
        /// <summary>
        /// Validates a value against the parameters of this type
        /// </summary>
        /// <param name="value">Value to be validated</param>
        /// <returns>Returns true if the value is valid, false if not.</returns>
        public static bool TryValidate(List<int> value)
        {
            // A list count is never negative, so any non-null list passes; a null list throws here
            // on Count.
            return (value.Count >= 0);
        }
        public bool TryValidating(List<int> value)
        {
            return TryValidate(value);
        }
        /// <summary>
        /// Returns a new instance of the specified value.
        /// </summary>
        /// <param name="value">The value to clone.</param>
        /// <returns>A deep copy of the specified value.</returns>
        public List<int> GetClone(List<int> value)
        {
            List<int> result = null;
            if (value != null)
            {
                // A new list holding the same ints; since the elements are value types, this copy
                // shares nothing with the input.
                result = new List<int>(value);
            }
            else
            {
                // A null input becomes an empty list, so a stored value is never null.
                result = new List<int>();
            }

            return result;
        }
    }
    /// <summary>
    /// Defines an immutable property control type, which is intended to be used by features and settings.
    /// </summary>
    [System.Serializable]
    public sealed class PossibleDisplayOrRenderAdaptersList_Control : Immutable<List<int>, Value_PossibleDisplayOrRenderAdaptersList>
    {
        /// <summary>
        /// Initializes a new instance of this type.
        /// </summary>
        internal PossibleDisplayOrRenderAdaptersList_Control(System.String name, Tracking hasUpdated, out Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> currentValue)
            : base(name, hasUpdated, out currentValue)
        {
        }

        /// <summary>
        /// Creates a deep-copy of the input cousins.
        /// </summary>
        internal PossibleDisplayOrRenderAdaptersList_Control(PossibleDisplayOrRenderAdaptersList_Control cousin, out Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> currentValue)
            : base(cousin, out currentValue)
        {
        }

        /// <summary>
        /// Implements the deep-copy interface of the base class so that it can perform a correct clone of the stored value.
        /// </summary>
        internal PossibleDisplayOrRenderAdaptersList_Control(PossibleDisplayOrRenderAdaptersList_Control old)
            : base(old)
        {
        }
    }
    #endregion

    #region AdapterRule_Control
    /// <summary>
    /// Defines an immutable property control type, which is intended to be used by features and settings.
    /// </summary>
    [System.Serializable]
    public struct Value_AdapterRule : VELVIVEX.CLI.Foundation.IValue<AdapterRule>, System.IEquatable<AdapterRule>
    {
        /// <summary>
        /// My current value.
        /// </summary>
        AdapterRule Value_;
        /// <summary>
        /// Retrieves and assigns my current value.
        /// </summary>
        public AdapterRule Value
        {
            get
            {
                return this.Value_;
            }
            set
            {

                if (this.TryValidating(value))
                {
                    this.Value_ = this.GetClone(value);
                }
            }
        }
        /// <summary>
        /// Formats me into a string.
        /// </summary>
        /// <returns>The display string.</returns>
        public override string ToString()
        {
            return this.Value_.ToString();
        }
        /// <summary>
        /// Initializes a value object with a copy of a C# value.
        /// </summary>
        /// <param name="value">The value to copy.</param>
        public Value_AdapterRule(AdapterRule value)
        {
            // The field has to be assigned before the setter can run in a struct constructor; None
            // is then kept if the value given fails validation.
            this.Value_ = AdapterRule.None;
            this.Value = value;
        }

        /// <summary>
        /// Helper method to get the enum value of a string
        /// </summary>
        public static bool TryParse(string s, out AdapterRule result)
        {
            result = AdapterRule.None;
            AdapterRule returnValue = AdapterRule.None;

            // Matching ignores case, so "render" and "RENDER" both parse as Render. Names are
            // compared with the enum's own ToString text, so renaming a member changes the
            // accepted input.
            if (string.Equals(AdapterRule.None.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = AdapterRule.None;
            }
            else if (string.Equals(AdapterRule.Display.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = AdapterRule.Display;
            }
            else if (string.Equals(AdapterRule.Render.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = AdapterRule.Render;
            }
            else if (string.Equals(AdapterRule.RenderAndDisplay.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = AdapterRule.RenderAndDisplay;
            }
            else
                return false;

            result = returnValue;
            return true;
        }
        /// <summary>
        /// Helper method to get the enum value of a string
        /// </summary>
        public bool TryParsing(string s, out AdapterRule result)
        {
            return TryParse(s, out result);
        }
        /// <summary>
        /// Compares me (as the current object) to specified changed object and returns if they are the same.
        /// </summary>
        /// <param name="other">The value I compare to</param>
        /// <returns>True if they are the same, otherwise false.</returns>
        public bool Equals(AdapterRule other)
        {
            return this.Value_.Equals(other);
        }
        /// <summary>
        /// Compares me to the specified value and returns whether we are the same or not
        /// </summary>
        /// <param name="obj">The value to compare</param>
        /// <returns>Returns true if I am the same</returns>
        public override bool Equals(object obj)
        {
            var equal = false;

            if ((obj != null) && (this.GetType() == obj.GetType()))
            {
                var otherObject = ((Value_AdapterRule)obj).Value;

                equal = Equals(otherObject);
            }
            return equal;
        }
        /// <summary>
        /// Returns a hash code for my current value.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return this.Value_.GetHashCode();
        }
        /// <summary>
        /// Validates a value against the parameters of this type
        /// </summary>
        /// <param name="value">Value to be validated</param>
        /// <returns>Returns true if the value is valid, false if not.</returns>
        public static bool TryValidate(AdapterRule value)
        {
            // Only the four named members pass; any other number cast to AdapterRule, including
            // combined flags, is rejected and the setter keeps the old value.
            return (value == AdapterRule.None || value == AdapterRule.Display ||
                    value == AdapterRule.Render || value == AdapterRule.RenderAndDisplay);
        }
        public bool TryValidating(AdapterRule value)
        {
            return TryValidate(value);
        }
        /// <summary>
        /// Returns a new instance of the specified value.
        /// </summary>
        /// <param name="value">The value to clone.</param>
        /// <returns>A deep copy of the specified value.</returns>
        public AdapterRule GetClone(AdapterRule value)
        {
            return value;
        }
    }
    /// <summary>
    /// Defines an immutable property control type, which is intended to be used by features and settings.
    /// </summary>
    [System.Serializable]
    public sealed class AdapterRule_Control : VELVIVEX.CLI.Foundation.Immutable<AdapterRule, Value_AdapterRule>
    {
        public static readonly string MyName = "AdapterRule_Control";
        /// <summary>
        /// Initializes a new instance of this type.
        /// </summary>
        internal AdapterRule_Control(Tracking hasUpdated, out Secured<AdapterRule, Value_AdapterRule> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        {
        }

        /// <summary>
        /// Creates a deep-copy of the input cousins.
        /// </summary>
        internal AdapterRule_Control(AdapterRule_Control cousin, out Secured<AdapterRule, Value_AdapterRule> currentValue)
            : base(cousin, out currentValue)
        {
        }

        /// <summary>
        /// Implements the deep-copy interface of the base class so that it can perform a correct clone of the stored value.
        /// </summary>
        internal AdapterRule_Control(AdapterRule_Control old)
            : base(old)
        {
        }
    }
    #endregion

    #region XDMode_Control
    /// <summary>
    /// Defines a writeable property control type, which is intended to be used by features and settings.
    /// </summary>
    [System.Serializable]
    public struct Value_XDMode : VELVIVEX.CLI.Foundation.IValue<XDMode>, System.IEquatable<XDMode>
    {
        /// <summary>
        /// My current value.
        /// </summary>
        XDMode Value_;
        /// <summary>
        /// Retrieves and assigns my current value.
        /// </summary>
        public XDMode Value
        {
            get
            {
                return this.Value_;
            }
            set
            {

                if (this.TryValidating(value))
                {
                    this.Value_ = this.GetClone(value);
                }
            }
        }
        /// <summary>
        /// Formats me into a string.
        /// </summary>
        /// <returns>The display string.</returns>
        public override string ToString()
        {
            return this.Value_.ToString();
        }
        /// <summary>
        /// Initializes a value object with a copy of a C# value.
        /// </summary>
        /// <param name="value">The value to copy.</param>
        public Value_XDMode(XDMode value)
        {
            // Starts at MultipleAdapter so that a value rejected by the setter leaves a defined
            // mode.
            this.Value_ = XDMode.MultipleAdapter;
            this.Value = value;
        }

        /// <summary>
        /// Helper method to get the enum value of a string
        /// </summary>
        public static bool TryParse(string s, out XDMode result)
        {
            // On failure result is MultipleAdapter, which a successful parse can also return; the
            // bool is what tells them apart.
            result = XDMode.MultipleAdapter;

            XDMode returnValue = XDMode.MultipleAdapter;

            if (string.Equals(XDMode.MultipleAdapter.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = XDMode.MultipleAdapter;
            }
            else if (string.Equals(XDMode.CrossDisplay.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = XDMode.CrossDisplay;
            }
            else
                return false;

            result = returnValue;
            return true;
        }
        /// <summary>
        /// Helper method to get the enum value of a string
        /// </summary>
        public bool TryParsing(string s, out XDMode result)
        {
            return TryParse(s, out result);
        }
        /// <summary>
        /// Compares me (as the current object) to specified changed object and returns if they are the same.
        /// </summary>
        /// <param name="other">The value I compare to</param>
        /// <returns>True if they are the same, otherwise false.</returns>
        public bool Equals(XDMode other)
        {
            return this.Value_.Equals(other);
        }
        /// <summary>
        /// Compares me to the specified value and returns whether we are the same or not
        /// </summary>
        /// <param name="obj">The value to compare</param>
        /// <returns>Returns true if I am the same</returns>
        public override bool Equals(object obj)
        {
            var equal = false;

            if ((obj != null) && (this.GetType() == obj.GetType()))
            {
                var otherObject = ((Value_XDMode)obj).Value;

                equal = Equals(otherObject);
            }
            return equal;
        }
        /// <summary>
        /// Returns a hash code for my current value.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return this.Value_.GetHashCode();
        }
        /// <summary>
        /// Validates a value against the parameters of this type
        /// </summary>
        /// <param name="value">Value to be validated</param>
        /// <returns>Returns true if the value is valid, false if not.</returns>
        public static bool TryValidate(XDMode value)
        {
            // Only the two named modes pass; other numeric values cast to XDMode are rejected.
            return (value == XDMode.MultipleAdapter || value == XDMode.CrossDisplay);
        }
        public bool TryValidating(XDMode value)
        {
            return TryValidate(value);
        }
        /// <summary>
        /// Returns a new instance of the specified value.
        /// </summary>
        /// <param name="value">The value to clone.</param>
        /// <returns>A deep copy of the specified value.</returns>
        public XDMode GetClone(XDMode value)
        {
            return value;
        }
    }
    /// <summary>
    /// Defines a writeable property control type, which is intended to be used by features and settings.
    /// </summary>
    [System.Serializable]
    public sealed class XDMode_Control : Writeable<XDMode, Value_XDMode>
    {
        public static readonly string MyName = "XDMode_Control";
        /// <summary>
        /// Initializes a new instance of this type.
        /// </summary>
        internal XDMode_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<XDMode, Value_XDMode> currentValue, out Secured<XDMode, Value_XDMode> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Creates a deep-copy of the input cousins.
        /// </summary>
        internal XDMode_Control(XDMode_Control cousin, out Secured<XDMode, Value_XDMode> currentValue, out Secured<XDMode, Value_XDMode> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Implements the deep-copy interface of the base class so that it can perform a correct clone of the stored value.
        /// </summary>
        internal XDMode_Control(XDMode_Control old)
            : base(old)
        {
        }

        protected override bool Validate(XDMode value)
        {
            // Uses the same rule as the value struct, so values rejected here are exactly those
            // the setter ignores.
            return Value_XDMode.TryValidate(value);
        }
    }
    #endregion
    #region XGPPlatform_Control
    /// <summary>
    /// Defines an immutable property control type, which is intended to be used by features and settings.
    /// </summary>
    [System.Serializable]
    public struct Value_XGPPlatform : VELVIVEX.CLI.Foundation.IValue<XGPPlatform>, System.IEquatable<XGPPlatform>
    {
        /// <summary>
        /// My current value.
        /// </summary>
        XGPPlatform Value_;
        /// <summary>
        /// Retrieves and assigns my current value.
        /// </summary>
        public XGPPlatform Value
        {
            get
            {
                return this.Value_;
            }
            set
            {

                if (this.TryValidating(value))
                {
                    this.Value_ = this.GetClone(value);
                }
            }
        }
        /// <summary>
        /// Formats me into a string.
        /// </summary>
        /// <returns>The display string.</returns>
        public override string ToString()
        {
            return this.Value_.ToString();
        }
        /// <summary>
        /// Initializes a value object with a copy of a C# value.
        /// </summary>
        /// <param name="value">The value to copy.</param>
        public Value_XGPPlatform(XGPPlatform value)
        {
            // Starts at None so that a rejected value leaves the platform as None.
            this.Value_ = XGPPlatform.None;
            this.Value = value;
        }

        /// <summary>
        /// Helper method to get the enum value of a string
        /// </summary>
        public static bool TryParse(string s, out XGPPlatform result)
        {
            XGPPlatform returnValue = XGPPlatform.None;

            // The order of checks does not matter since names are distinct; matching ignores case,
            // and null or unknown text falls through to the failure branch.
            if (string.Equals(XGPPlatform.LassoBox.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = XGPPlatform.LassoBox;
            }
            else if (string.Equals(XGPPlatform.DockingStationAA.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = XGPPlatform.DockingStationAA;
            }
            else if (string.Equals(XGPPlatform.DockingStationAI.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = XGPPlatform.DockingStationAI;
            }
            else if (string.Equals(XGPPlatform.None.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = XGPPlatform.None;
            }
            else
            {
                // Failure also yields None, the same as parsing "None" successfully.
                result = XGPPlatform.None;
                return false;
            }

            result = returnValue;
            return true;
        }
        /// <summary>
        /// Helper method to get the enum value of a string
        /// </summary>
        public bool TryParsing(string s, out XGPPlatform result)
        {
            return TryParse(s, out result);
        }
        /// <summary>
        /// Compares me (as the current object) to specified changed object and returns if they are the same.
        /// </summary>
        /// <param name="other">The value I compare to</param>
        /// <returns>True if they are the same, otherwise false.</returns>
        public bool Equals(XGPPlatform other)
        {
            return this.Value_.Equals(other);
        }
        /// <summary>
        /// Compares me to the specified value and returns whether we are the same or not
        /// </summary>
        /// <param name="obj">The value to compare</param>
        /// <returns>Returns true if I am the same</returns>
        public override bool Equals(object obj)
        {
            var equal = false;

            if ((obj != null) && (this.GetType() == obj.GetType()))
            {
                var otherObject = ((Value_XGPPlatform)obj).Value;

                equal = Equals(otherObject);
            }
            return equal;
        }
        /// <summary>
        /// Returns a hash code for my current value.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return this.Value_.GetHashCode();
        }
        /// <summary>
        /// Validates a value against the parameters of this type
        /// </summary>
        /// <param name="value">Value to be validated</param>
        /// <returns>Returns true if the value is valid, false if not.</returns>
        public static bool TryValidate(XGPPlatform value)
        {
            // Only the four named platforms pass; any other cast number is rejected.
            return XGPPlatform.DockingStationAA == value || XGPPlatform.DockingStationAI == value || XGPPlatform.LassoBox == value || XGPPlatform.None == value;
        }
        public bool TryValidating(XGPPlatform value)
        {
            return TryValidate(value);
        }
        /// <summary>
        /// Returns a new instance of the specified value.
        /// </summary>
        /// <param name="value">The value to clone.</param>
        /// <returns>A deep copy of the specified value.</returns>
        public XGPPlatform GetClone(XGPPlatform value)
        {
            return value;
        }
    }
    /// <summary>
    /// Defines an immutable property control type, which is intended to be used by features and settings.
    /// </summary>
    [System.Serializable]
    public sealed class XGPPlatform_Control : VELVIVEX.CLI.Foundation.Immutable<XGPPlatform, Value_XGPPlatform>
    {
        public static readonly string MyName = "XGPPlatform_Control";
        /// <summary>
        /// Initializes a new instance of this type.
        /// </summary>
        internal XGPPlatform_Control(Tracking hasUpdated, out Secured<XGPPlatform, Value_XGPPlatform> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        {
        }

        /// <summary>
        /// Creates a deep-copy of the input cousins.
        /// </summary>
        internal XGPPlatform_Control(XGPPlatform_Control cousin, out Secured<XGPPlatform, Value_XGPPlatform> currentValue)
            : base(cousin, out currentValue)
        {
        }

        /// <summary>
        /// Implements the deep-copy interface of the base class so that it can perform a correct clone of the stored value.
        /// </summary>
        internal XGPPlatform_Control(XGPPlatform_Control old)
            : base(old)
        {
        }
    }
    #endregion

    #region DisplayOrRenderAdapterIndex_Control
    /// <summary>
    /// Defines a writeable property control type, which is intended to be used by features and settings.
    /// </summary>
    [System.Serializable]
    public sealed class DisplayOrRenderAdapterIndex_Control : VELVIVEX.CLI.Foundation.Writeable<int, Value_int>
    {
        /// <summary>
        /// Initializes a new instance of this type.
        /// </summary>
        internal DisplayOrRenderAdapterIndex_Control(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Creates a deep-copy of the input cousins.
        /// </summary>
        internal DisplayOrRenderAdapterIndex_Control(DisplayOrRenderAdapterIndex_Control cousin, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Implements the deep-copy interface of the base class so that it can perform a correct clone of the stored value.
        /// </summary>
        internal DisplayOrRenderAdapterIndex_Control(DisplayOrRenderAdapterIndex_Control old)
            : base(old)
        {
        }

        protected override bool Validate(int value)
        {
            // Defers to the shared int rule, so these indexes carry no bound of their own against
            // the adapter lists.
            return VELVIVEX.CLI.Foundation.Value_int.TryValidate(value);
        }
    }
    #endregion

    #region CrossDisplay_Feature
    /// <summary>
    /// Defines a feature provides immutable and writable property controls,
    /// which are used in features and settings.
    /// </summary>
    [System.Serializable]
    public sealed class CrossDisplay_Feature : Feature
    {
        public readonly AdapterRule_Control AdapterRule;
        public readonly XDMode_Control XDMode;
        public readonly PossibleDisplayOrRenderAdaptersList_Control PossibleRenderAdaptersList;
        public readonly PossibleDisplayOrRenderAdaptersList_Control PossibleDisplayAdaptersList;
        public readonly DisplayOrRenderAdapterIndex_Control DisplayAdapterIndex;
        public readonly DisplayOrRenderAdapterIndex_Control RenderAdapterIndex;

        public static readonly string MyName = "CrossDisplay";

        /// <summary>
        /// Initializes a new instance of this type.
        /// </summary>
        internal CrossDisplay_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> currentValuePossibleDisplayAdaptersList, out Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> currentValuePossibleRenderAdaptersList, out Secured<AdapterRule, Value_AdapterRule> currentValueAdapterRule, out Secured<XDMode, Value_XDMode> currentValueXDMode, out Secured<XDMode, Value_XDMode> defaultValueXDMode, out Secured<int, Value_int> currentValueDisplayAdapterIndex, out Secured<int, Value_int> defaultValueDisplayAdapterIndex, out Secured<int, Value_int> currentValueRenderAdapterIndex, out Secured<int, Value_int> defaultValueRenderAdapterIndex)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The two list controls share one type and are told apart only by the name passed in.
            this.PossibleDisplayAdaptersList = new PossibleDisplayOrRenderAdaptersList_Control("PossibleDisplayAdaptersList_Control", hasUpdated, out currentValuePossibleDisplayAdaptersList);
            this.PossibleRenderAdaptersList = new PossibleDisplayOrRenderAdaptersList_Control("PossibleRenderAdaptersList_Control", hasUpdated, out currentValuePossibleRenderAdaptersList);
            // Adapter rule and both lists take only the update tracker, as they are immutable; the
            // writeable controls also take the change tracker.
            this.AdapterRule = new AdapterRule_Control(hasUpdated, out currentValueAdapterRule);
            this.XDMode = new XDMode_Control(hasChanges, hasUpdated, out currentValueXDMode, out defaultValueXDMode);
            this.DisplayAdapterIndex = new DisplayOrRenderAdapterIndex_Control("DisplayAdapterIndex_Control", hasChanges, hasUpdated, out currentValueDisplayAdapterIndex, out defaultValueDisplayAdapterIndex);
            this.RenderAdapterIndex = new DisplayOrRenderAdapterIndex_Control("RenderAdapterIndex_Control", hasChanges, hasUpdated, out currentValueRenderAdapterIndex, out defaultValueRenderAdapterIndex);

            // Only these three controls can be written; this list decides what the base feature
            // treats as writeable.
            this.Writeables = new IWriteable[] { this.XDMode, this.DisplayAdapterIndex, this.RenderAdapterIndex };
            // The order here differs from the copy constructors, which list render before display;
            // code that walks Immutables by position would see a different order depending on how
            // the feature was built.
            this.Immutables = new IImmutable[] { this.AdapterRule, this.PossibleDisplayAdaptersList, this.PossibleRenderAdaptersList };

            // This feature is controlled per application, unlike display detection, which is
            // global.
            this.ProfileControlling_ = ProfileControllingOptions.Application;
        }

        /// <summary>
        /// Implements the deep-copy interface of the base class so that it can perform a correct clone of the stored feature value.
        /// </summary>
        internal CrossDisplay_Feature(CrossDisplay_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> currentValuePossibleDisplayAdaptersList, out Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> currentValuePossibleRenderAdaptersList, out Secured<AdapterRule, Value_AdapterRule> currentValueAdapterRule, out Secured<XDMode, Value_XDMode> currentValueXDMode, out Secured<XDMode, Value_XDMode> defaultValueXDMode, out Secured<int, Value_int> currentValueDisplayAdapterIndex, out Secured<int, Value_int> defaultValueDisplayAdapterIndex, out Secured<int, Value_int> currentValueRenderAdapterIndex, out Secured<int, Value_int> defaultValueRenderAdapterIndex)
            : base(cousin, out usability)
        {
            // Each control is rebuilt from the matching control of the cousin and hands out fresh
            // secured handles for the copy.
            this.PossibleDisplayAdaptersList = new PossibleDisplayOrRenderAdaptersList_Control(cousin.PossibleDisplayAdaptersList, out currentValuePossibleDisplayAdaptersList);
            this.PossibleRenderAdaptersList = new PossibleDisplayOrRenderAdaptersList_Control(cousin.PossibleRenderAdaptersList, out currentValuePossibleRenderAdaptersList);
            this.AdapterRule = new AdapterRule_Control(cousin.AdapterRule, out currentValueAdapterRule);
            this.XDMode = new XDMode_Control(cousin.XDMode, out currentValueXDMode, out defaultValueXDMode);
            this.DisplayAdapterIndex = new DisplayOrRenderAdapterIndex_Control(cousin.DisplayAdapterIndex, out currentValueDisplayAdapterIndex, out defaultValueDisplayAdapterIndex);
            this.RenderAdapterIndex = new DisplayOrRenderAdapterIndex_Control(cousin.RenderAdapterIndex, out currentValueRenderAdapterIndex, out defaultValueRenderAdapterIndex);

            this.Writeables = new IWriteable[] { this.XDMode, this.DisplayAdapterIndex, this.RenderAdapterIndex };
            this.Immutables = new IImmutable[] { this.AdapterRule, this.PossibleRenderAdaptersList, this.PossibleDisplayAdaptersList };

            this.ProfileControlling_ = ProfileControllingOptions.Application;
        }

        /// <summary>
        /// Implements the deep-copy interface of the base class so that it can perform a correct clone of the stored feature value.
        /// </summary>
        internal CrossDisplay_Feature(CrossDisplay_Feature old)
            : base(old)
        {
            // Copies every control so that the new feature shares no control objects with the old
            // one.
            this.PossibleDisplayAdaptersList = new PossibleDisplayOrRenderAdaptersList_Control(old.PossibleDisplayAdaptersList);
            this.PossibleRenderAdaptersList = new PossibleDisplayOrRenderAdaptersList_Control(old.PossibleRenderAdaptersList);
            this.AdapterRule = new AdapterRule_Control(old.AdapterRule);
            this.XDMode = new XDMode_Control(old.XDMode);
            this.DisplayAdapterIndex = new DisplayOrRenderAdapterIndex_Control(old.DisplayAdapterIndex);
            this.RenderAdapterIndex = new DisplayOrRenderAdapterIndex_Control(old.RenderAdapterIndex);

            this.Writeables = new IWriteable[] { this.XDMode, this.DisplayAdapterIndex, this.RenderAdapterIndex };
            this.Immutables = new IImmutable[] { this.AdapterRule, this.PossibleRenderAdaptersList, this.PossibleDisplayAdaptersList };

            this.ProfileControlling_ = ProfileControllingOptions.Application;
        }
    }
    #endregion
    #region DisplayDetection_Control
    /// <summary>
    /// Defines a writeable property control type, which is intended to be used by features and settings.
    /// </summary>
    [System.Serializable]
    public struct Value_DisplayDetection : VELVIVEX.CLI.Foundation.IValue<DisplayDetection>, System.IEquatable<DisplayDetection>
    {
        /// <summary>
        /// My current value.
        /// </summary>
        DisplayDetection Value_;
        /// <summary>
        /// Formats me into a string.
        /// </summary>
        /// <returns>The display string.</returns>
        public override string ToString()
        {
            return this.Value_.ToString();
        }
        /// <summary>
        /// Initializes a value object with a copy of a C# value.
        /// </summary>
        /// <param name="value">The value to copy.</param>
        public Value_DisplayDetection(DisplayDetection value)
        {
            // Starts at Automatic so a rejected value leaves automatic detection in place.
            this.Value_ = DisplayDetection.Automatic;
            this.Value = value;
        }

        /// <summary>
        /// Retrieves and assigns my current value.
        /// </summary>
        public DisplayDetection Value
        {
            get
            {
                return this.Value_;
            }
            set
            {

                if (this.TryValidating(value))
                {
                    this.Value_ = this.GetClone(value);
                }
            }
        }
        /// <summary>
        /// Helper method to get the enum value of a string
        /// </summary>
        public static bool TryParse(string s, out DisplayDetection result)
        {
            // On failure result is Automatic, the same as a successful parse of "Automatic".
            result = DisplayDetection.Automatic;

            DisplayDetection returnValue = DisplayDetection.Automatic;

            if (string.Equals(DisplayDetection.Automatic.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = DisplayDetection.Automatic;
            }
            else if (string.Equals(DisplayDetection.Manual.ToString(), s, System.StringComparison.InvariantCultureIgnoreCase))
            {
                returnValue = DisplayDetection.Manual;
            }
            else
                return false;

            result = returnValue;
            return true;
        }
        /// <summary>
        /// Helper method to get the enum value of a string
        /// </summary>
        public bool TryParsing(string s, out DisplayDetection result)
        {
            return TryParse(s, out result);
        }
        /// <summary>
        /// Compares me (as the current object) to specified changed object and returns if they are the same.
        /// </summary>
        /// <param name="other">The value I compare to</param>
        /// <returns>True if they are the same, otherwise false.</returns>
        public bool Equals(DisplayDetection other)
        {
            return this.Value_ == other;
        }
        /// <summary>
        /// Compares me to the specified value and returns whether we are the same or not
        /// </summary>
        /// <param name="obj">The value to compare</param>
        /// <returns>Returns true if I am the same</returns>
        public override bool Equals(object obj)
        {
            var equal = false;

            if ((obj != null) && (this.GetType() == obj.GetType()))
            {
                var otherObject = ((Value_DisplayDetection)obj).Value;

                equal = Equals(otherObject);
            }
            return equal;
        }
        /// <summary>
        /// Returns a hash code for my current value.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // The hash is the enum's number, which fits Equals since that compares the enum values
            // directly.
            return (int)this.Value_;
        }
        /// <summary>
        /// Validates a value against the parameters of this type
        /// </summary>
        /// <param name="value">Value to be validated</param>
        /// <returns>Returns true if the value is valid, false if not.</returns>
        public static bool TryValidate(DisplayDetection value)
        {
            // Only Automatic and Manual pass; other cast numbers are rejected.
            return (value == DisplayDetection.Automatic || value == DisplayDetection.Manual);
        }
        public bool TryValidating(DisplayDetection value)
        {
            return TryValidate(value);
        }
        /// <summary>
        /// Returns a new instance of the specified value.
        /// </summary>
        /// <param name="value">The value to clone.</param>
        /// <returns>A deep copy of the specified value.</returns>
        public DisplayDetection GetClone(DisplayDetection value)
        {
            return value;
        }
    }
    /// <summary>
    /// Defines a writeable property control type, which is intended to be used by features and settings.
    /// </summary>
    [System.Serializable]
    public sealed class DisplayDetection_Control : VELVIVEX.CLI.Foundation.Writeable<DisplayDetection, Value_DisplayDetection>
    {
        public static readonly string MyName = "DisplayDetection_Control";
        /// <summary>
        /// Initializes a new instance of this type.
        /// </summary>
        internal DisplayDetection_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<DisplayDetection, Value_DisplayDetection> currentValue, out Secured<DisplayDetection, Value_DisplayDetection> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Creates a deep-copy of the input cousins.
        /// </summary>
        internal DisplayDetection_Control(DisplayDetection_Control cousin, out Secured<DisplayDetection, Value_DisplayDetection> currentValue, out Secured<DisplayDetection, Value_DisplayDetection> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Implements the deep-copy interface of the base class so that it can perform a correct clone of the stored value.
        /// </summary>
        internal DisplayDetection_Control(DisplayDetection_Control old)
            : base(old)
        {
        }

        protected override bool Validate(DisplayDetection value)
        {
            return Value_DisplayDetection.TryValidate(value);
        }
    }
    #endregion

    #region DisplayDetection_Feature
    /// <summary>
    /// Defines a feature provides immutable and writable property controls,
    /// which are used in features and settings.
    /// </summary>
    [System.Serializable]
    public sealed class DisplayDetection_Feature : Feature
    {
        public readonly DisplayDetection_Control Control;

        public static readonly string MyName = "DisplayDetection";

        /// <summary>
        /// Initializes a new instance of this type.
        /// </summary>
        internal DisplayDetection_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<DisplayDetection, Value_DisplayDetection> currentValue, out Secured<DisplayDetection, Value_DisplayDetection> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            this.Control = new DisplayDetection_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            // This feature has no immutable controls, so only Writeables is set.
            this.Writeables = new IWriteable[] { this.Control };
            // Display detection is held globally rather than per application.
            this.ProfileControlling_ = ProfileControllingOptions.Global;
        }

        /// <summary>
        /// Implements the deep-copy interface of the base class so that it can perform a correct clone of the stored feature value.
        /// </summary>
        internal DisplayDetection_Feature(DisplayDetection_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<DisplayDetection, Value_DisplayDetection> currentValue, out Secured<DisplayDetection, Value_DisplayDetection> defaultValue)
            : base(cousin, out usability)
        {
            this.Control = new DisplayDetection_Control(cousin.Control, out currentValue, out defaultValue);

            this.Writeables = new IWriteable[] { this.Control };
            this.ProfileControlling_ = ProfileControllingOptions.Global;
        }

        /// <summary>
        /// Implements the deep-copy interface of the base class so that it can perform a correct clone of the stored feature value.
        /// </summary>
        internal DisplayDetection_Feature(DisplayDetection_Feature old)
            : base(old)
        {
            this.Control = new DisplayDetection_Control(old.Control);

            this.Writeables = new IWriteable[] { this.Control };
            this.ProfileControlling_ = ProfileControllingOptions.Global;
        }
    }
    #endregion

    /// <summary>
    /// Contains all cached Display options.
    /// </summary>
    [System.Serializable]
    public sealed class DisplaysOptionsInfo
    {
        public readonly PanningMode_Feature PanningMode;
        public readonly DisplayDetection_Feature DisplayDetection;
        
        Feature[] Features_;
        /// <summary>
        /// Retrieves my features.
        /// </summary>
        public Feature[] Features { get { return this.Features_; } }

        /// <summary>
        /// Initializes this type with new instances of all of my features and hands out their secured values.
        /// </summary>
        public DisplaysOptionsInfo(Tracking hasChanges, Tracking hasUpdated, out Secured<PanningMode, Value_PanningMode> panningMode_Current, out Secured<PanningMode, Value_PanningMode> panningMode_Default, out Secured<DisplayDetection, Value_DisplayDetection> displayDetection_Current, out Secured<DisplayDetection, Value_DisplayDetection> displayDetection_Default, out Secured<Usability, Value_Usability> usabilityPanningMode, out Secured<Usability, Value_Usability> usabilityDisplayDetection)
        {
            this.PanningMode = new PanningMode_Feature(hasChanges, hasUpdated, out usabilityPanningMode, out panningMode_Current, out panningMode_Default);
            this.DisplayDetection = new DisplayDetection_Feature(hasChanges, hasUpdated, out usabilityDisplayDetection, out displayDetection_Current, out displayDetection_Default);
            // Features are listed with panning first, then display detection; both constructors
            // keep this order.
            this.Features_ = new Feature[] { this.PanningMode, this.DisplayDetection };
        }

        /// <summary>
        /// Initializes this type with a copy of all of my features and in particular my feature values.
        /// </summary>
        /// <param name="old">An instance to be used as the basis of this copy.</param>
        public DisplaysOptionsInfo(DisplaysOptionsInfo old)
        {
            // Each feature is copied with its own copy constructor, so the new info object shares
            // no features with the old one.
            this.PanningMode = new PanningMode_Feature(old.PanningMode);
            this.DisplayDetection = new DisplayDetection_Feature(old.DisplayDetection);

            this.Features_ = new Feature[] { this.PanningMode, this.DisplayDetection };
        }
    }
}
