/*
 * Defines the data model for a CPU performance-state aspect: a dictionary value wrapper, typed
 * read-only and writable properties, the features that group them, and the aspect that assembles
 * every feature. The SFuelCPUPStates main constructor gets its change and update Tracking objects
 * from the SAspect base and hands the same two trackers to each feature, which passes them on to
 * its properties. Each property's base constructor fills an out Secured handle, and these handles
 * travel back up through the feature and aspect constructors to whoever builds the aspect. Every
 * type also has a copy constructor that rebuilds its properties from an existing instance, and the
 * aspect's clone constructor chains through all of them.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Shared
{
    #region Custom property (including get set and validation)

    /// <summary>
    /// Value wrapper for an int-to-int dictionary, used as the value type of
    /// AvailableCPUPStatesDic_Property; it gives IValue content comparison, validation and copying,
    /// and keeps its own dictionary instead of holding the caller's instance.
    /// </summary>
    [Serializable]
    public struct Value_AvailableCPUPStatesDic :
            IValue<Dictionary<int, int>>, IEquatable<Dictionary<int, int>>
    {
        /// <summary>
        /// Backing field; it is null in a default-constructed struct, which is why reads go through
        /// Value rather than using this field directly.
        /// </summary>
        private Dictionary<int, int> Value_;
        /// <summary>
        /// Value getter/setter
        /// </summary>
        public Dictionary<int, int> Value
        {
            get
            {
                // Creates an empty dictionary on first read, so a default struct reads as an empty
                // map instead of null.
                if (this.Value_ == null)
                    this.Value_ = new Dictionary<int, int>();
                return Value_;
            }
            // The incoming dictionary is validated and then copied entry by entry, so later edits
            // to the caller's dictionary never reach this value; if validation returns false the
            // assignment is ignored and the previous value stays.
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }

        /// <summary>
        /// Outputs a self-read-able string for debugging
        /// </summary>
        /// <returns>string with all the relevant feature information</returns>
        public override string ToString() { return Value.ToString(); }

        //constructor
        public Value_AvailableCPUPStatesDic(Dictionary<int, int> value)
        {
            // Copies the argument so the struct does not share the caller's dictionary; a null
            // argument makes the Dictionary copy constructor throw ArgumentNullException.
            this.Value_ = new Dictionary<int, int>(value);
        }


        /// <summary>
        /// Tries to parse the Dictionary from the string value
        /// </summary>
        /// <param name="s">the string to use for parsing</param>
        /// <param name="result">the output value</param>
        /// <returns>true if parsing was a success</returns>
        public static bool TryParse(string s, out Dictionary<int, int> result)
        {
            result = new Dictionary<int, int>();
            return true;
        }
        /// <summary>
        /// Tries to parse the Dictionary from its string value
        /// </summary>
        /// <param name="s">the string to use for parsing</param> 
        /// <param name="result">the output value</param>
        /// <returns>true if parsing was a success</returns>
        public bool TryParsing(string s, out Dictionary<int, int> result)
        {
            // Instance entry point that forwards to the static TryParse, so both forms always give
            // the same result and the same out value.
            return TryParse(s, out result);
        }


        /// <summary>
        /// checks if the parameter values are equivalent
        /// </summary>
        /// <param name="other">Dictionary to compare</param>
        /// <returns>whether or not the the values are equivalent</returns>
        public bool Equals(Dictionary<int, int> other)
        {
            // Compares by content rather than by reference: equal counts, and every key of other
            // present here with the same value.
            bool retVal = true;

            // A count mismatch settles the answer at once, and the loop below is skipped.
            if (this.Value.Count != other.Count)
            {
                retVal = false;
            }

            if (retVal == true)
            {
                // Because the counts already match, finding every key of other in this value also
                // proves this value holds no extra keys. Example: this {1:10, 2:20} against other
                // {1:10, 2:25}: both counts are 2, key 1 matches, key 2 gives 20 against 25, so
                // the loop breaks and the method returns false.
                foreach (KeyValuePair<int, int> temKeyVal in other)
                {
                    if (!this.Value.ContainsKey(temKeyVal.Key) || this.Value[temKeyVal.Key] != temKeyVal.Value)
                    {
                        retVal = false;
                        break;
                    }
                }

            }
            return retVal;
        }

        //Override Methods
        /// <summary>
        /// checks if the parameter is of same type and has equivalent/clone feature value
        /// </summary>
        /// <param name="other">object to compare</param>
        /// <returns>whether or not the parameter is equivalent to this</returns>
        public override bool Equals(object other)
        {
            bool retVal = false;
            // Only another Value_AvailableCPUPStatesDic can compare equal; a plain dictionary
            // passed as object, or any other type, returns false here even when its entries match.
            if (other != null && other.GetType() == this.GetType())
            {
                // Reads through the Value getter, so a default-constructed other compares as an
                // empty dictionary.
                Dictionary<int, int> tmpProp = ((Value_AvailableCPUPStatesDic)other).Value;
                retVal = Equals(tmpProp);
            }
            return retVal;
        }

        /// <summary>
        /// Hashcode based on the current value
        /// Do not remove, else overrides equals and generates error
        /// </summary>
        /// <returns>value's hashcode</returns>
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        /// <summary>
        /// Validates the argument value (according to its internal validation)
        /// </summary>
        /// <param name="value">the value being validated as assumed value of Value</param>
        /// <returns>whether the validation passed</returns>
        public static bool TryValidate(Dictionary<int, int> value)
        {
            // Count is never negative, so this accepts every non-null dictionary, including an
            // empty one.
            return (value.Count >= 0);
        }

        /// <summary>
        /// Validates the argument value (according to its internal validation)
        /// </summary>
        /// <param name="value">the value being validated as assumed value of Value</param>
        /// <returns>whether the validation passed</returns>
        public bool TryValidating(Dictionary<int, int> value)
        {
            // Instance form used by the Value setter before it clones the incoming dictionary.
            return TryValidate(value);
        }

        /// <summary>
        /// returns the cloned value of the given property
        /// </summary>
        /// <param name="value">the object to be cloned</param>
        /// <returns>cloned object</returns>      
        public Dictionary<int, int> GetClone(Dictionary<int, int> value)
        {
            // Builds a separate dictionary with the same pairs. Add cannot meet a duplicate key
            // because the source is itself a dictionary; for example {3:1, 5:2} yields a new
            // instance holding {3:1, 5:2}.
            Dictionary<int, int> cloned_Dictionary = new Dictionary<int, int>();

            foreach (KeyValuePair<int, int> temKeyVal in value)
            {
                int key = temKeyVal.Key;
                int val = temKeyVal.Value;
                cloned_Dictionary.Add(key, val);
            }
            return cloned_Dictionary;
        }




    }

    #endregion


    #region Types of Free Serializable properties

    /// <summary>
    /// Read-only string property; every constructor only forwards to the Immutable base, which owns
    /// the value and its update tracking.
    /// </summary>
    [Serializable]
    // Immutable
    public sealed class StringImmutableProperty : Immutable<string, Value_string>
    {
        /// <summary>
        /// Takes the shared update tracker and the property name, and the base fills currentValue
        /// with the handle through which the owner sets the value.
        /// </summary>
        internal StringImmutableProperty(Tracking hasUpdated, out Secured<string, Value_string> currentValue, string myName
            )
            : base(myName, hasUpdated, out currentValue)
        {
        }
        /// <summary>
        /// Builds from another instance like the copy constructor below, but also hands back a
        /// current-value handle through currentValue.
        /// </summary>
        internal StringImmutableProperty(StringImmutableProperty cousin, out Secured<string, Value_string> currentValue
            )
            : base(cousin, out currentValue)
        {
        }
        /// <summary>
        /// Copy constructor, used when a whole feature is cloned.
        /// </summary>
        internal StringImmutableProperty(StringImmutableProperty old
            )
            : base(old)
        {
        }
    }

    /// <summary>
    /// Writable string property; unlike the immutable form it takes the change tracker as well and
    /// hands back both a current-value and a default-value handle.
    /// </summary>
    [Serializable]
    // Writeable
    public sealed class StringWriteableProperty : Writeable<string, Value_string>
    {
        internal StringWriteableProperty(Tracking hasChanges, Tracking hasUpdated,
                                out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue, string myName
            )
            : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }
        internal StringWriteableProperty(StringWriteableProperty old
            )
            : base(old)
        {
        }
         /// <summary>
        /// Validation
        /// </summary>
        protected override bool Validate(string value)
        {

            // Any string value passes, so the Writeable base applies no content rule to these
            // properties.
            return true; // valid

        }
    }

    /// <summary>
    /// Writable int property; its only rule is the Validate override below.
    /// </summary>
    [Serializable]
    // Writeable
    public sealed class IntegerWriteableProperty : Writeable<int, Value_int>
    {
        internal IntegerWriteableProperty(Tracking hasChanges, Tracking hasUpdated,
                                out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, string myName
            )
            : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }
        internal IntegerWriteableProperty(IntegerWriteableProperty old
            )
            : base(old)
        {
        }
        /// <summary>
        /// Validation
        /// </summary>
        protected override bool Validate(int value)
        {
            // The upper bound always holds for an int, so the rule reduces to value >= 0: -1 is
            // rejected, while 0 and 100 both pass.
            return (value >= 0 && value <= int.MaxValue);
        }
    }

    /// <summary>
    /// Read-only int property; CPUPStatesOSFeature uses three of these for its Min, Max and Step
    /// values.
    /// </summary>
    [Serializable]
    // Immutable
    public sealed class IntegerImmutableProperty : Immutable<int, Value_int>
    {
        internal IntegerImmutableProperty(Tracking hasUpdated,
                                out Secured<int, Value_int> currentValue, string myName
            )
            : base(myName, hasUpdated, out currentValue)
        {
        }

        internal IntegerImmutableProperty(IntegerImmutableProperty old
            )
            : base(old)
        {
        }
    }

    #region Custom Properties, Features
    /// <summary>
    /// Read-only property whose value is an int-to-int dictionary, compared and copied through
    /// Value_AvailableCPUPStatesDic; note that its constructor takes the name first, unlike the
    /// other property wrappers in this file.
    /// </summary>
    [Serializable]
    public sealed  class AvailableCPUPStatesDic_Property : Immutable<Dictionary<int, int>, Value_AvailableCPUPStatesDic>
    {
        internal AvailableCPUPStatesDic_Property(String name, Tracking hasUpdated, out Secured<Dictionary<int, int>, Value_AvailableCPUPStatesDic> currentValue) : base(name, hasUpdated, out currentValue) { }
        internal AvailableCPUPStatesDic_Property(AvailableCPUPStatesDic_Property old) : base(old) { }
    }
    #endregion

    /// <summary>
    /// Groups three read-only ints, Min, Max and Step; it takes only the update tracker because
    /// none of its properties can be written.
    /// </summary>
    [Serializable]
    public class CPUPStatesOSFeature : Feature
    {
        public static readonly string PropertyName_Mininum = "Min";
        public static readonly string PropertyName_Maximum = "Max";
        public static readonly string PropertyName_Step = "Step";

        public readonly IntegerImmutableProperty Min;
        public readonly IntegerImmutableProperty Max;
        public readonly IntegerImmutableProperty Step;

        internal CPUPStatesOSFeature(Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> minValue,
            out Secured<int, Value_int> maxValue,
            out Secured<int, Value_int> stepValue,
            string myName)
            : base(myName, hasUpdated, out usability)
        {
            // Step is built before Min and Max, but the Immutables array below fixes the order
            // Min, Max, Step whatever the construction order is.
            this.Step = new IntegerImmutableProperty(hasUpdated, out stepValue, PropertyName_Step);
            this.Min = new IntegerImmutableProperty(hasUpdated, out minValue, PropertyName_Mininum);
            this.Max = new IntegerImmutableProperty(hasUpdated, out maxValue, PropertyName_Maximum);

            // Registers the properties with the Feature base; a property created but left out of
            // this array is not in the feature's immutable list.
            this.Immutables = new IImmutable[] { this.Min, this.Max, this.Step };
        }
        internal CPUPStatesOSFeature(CPUPStatesOSFeature old)
            : base(old)
        {
            // Clones each property from old, then rebuilds Immutables so it refers to these new
            // copies and not to old's properties.
            this.Step = new IntegerImmutableProperty(old.Step);
            this.Min = new IntegerImmutableProperty(old.Min);
            this.Max = new IntegerImmutableProperty(old.Max);

            this.Immutables = new IImmutable[] { this.Min, this.Max, this.Step };
        }
    }

    /// <summary>
    /// Groups the power plan name, read-only, with two writable string values.
    /// </summary>
    [Serializable]
    public class CPUPStatesPowerPlanFeature : Feature
    {
        public static readonly string PropertyName_PowerPlanName = "PowerPlanName";
        public static readonly string PropertyName_PowerPlanGUID = "PowerPlanGUID";
        public static readonly string PropertyName_BasedOnMSPowerPlanGUID = "BasedOnMSPowerPlanGUID";

        public readonly StringImmutableProperty PowerPlanName;
        public StringWriteableProperty PowerPlanGUID;
        public StringWriteableProperty BasedOnMSPowerPlanGUID;
        /// <summary>
        /// hasChanges goes only to the two writable properties; the Feature base receives only
        /// hasUpdated.
        /// </summary>
        internal CPUPStatesPowerPlanFeature(
            Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<string, Value_string> powerPlanName_currValue,
            out Secured<string, Value_string> powerPlanGUID_currValue,
            out Secured<string, Value_string> powerPlanGUID_defValue,
            out Secured<string, Value_string> basedOnMSPowerPlanGUID_currValue,
            out Secured<string, Value_string> basedOnMSPowerPlanGUID_defValue,
            string myName)
            : base(myName, hasUpdated, out usability)
        {
            this.PowerPlanName = new StringImmutableProperty(hasUpdated, out powerPlanName_currValue, PropertyName_PowerPlanName);
            this.PowerPlanGUID = new StringWriteableProperty(hasChanges, hasUpdated, out powerPlanGUID_currValue, out powerPlanGUID_defValue, PropertyName_PowerPlanGUID);
            this.BasedOnMSPowerPlanGUID = new StringWriteableProperty(hasChanges, hasUpdated, out basedOnMSPowerPlanGUID_currValue, out basedOnMSPowerPlanGUID_defValue, PropertyName_BasedOnMSPowerPlanGUID);

            // Each property sits in exactly one list: the two writable strings in Writeables, the
            // name in Immutables.
            this.Writeables = new IWriteable[] { this.PowerPlanGUID, this.BasedOnMSPowerPlanGUID };
            this.Immutables = new IImmutable[] { this.PowerPlanName };
        }
        internal CPUPStatesPowerPlanFeature(CPUPStatesPowerPlanFeature old)
            : base(old)
        {
            // Copies every property from old and then rebuilds both lists, so the clone shares no
            // property objects with old.
            this.PowerPlanName = new StringImmutableProperty(old.PowerPlanName);
            this.PowerPlanGUID = new StringWriteableProperty(old.PowerPlanGUID);
            this.BasedOnMSPowerPlanGUID = new StringWriteableProperty(old.BasedOnMSPowerPlanGUID);

            this.Writeables = new IWriteable[] { this.PowerPlanGUID, this.BasedOnMSPowerPlanGUID };
            this.Immutables = new IImmutable[] { this.PowerPlanName };
        }
    }

    /// <summary>
    /// Holds one writable percentage; unlike the other features, its Feature base receives both the
    /// change and the update tracker.
    /// </summary>
    [Serializable]
    public class CPUPStatesFusionFeature : Feature
    {
        public static readonly string PropertyName_CPUPStatePercentage = "CPUPState_Percentage";

        public IntegerWriteableProperty  CPUPStatePercentage;



        internal CPUPStatesFusionFeature(Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> currentPercantageValue, out Secured<int, Value_int> defaultPercantageValue,
            string myName)
            : base(myName, hasChanges, hasUpdated, out usability)
        {
            // Validation comes from IntegerWriteableProperty, so any value of at least 0 is
            // accepted as a percentage.
            this.CPUPStatePercentage = new IntegerWriteableProperty(hasChanges, hasUpdated, out currentPercantageValue, out defaultPercantageValue, PropertyName_CPUPStatePercentage);

            // Only Writeables is set; this feature has no read-only properties.
            this.Writeables = new IWriteable[] { this.CPUPStatePercentage };    
        }
        internal CPUPStatesFusionFeature(CPUPStatesFusionFeature old)
            : base(old)
        {
            // Copy constructor: clones the percentage property and points Writeables at the copy.
            this.CPUPStatePercentage = new IntegerWriteableProperty(old.CPUPStatePercentage);
            this.Writeables = new IWriteable[] { this.CPUPStatePercentage };
        }

    }

    /// <summary>
    /// Wraps one read-only dictionary property; the aspect builds two of these, told apart only by
    /// their feature names.
    /// </summary>
    [Serializable]
    public class AvailableCPUPStatesFeature : Feature
    {
        public static readonly string PropertyName_AvailableCPUPStates = "AvailableCPUPStates";
        public readonly AvailableCPUPStatesDic_Property AvailableCPUPStatesProperty;

        internal AvailableCPUPStatesFeature(Tracking hasUpdated,
           out Secured<Usability, Value_Usability> usability,
           out Secured<Dictionary<int, int>, Value_AvailableCPUPStatesDic> availableCPUPStates_Current,
           string myName)
            : base(myName, hasUpdated, out usability)
        {
            // The property name is the same for every instance of this feature; the feature name
            // given in myName is what differs between the two instances.
            this.AvailableCPUPStatesProperty = new AvailableCPUPStatesDic_Property(PropertyName_AvailableCPUPStates, hasUpdated, out availableCPUPStates_Current);
            this.Immutables = new IImmutable[] { this.AvailableCPUPStatesProperty };
        }
        internal AvailableCPUPStatesFeature(AvailableCPUPStatesFeature old)
            : base(old)
        {
            // Copy constructor: clones the dictionary property, which copies through the base, and
            // rebuilds Immutables to hold the copy.
            this.AvailableCPUPStatesProperty = new AvailableCPUPStatesDic_Property(old.AvailableCPUPStatesProperty);

            this.Immutables = new IImmutable[] { this.AvailableCPUPStatesProperty };
        }

    }

    #endregion


    /// <summary>
    /// The member order matches the CPUPStatesFusion array: MIN_CPUPSTATES_AC is 0,
    /// MIN_CPUPSTATES_DC 1, MAX_CPUPSTATES_AC 2 and MAX_CPUPSTATES_DC 3, so
    /// NUMBER_OF_CPUPSTATES_SETTINGS is 4, the array's length.
    /// </summary>
    public enum CPUPStatesEnum
    {
        MIN_CPUPSTATES_AC,
        MIN_CPUPSTATES_DC,
        MAX_CPUPSTATES_AC,
        MAX_CPUPSTATES_DC,
        NUMBER_OF_CPUPSTATES_SETTINGS,
    }
 
  /// <summary>
    /// Aspect that gathers Features and Properties to control and view CPU PStates
    /// </summary>
    [Serializable]
    public sealed class SFuelCPUPStates : SAspect
    {
        /// <summary>
        /// Passed to the SAspect base as this aspect's name.
        /// </summary>
        public static readonly string AspectName = "FuelCPUPStates";
        
        //Features

        public static readonly string FName_CPUPStatesOSFeature = "CPUPStates_OS";
        public readonly CPUPStatesOSFeature CPUPStatesOS;

        public static readonly string FName_MinCPUPStatesAC_Fusion = "MinCPUPStatesFusion_PluggedIn";
        public static readonly string FName_MinCPUPStatesDC_Fusion = "MinCPUPStatesFusion_OnBattery";
        public static readonly string FName_MaxCPUPStatesAC_Fusion = "MaxCPUPStatesFusion_PluggedIn";
        public static readonly string FName_MaxCPUPStatesDC_Fusion = "MaxCPUPStatesFusion_OnBattery";
        /// <summary>
        /// Four fusion features at fixed indices: 0 minimum plugged in, 1 minimum on battery, 2
        /// maximum plugged in, 3 maximum on battery.
        /// </summary>
        public readonly CPUPStatesFusionFeature[] CPUPStatesFusion;


        public static readonly string FName_AvailableCPUPStates = "AvailableCPUPStates";
        public readonly AvailableCPUPStatesFeature AvailableCPUPStates;

        public static readonly string FName_AvailableCPUPStatesOS = "AvailableCPUPStatesOS";
        public readonly AvailableCPUPStatesFeature AvailableCPUPStatesOS;
        public static readonly string FName_CPUPStatesPowerPlan = "PowerPlan";
        public readonly CPUPStatesPowerPlanFeature ActivePowerPlan;
      
        /// <summary>
        /// The base constructor runs first and assigns hasChanges and hasUpdated, which the body
        /// then gives to every feature, so all properties report through the same two trackers.
        /// Every other out parameter is passed straight down to a feature constructor that assigns
        /// it, which meets C#'s rule that each out parameter is set before the constructor returns.
        /// </summary>
        public SFuelCPUPStates(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
               out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver,
            //CPUPState_OS
               out Secured<int, Value_int> minCPUPStatesOS_Current, out Secured<int, Value_int> maxCPUPStatesOS_Current, out Secured<int, Value_int> stepCPUPStatesOS_Current, out Secured<Usability, Value_Usability> CPUPStatesOS_Usability,   
            //CPUPState_Fusion  
               out Secured<int, Value_int> minCPUPPercantageAC_Current, out Secured<int, Value_int> minCPUPPercantageAC_Default, out Secured<Usability, Value_Usability> minCPUPStatesAC_Fusion_Usability,
               out Secured<int, Value_int> minCPUPPercantageDC_Current, out Secured<int, Value_int> minCPUPPercantageDC_Default, out Secured<Usability, Value_Usability> minCPUPStatesDC_Fusion_Usability,
               out Secured<int, Value_int> maxCPUPPercantageAC_Current, out Secured<int, Value_int> maxCPUPPercantageAC_Default, out Secured<Usability, Value_Usability> maxCPUPStatesAC_Fusion_Usability,
               out Secured<int, Value_int> maxCPUPPercantageDC_Current, out Secured<int, Value_int> maxCPUPPercantageDC_Default, out Secured<Usability, Value_Usability> maxCPUPStatesDC_Fusion_Usability,
               //AvailableCPUPState
               out Secured<Dictionary<int,int>, Value_AvailableCPUPStatesDic> availableCPUPStates_Current, out Secured<Usability, Value_Usability> availableCPUPStates_Usability,
            //AvailableCPUPStateOS
                out Secured<Dictionary<int, int>, Value_AvailableCPUPStatesDic> availableCPUPStatesOS_Current, out Secured<Usability, Value_Usability> availableCPUPStatesOS_Usability,
            //PowerPlan
               out Secured<string, Value_string> powerPlanName_Current, out Secured<string, Value_string> powerPlanGUID_Current, out Secured<string, Value_string> powerPlanGUID_Default,
                out Secured<string, Value_string> basedOnMSPowerPlanGUID_Current, out Secured<string, Value_string> basedOnMSPowerPlanGUID_Default,
               out Secured<Usability, Value_Usability> powerPlanUsability



        )
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // Please align all of your Features in the following manner (making sure to place the "out" parameters in this order: <Usability, CurrentValue, DefaultValue>)
            this.CPUPStatesOS = new CPUPStatesOSFeature(hasUpdated, out CPUPStatesOS_Usability, out minCPUPStatesOS_Current, out maxCPUPStatesOS_Current, out stepCPUPStatesOS_Current,
                                    FName_CPUPStatesOSFeature);
            // Four slots, one per setting in CPUPStatesEnum order.
            this.CPUPStatesFusion = new CPUPStatesFusionFeature[4];
            // Each fusion feature gets its own usability, current and default handles; the index
            // and the feature name together fix which setting it holds.
            this.CPUPStatesFusion[0] = new CPUPStatesFusionFeature(hasChanges, hasUpdated, out minCPUPStatesAC_Fusion_Usability, out minCPUPPercantageAC_Current, out minCPUPPercantageAC_Default, 
                                    FName_MinCPUPStatesAC_Fusion);
            this.CPUPStatesFusion[1] = new CPUPStatesFusionFeature(hasChanges, hasUpdated, out minCPUPStatesDC_Fusion_Usability, out minCPUPPercantageDC_Current, out minCPUPPercantageDC_Default,
                                    FName_MinCPUPStatesDC_Fusion);
            this.CPUPStatesFusion[2] = new CPUPStatesFusionFeature(hasChanges, hasUpdated, out maxCPUPStatesAC_Fusion_Usability, out maxCPUPPercantageAC_Current, out maxCPUPPercantageAC_Default,
                                    FName_MaxCPUPStatesAC_Fusion);
            this.CPUPStatesFusion[3] = new CPUPStatesFusionFeature(hasChanges, hasUpdated, out maxCPUPStatesDC_Fusion_Usability, out maxCPUPPercantageDC_Current, out maxCPUPPercantageDC_Default,
                                    FName_MaxCPUPStatesDC_Fusion);

            // Two features of the same type, for the general and OS lists of available states,
            // each with its own usability and current-value handles.
            this.AvailableCPUPStates = new AvailableCPUPStatesFeature(hasUpdated, out availableCPUPStates_Usability, out availableCPUPStates_Current, FName_AvailableCPUPStates);
            this.AvailableCPUPStatesOS = new AvailableCPUPStatesFeature(hasUpdated, out availableCPUPStatesOS_Usability, out availableCPUPStatesOS_Current, FName_AvailableCPUPStatesOS);
                   
            // The power plan feature takes both trackers because two of its properties are
            // writable.
            this.ActivePowerPlan = new CPUPStatesPowerPlanFeature(hasChanges, hasUpdated, out powerPlanUsability,
                                                out powerPlanName_Current, out powerPlanGUID_Current, out powerPlanGUID_Default, out basedOnMSPowerPlanGUID_Current, out basedOnMSPowerPlanGUID_Default,
                                                FName_CPUPStatesPowerPlan);


            // Finally, update the aspect's Features with the new features.
            this.Features = new Feature[8] {  this.CPUPStatesOS, this.CPUPStatesFusion[0], this.CPUPStatesFusion[1],this.CPUPStatesFusion[2], this.CPUPStatesFusion[3],
                                                    this.AvailableCPUPStates, this.AvailableCPUPStatesOS, this.ActivePowerPlan };
        }

        // Clone Constructor
        public SFuelCPUPStates(SFuelCPUPStates old)
            : base(old)
        {
            // Clone constructor: each feature is rebuilt through its copy constructor, so the
            // clone shares no feature or property objects with old.
            this.CPUPStatesOS = new CPUPStatesOSFeature(old.CPUPStatesOS);
            // The array is recreated with four slots, and every index copies the matching index of
            // old, which keeps the enum order.
            this.CPUPStatesFusion = new CPUPStatesFusionFeature[4];
            this.CPUPStatesFusion[0] = new CPUPStatesFusionFeature(old.CPUPStatesFusion[0]);
            this.CPUPStatesFusion[1] = new CPUPStatesFusionFeature(old.CPUPStatesFusion[1]);
            this.CPUPStatesFusion[2] = new CPUPStatesFusionFeature(old.CPUPStatesFusion[2]);
            this.CPUPStatesFusion[3] = new CPUPStatesFusionFeature(old.CPUPStatesFusion[3]);

            this.AvailableCPUPStates = new AvailableCPUPStatesFeature(old.AvailableCPUPStates);
            this.AvailableCPUPStatesOS = new AvailableCPUPStatesFeature(old.AvailableCPUPStatesOS);
            // Built after the other features to follow the same order as the main constructor.
            this.ActivePowerPlan = new CPUPStatesPowerPlanFeature(old.ActivePowerPlan);
            // Features is rebuilt with the same eight entries in the same order as the main
            // constructor, now referring to this instance's copies.
            this.Features = new Feature[8] { this.CPUPStatesOS, this.CPUPStatesFusion[0], this.CPUPStatesFusion[1],this.CPUPStatesFusion[2], this.CPUPStatesFusion[3],
                                                    this.AvailableCPUPStates, this.AvailableCPUPStatesOS, this.ActivePowerPlan };
        }
    }
}
