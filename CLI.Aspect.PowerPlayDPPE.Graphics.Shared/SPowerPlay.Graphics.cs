/*
 * Defines the setting types and feature groupings for a power-play graphics aspect: small wrappers
 * over the Immutable and Writeable bases for int, bool and string values, and Feature subclasses
 * that assemble them into Writeables and Immutables arrays. Each type has three constructors: a
 * name-based one that creates fresh Secured holders, a cousin-based one that builds from an
 * existing instance, and a one-argument form that builds from an old instance. The out parameters
 * return the Secured holders backing each value, so whoever constructs a feature receives every
 * holder its children use. Writeable types override Validate to decide which incoming values are
 * accepted.
 */
using System;
using System.Xml.Serialization;

using VELVIVEX;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared
{
    // Immutables
    #region Immutables
    [Serializable]
    public class SPowerPlayPropertySetting_ImmutableInt : Immutable<int, Value_int>
    {
        /// <summary>
        /// Takes only the hasUpdated tracking; the holder for the current value is produced by the
        /// base and returned through currentValue.
        /// </summary>
        public SPowerPlayPropertySetting_ImmutableInt(string name, Tracking hasUpdated,
                                                      out Secured<int, Value_int> currentValue)
            : base(name, hasUpdated, out currentValue)
        { }

        /// <summary>
        /// Builds from a cousin through the base's cousin form; the current-value holder the base
        /// produces is returned through currentValue.
        /// </summary>
        public SPowerPlayPropertySetting_ImmutableInt(SPowerPlayPropertySetting_ImmutableInt cousin,
                                                      out Secured<int, Value_int> currentValue)
            : base(cousin, out currentValue)
        { }

        /// <summary>
        /// Builds from an old instance and returns no holder to the caller.
        /// </summary>
        public SPowerPlayPropertySetting_ImmutableInt(SPowerPlayPropertySetting_ImmutableInt old)
            : base(old)
        { }
    }
    #endregion Immutables

    // Writeables
    #region Writeables
    [Serializable]
    public sealed class SPowerPlayPropertySetting_Int : Writeable<int, Value_int>
    {
        /// <summary>
        /// Reads the limit through two layers, the holder's Value and then that Value_int's Value;
        /// this is the upper bound Validate applies.
        /// </summary>
        public int MAX_VALUE { get { return _MAX_VALUE.Value.Value; } }

        /// <summary>
        /// The bound is not passed to the base, so this class keeps its own holder and hands it out
        /// through the maxValue out parameter.
        /// </summary>
        private Secured<int, Value_int> _MAX_VALUE;

        public SPowerPlayPropertySetting_Int(string name, Tracking hasChanges, Tracking hasUpdated,
                                             out Secured<int, Value_int> maxValue, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // The same new holder is both stored and returned, so whoever holds maxValue sets the
            // bound this instance validates against; it is created with hasChanges, not
            // hasUpdated.
            maxValue = _MAX_VALUE = new Secured<int, Value_int>(hasChanges);
        }

        public SPowerPlayPropertySetting_Int(SPowerPlayPropertySetting_Int cousin,
                                             out Secured<int, Value_int> maxValue, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Shares the cousin's holder instead of making a new one, so both instances read the
            // same bound holder.
            maxValue = _MAX_VALUE = cousin._MAX_VALUE;
        }

        public SPowerPlayPropertySetting_Int(SPowerPlayPropertySetting_Int old)
            : base(old)
        {
            // Unlike the cousin form, a distinct Secured object is built from the old one, and no
            // holder is returned.
            _MAX_VALUE = new Secured<int, Value_int>(old._MAX_VALUE);
        }

        protected override bool Validate(int value)
        {
            // Accepts 0 through the bound inclusive: with MAX_VALUE 5, values 0 and 5 pass while
            // -1 and 6 fail; with a negative bound no value passes.
            return (0 <= value) && (value <= _MAX_VALUE.Value.Value);
        }
    }
    #endregion Writeables

    // Immutables
    #region Immutables
    [Serializable]
    public sealed class SPowerPlayPropertySetting_ImmutableBool : Immutable<bool, Value_bool>
    {
        /// <summary>
        /// These constructors are internal, so only code in the same assembly can create this
        /// setting, unlike the public constructors of the int and string counterparts.
        /// </summary>
        internal SPowerPlayPropertySetting_ImmutableBool(string myName, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue)
            : base(myName, hasUpdated, out currentValue)
        { }

        internal SPowerPlayPropertySetting_ImmutableBool(SPowerPlayPropertySetting_ImmutableBool cousin, out Secured<bool, Value_bool> currentValue)
            : base(cousin, out currentValue)
        { }

        internal SPowerPlayPropertySetting_ImmutableBool(SPowerPlayPropertySetting_ImmutableBool old)
            : base(old)
        { }
    }
    #endregion Immutables

    // Writeables
    #region Writeables
    [Serializable]
    public sealed class SPowerPlayPropertySetting_Bool : Writeable<bool, Value_bool>
    {
        /// <summary>
        /// Returns holders for the current and default values; unlike the int setting there is no
        /// bound holder.
        /// </summary>
        public SPowerPlayPropertySetting_Bool(string name, Tracking hasChanges, Tracking hasUpdated,
                                              out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        public SPowerPlayPropertySetting_Bool(SPowerPlayPropertySetting_Bool cousin,
                                              out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        public SPowerPlayPropertySetting_Bool(SPowerPlayPropertySetting_Bool old)
            : base(old)
        { }

        protected override bool Validate(bool value)
        {
            // The check is delegated to Value_bool rather than bounded here.
            return Value_bool.TryValidate(value);
        }
    }
    #endregion Writeables

    // Immutables
    #region Immutables
    [Serializable]
    public sealed class SPowerPlayPropertySetting_String : Immutable<string, Value_string>
    {
        /// <summary>
        /// Strings have only this immutable form among these types; it is the child of
        /// SPowerPlayPowerPlanFeature.
        /// </summary>
        public SPowerPlayPropertySetting_String(string name, Tracking hasUpdated, out Secured<string, Value_string> currentValue)
            : base(name, hasUpdated, out currentValue)
        { }

        public SPowerPlayPropertySetting_String(SPowerPlayPropertySetting_String cousin, out Secured<string, Value_string> currentValue)
            : base(cousin, out currentValue)
        { }

        public SPowerPlayPropertySetting_String(SPowerPlayPropertySetting_String old)
            : base(old)
        { }
    }
    #endregion Immutables

    // Writeable
    #region Writeable
    [Serializable]
    public sealed class SPowerPlayPropertyLevel_Control : Writeable<int, Value_int>
    {
        /// <summary>
        /// The device bounds and step are held here beside the base's current and default values;
        /// each getter reads through holder.Value.Value.
        /// </summary>
        private Secured<int, Value_int> _device_MAX_VALUE;
        public int Device_MAX_VALUE { get { return _device_MAX_VALUE.Value.Value; } }

        private Secured<int, Value_int> _device_MIN_VALUE;
        public int Device_MIN_VALUE { get { return _device_MIN_VALUE.Value.Value; } }

        private Secured<int, Value_int> _step;
        public int Step { get { return _step.Value.Value; } }

        /// <summary>
        /// Out parameters come back in the order current, default, min, max, step; callers must
        /// keep that order, because all five are Secured&lt;int, Value_int&gt; and a swap would
        /// still compile.
        /// </summary>
        public SPowerPlayPropertyLevel_Control(string name_, Tracking hasChanges_, Tracking hasUpdated_,
                                               out Secured<int, Value_int> CurrentValue_, out Secured<int, Value_int> DefaultValue_,
                                               out Secured<int, Value_int> deviceMinValue_, out Secured<int, Value_int> deviceMaxValue_, out Secured<int, Value_int> step_)
            : base(name_, hasChanges_, hasUpdated_, out CurrentValue_, out DefaultValue_)
        {
            // Each holder is both stored and returned, and all three are created with hasChanges,
            // so the caller sets the bounds and step that Validate and the getters later read.
            _device_MAX_VALUE = deviceMaxValue_ = new Secured<int, Value_int>(hasChanges_);
            _device_MIN_VALUE = deviceMinValue_ = new Secured<int, Value_int>(hasChanges_);
            _step = step_ = new Secured<int, Value_int>(hasChanges_);
        }

        public SPowerPlayPropertyLevel_Control(SPowerPlayPropertyLevel_Control cousin_,
                                               out Secured<int, Value_int> CurrentValue_, out Secured<int, Value_int> DefaultValue_,
                                               out Secured<int, Value_int> deviceMinValue_, out Secured<int, Value_int> deviceMaxValue_, out Secured<int, Value_int> step_)
            : base(cousin_, out CurrentValue_, out DefaultValue_)
        {
            // The cousin's three holders are shared, not rebuilt.
            _device_MAX_VALUE = deviceMaxValue_ = cousin_._device_MAX_VALUE;
            _device_MIN_VALUE = deviceMinValue_ = cousin_._device_MIN_VALUE;
            _step = step_ = cousin_._step;
        }

        public SPowerPlayPropertyLevel_Control(SPowerPlayPropertyLevel_Control old_)
            : base(old_)
        {
            // Fresh Secured objects are built from the old ones, and none is returned to a caller.
            _device_MAX_VALUE = new Secured<int, Value_int>(old_._device_MAX_VALUE);
            _device_MIN_VALUE = new Secured<int, Value_int>(old_._device_MIN_VALUE);
            _step = new Secured<int, Value_int>(old_._step);
        }

        protected override bool Validate(int Source_)
        {
            // Inclusive range check: with min 10 and max 100, 10 and 100 pass while 9 and 101
            // fail; if min exceeds max every value fails. Only the two bounds are compared, and
            // Step plays no part here.
            return (Device_MIN_VALUE <= Source_) && (Source_ <= Device_MAX_VALUE);
        }
    }
    #endregion Writeable

    // Features
    #region Features
    [Serializable]
    public class SPowerPlayFeature : Feature
    {
        /// <summary>
        /// Enabled and PreferredSetting are the writeable children and go in Writeables; the
        /// readonly ActivePowerSource and NumOfStatesEnabled go in Immutables.
        /// </summary>
        public SPowerPlayPropertySetting_Int PreferredSetting;
        public readonly SPowerPlayPropertySetting_ImmutableBool ActivePowerSource;
        public SPowerPlayPropertySetting_Bool Enabled;
        public readonly SPowerPlayPropertySetting_ImmutableInt NumOfStatesEnabled;

        /// <summary>
        /// As the child constructor calls show, the _C holders receive the children's current
        /// values and the _D holders their defaults, while preferredSliderPos_Max becomes the
        /// preferred setting's bound.
        /// </summary>
        public SPowerPlayFeature(string name, Tracking hasChanges, Tracking hasUpdated,
                                 out Secured<bool, Value_bool> enabled_C, out Secured<bool, Value_bool> enabled_D,
                                 out Secured<bool, Value_bool> activePowerSource_C, out Secured<int, Value_int> numOfStatesEnabled_C,
                                 out Secured<int, Value_int> preferredSliderPos_Max, out Secured<int, Value_int> preferredSliderPos_C, out Secured<int, Value_int> preferredSliderPos_D,
                                 out Secured<Usability, Value_Usability> usability)
            : base(name, hasChanges, hasUpdated, out usability)
        {
            // Child names are the feature name plus a suffix, so a feature named "X" yields "X
            // Supported", "X Active Power Source" and so on; the Supported setting is the one
            // stored in Enabled.
            Enabled = new SPowerPlayPropertySetting_Bool(name + " Supported", hasChanges, hasUpdated, out enabled_C, out enabled_D);
            ActivePowerSource = new SPowerPlayPropertySetting_ImmutableBool(name + " Active Power Source", hasUpdated, out activePowerSource_C);
            NumOfStatesEnabled = new SPowerPlayPropertySetting_ImmutableInt(name + " Num of Power State Enabled", hasUpdated, out numOfStatesEnabled_C);
            // The arrays below are built only after all four children exist, because they capture
            // the fields' current references and would hold null if built earlier.
            PreferredSetting = new SPowerPlayPropertySetting_Int(name + " Preferred Setting", hasChanges, hasUpdated, out preferredSliderPos_Max, out preferredSliderPos_C, out preferredSliderPos_D);

            (Writeables = new IWriteable[] { Enabled, PreferredSetting }).Copy();

            (Immutables = new IImmutable[] { NumOfStatesEnabled, ActivePowerSource }).Copy();
        }

        /// <summary>
        /// Each child is built through its own cousin constructor, which returns that child's
        /// holders through the matching out parameters.
        /// </summary>
        public SPowerPlayFeature(SPowerPlayFeature cousin,
                                 out Secured<bool, Value_bool> enabled_C, out Secured<bool, Value_bool> enabled_D,
                                 out Secured<bool, Value_bool> activePowerSource_C, out Secured<int, Value_int> numOfStatesEnabled_C,
                                 out Secured<int, Value_int> preferredSliderPos_Max, out Secured<int, Value_int> preferredSliderPos_C, out Secured<int, Value_int> preferredSliderPos_D,
                                 out Secured<Usability, Value_Usability> usability)
            : base(cousin, out usability)
        {

            // Copy all one at a time
            Enabled = new SPowerPlayPropertySetting_Bool(cousin.Enabled, out enabled_C, out enabled_D);
            ActivePowerSource = new SPowerPlayPropertySetting_ImmutableBool(cousin.ActivePowerSource, out activePowerSource_C);
            NumOfStatesEnabled = new SPowerPlayPropertySetting_ImmutableInt(cousin.NumOfStatesEnabled, out numOfStatesEnabled_C);
            PreferredSetting = new SPowerPlayPropertySetting_Int(cousin.PreferredSetting, out preferredSliderPos_Max, out preferredSliderPos_C, out preferredSliderPos_D);

            (Writeables = new IWriteable[] { Enabled, PreferredSetting }).Copy();

            (Immutables = new IImmutable[] { NumOfStatesEnabled, ActivePowerSource }).Copy();
        }

        /// <summary>
        /// Every child is built through its one-argument form, so no holders are returned, and both
        /// arrays are rebuilt around the new children instead of reusing old's arrays.
        /// </summary>
        public SPowerPlayFeature(SPowerPlayFeature old)
            : base(old)
        {
            Enabled = new SPowerPlayPropertySetting_Bool(old.Enabled);
            ActivePowerSource = new SPowerPlayPropertySetting_ImmutableBool(old.ActivePowerSource);
            NumOfStatesEnabled = new SPowerPlayPropertySetting_ImmutableInt(old.NumOfStatesEnabled);
            PreferredSetting = new SPowerPlayPropertySetting_Int(old.PreferredSetting);

            (Writeables = new IWriteable[] { Enabled, PreferredSetting }).Copy();

            (Immutables = new IImmutable[] { NumOfStatesEnabled, ActivePowerSource }).Copy();
        }
    }
    #endregion Features

    // Features
    #region Features
    [Serializable]
    public sealed class SPowerPlayPowerPlanFeature : Feature
    {
        /// <summary>
        /// This is the only child: the feature has no Writeables, and its base is called with
        /// hasUpdated but no hasChanges tracking.
        /// </summary>
        public readonly SPowerPlayPropertySetting_String powerPlan;

        public SPowerPlayPowerPlanFeature(string name, Tracking hasUpdated,
                                          out Secured<string, Value_string> powerPlan_C,
                                 out Secured<Usability, Value_Usability> usability)
            : base(name, hasUpdated, out usability)
        {
            // The setting takes the feature's name unchanged, with no suffix.
            powerPlan = new SPowerPlayPropertySetting_String(name, hasUpdated, out powerPlan_C);
            (Immutables = new IImmutable[] { powerPlan }).Copy();
        }
        /// <summary>
        /// Here the cousin comes last in the parameter list, unlike the cousin constructor of
        /// SPowerPlayFeature.
        /// </summary>
        public SPowerPlayPowerPlanFeature(out Secured<string, Value_string> powerPlan_C,
                                          out Secured<Usability, Value_Usability> usability,
                                          SPowerPlayPowerPlanFeature cousin)
            : base(cousin, out usability)
        {
            powerPlan = new SPowerPlayPropertySetting_String(cousin.powerPlan, out powerPlan_C);
            (Immutables = new IImmutable[] { powerPlan }).Copy();
        }
        public SPowerPlayPowerPlanFeature(SPowerPlayPowerPlanFeature old)
            : base(old)
        {
            powerPlan = new SPowerPlayPropertySetting_String(old.powerPlan);
            (Immutables = new IImmutable[] { powerPlan }).Copy();
        }
    }
    #endregion Features

    #region Features
    /// <summary>
    /// Wraps a single writeable bool setting, named with the feature name as is, in Writeables;
    /// there are no Immutables.
    /// </summary>
    [Serializable]
    public sealed class SPowerPlayEnableFeature : Feature
    {
        public SPowerPlayPropertySetting_Bool enabled;

        public SPowerPlayEnableFeature(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> enabled_C, out Secured<bool, Value_bool> enabled_D,
                                 out Secured<Usability, Value_Usability> usability) :
            base(name, hasChanges, hasUpdated, out usability)
        {
            // Only the name-based constructor assigns ProfileOnly; the cousin and old forms don't
            // assign it in this class.
            ProfileControlling_ = ProfileControllingOptions.ProfileOnly;

            enabled = new SPowerPlayPropertySetting_Bool(name, hasChanges, hasUpdated, out enabled_C, out enabled_D);
            (Writeables = new IWriteable[] { enabled }).Copy();
        }

        /// <summary>
        /// As in the power plan feature, the cousin is the last parameter, after the holders it
        /// returns.
        /// </summary>
        public SPowerPlayEnableFeature(out Secured<bool, Value_bool> enabled_C, out Secured<bool, Value_bool> enabled_D,
                                 out Secured<Usability, Value_Usability> usability, SPowerPlayEnableFeature cousin) :
            base(cousin, out usability)
        {
            enabled = new SPowerPlayPropertySetting_Bool(cousin.enabled, out enabled_C, out enabled_D);
            (Writeables = new IWriteable[] { enabled }).Copy();
        }

        public SPowerPlayEnableFeature(SPowerPlayEnableFeature old) : base(old)
        {
            enabled = new SPowerPlayPropertySetting_Bool(old.enabled);
            (Writeables = new IWriteable[] { enabled }).Copy();
        }
    }
    #endregion Features

    // Features
    #region Features
    [Serializable]
    public sealed class SPowerPlayOptionsFeature : Feature
    {
        /// <summary>
        /// OptionEnabled and OptionLevel are writeable; OptionVersion is readonly and goes only in
        /// Immutables.
        /// </summary>
        public SPowerPlayPropertySetting_Bool OptionEnabled;
        public SPowerPlayPropertyLevel_Control OptionLevel;
        public readonly SPowerPlayPropertySetting_ImmutableInt OptionVersion;

        /// <summary>
        /// The level's out parameters are listed current, default, min, max, step, the same order
        /// as SPowerPlayPropertyLevel_Control takes them.
        /// </summary>
        public SPowerPlayOptionsFeature(string name, Tracking hasChanges, Tracking hasUpdated,
                                 out Secured<bool, Value_bool> optionEnabled_C, out Secured<bool, Value_bool> optionEnabled_D,
                                 out Secured<int, Value_int> optionVersion_C,
                                 out Secured<int, Value_int> optionLevel_C, out Secured<int, Value_int> optionLevel_D,
                                 out Secured<int, Value_int> optionLevel_Min, out Secured<int, Value_int> optionLevel_Max, out Secured<int, Value_int> optionLevel_Step,
                                 out Secured<Usability, Value_Usability> usability)
            : base(name, hasChanges, hasUpdated, out usability)
        {
            // Like SPowerPlayEnableFeature, only this name-based constructor assigns ProfileOnly.
            ProfileControlling_ = ProfileControllingOptions.ProfileOnly;

            OptionEnabled = new SPowerPlayPropertySetting_Bool(name + " Option Enabled", hasChanges, hasUpdated, out optionEnabled_C, out optionEnabled_D);
            // optionLevel_Min and optionLevel_Max are passed into the level control's min-then-max
            // slots, so the values the caller sets there become the bounds its Validate checks.
            OptionLevel = new SPowerPlayPropertyLevel_Control(name + " Option Level", hasChanges, hasUpdated, out optionLevel_C, out optionLevel_D, out optionLevel_Min, out optionLevel_Max, out optionLevel_Step);
            OptionVersion = new SPowerPlayPropertySetting_ImmutableInt(name + " Option Version", hasUpdated, out optionVersion_C);
            (Writeables = new IWriteable[] { OptionEnabled, OptionLevel }).Copy();
            (Immutables = new IImmutable[] { OptionVersion }).Copy();
        }

        public SPowerPlayOptionsFeature(out Secured<bool, Value_bool> optionEnabled_C, out Secured<bool, Value_bool> optionEnabled_D,
                                        out Secured<int, Value_int> optionVersion_C,
                                        out Secured<int, Value_int> optionLevel_C, out Secured<int, Value_int> optionLevel_D,
                                        out Secured<int, Value_int> optionLevel_Min, out Secured<int, Value_int> optionLevel_Max, out Secured<int, Value_int> optionLevel_Step,
                                        out Secured<Usability, Value_Usability> usability,
                                        SPowerPlayOptionsFeature cousin)
            : base(cousin, out usability)
        {
            OptionEnabled = new SPowerPlayPropertySetting_Bool(cousin.OptionEnabled, out optionEnabled_C, out optionEnabled_D);
            // Each child builds from its cousin counterpart, so OptionLevel shares the cousin's
            // bound and step holders.
            OptionLevel = new SPowerPlayPropertyLevel_Control(cousin.OptionLevel, out optionLevel_C, out optionLevel_D, out optionLevel_Min, out optionLevel_Max, out optionLevel_Step);
            OptionVersion = new SPowerPlayPropertySetting_ImmutableInt(cousin.OptionVersion, out optionVersion_C);
            (Writeables = new IWriteable[] { OptionEnabled, OptionLevel }).Copy();
            (Immutables = new IImmutable[] { OptionVersion }).Copy();
        }

        public SPowerPlayOptionsFeature(SPowerPlayOptionsFeature old)
            : base(old)
        {
            OptionEnabled = new SPowerPlayPropertySetting_Bool(old.OptionEnabled);
            // The level control's one-argument form builds its own bound and step holders from
            // those of old.
            OptionLevel = new SPowerPlayPropertyLevel_Control(old.OptionLevel);
            OptionVersion = new SPowerPlayPropertySetting_ImmutableInt(old.OptionVersion);
            (Writeables = new IWriteable[] { OptionEnabled, OptionLevel }).Copy();
            (Immutables = new IImmutable[] { OptionVersion }).Copy();
        }
    }
    #endregion Features
}
