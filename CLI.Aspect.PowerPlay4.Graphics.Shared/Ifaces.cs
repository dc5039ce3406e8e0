/*
 * Defines typed value settings and the features that group them. Three writable settings wrap an
 * int or bool value on the Writeable base and each supplies its own Validate rule. A fourth
 * setting is a read-only int on the Immutable base. Feature classes hold several settings under a
 * shared name and list the writable ones in Writeables. Every type has three constructors: an EAX
 * style one built from a name and Tracking objects, an EBX style one built from a cousin, and a
 * copy constructor; the first two hand each value holder back to the caller through out
 * parameters.
 */
namespace VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    // Read-only int setting. Unlike the writable settings below, it takes a name and one Tracking
    // object, returns only a current-value holder through its out parameter, and overrides no
    // Validate, so it has no default holder and no range rule of its own.
    [Serializable]
    #region SPowerPlayPropertySetting_ImmutableInt
    public class SPowerPlayPropertySetting_ImmutableInt : Immutable<int, Value_int>
    {
        /// <summary>
        /// EAX style constructor.
        /// </summary>
        public SPowerPlayPropertySetting_ImmutableInt(
            string name,
            Tracking hasUpdated,
            out Secured<int, Value_int> currentValue)
            : base(name, hasUpdated, out currentValue)
        { }

        /// <summary>
        /// EBX style constructor.
        /// </summary>
        public SPowerPlayPropertySetting_ImmutableInt(
            SPowerPlayPropertySetting_ImmutableInt cousin,
            out Secured<int, Value_int> currentValue)
            : base(cousin, out currentValue)
        { }

        /// <summary>
        /// COPY constructor.
        /// </summary>
        public SPowerPlayPropertySetting_ImmutableInt(SPowerPlayPropertySetting_ImmutableInt old)
            : base(old)
        { }
    }
    #endregion

    // Writable int setting whose only rule of its own is non-negativity. The EAX style constructor
    // hands the caller both the current and default holders, while the EBX style one builds those
    // holders from a cousin setting.
    [Serializable]
    #region SPowerPlayPropertySetting_Int
    public sealed class SPowerPlayPropertySetting_Int : Writeable<int, Value_int>
    {
        /// <summary>
        /// EAX style constructor.
        /// </summary>
        public SPowerPlayPropertySetting_Int(
            string name,
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<int, Value_int> currentVal,
            out Secured<int, Value_int> defaultVal)
            : base(name, hasChanges, hasUpdated, out currentVal, out defaultVal)
        { }

        /// <summary>
        /// EBX style constructor.
        /// </summary>
        public SPowerPlayPropertySetting_Int(
            SPowerPlayPropertySetting_Int cousin,
            out Secured<int, Value_int> currentVal,
            out Secured<int, Value_int> defaultVal)
            : base(cousin, out currentVal, out defaultVal)
        { }

        /// <summary>
        /// COPY constructor.
        /// </summary>
        public SPowerPlayPropertySetting_Int(SPowerPlayPropertySetting_Int old)
            : base(old)
        { }

        /// <summary>
        /// Accepts a candidate int for this setting. The check is inclusive at zero, so 0 and 7
        /// pass while -1 and int.MinValue fail, and there is no upper limit.
        /// </summary>
        protected override bool
        Validate(int value)
        {
            return (value >= 0);
        }
    }
    #endregion

    // Writable bool setting with the same three constructor shapes as the int setting, but its
    // check is delegated to Value_bool rather than written here.
    [Serializable]
    #region SPowerPlayPropertySetting_Bool
    public sealed class SPowerPlayPropertySetting_Bool : Writeable<bool, Value_bool>
    {
        /// <summary>
        /// EAX style constructor.
        /// </summary>
        public SPowerPlayPropertySetting_Bool(
            string name,
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<bool, Value_bool> currentVal,
            out Secured<bool, Value_bool> defaultVal)
            : base(name, hasChanges, hasUpdated, out currentVal, out defaultVal)
        { }

        /// <summary>
        /// EBX style constructor.
        /// </summary>
        public SPowerPlayPropertySetting_Bool(
            SPowerPlayPropertySetting_Bool cousin,
            out Secured<bool, Value_bool> currentVal,
            out Secured<bool, Value_bool> defaultVal)
            : base(cousin, out currentVal, out defaultVal)
        { }

        /// <summary>
        /// COPY constructor.
        /// </summary>
        public SPowerPlayPropertySetting_Bool(SPowerPlayPropertySetting_Bool old)
            : base(old)
        { }

        /// <summary>
        /// Returns whatever Value_bool.TryValidate reports for the candidate, so any rule for bool
        /// values lives in that type, not in this setting.
        /// </summary>
        protected override bool
        Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }
    #endregion

    // Writable int setting bounded by a device range and a step. Besides the current and default
    // holders, it keeps three more holders for the minimum, maximum and step, which Validate and
    // the public getters read.
    [Serializable]
    #region SPowerPlayPropertyLevel_Control
    public sealed class SPowerPlayPropertyLevel_Control : Writeable<int, Value_int>
    {
        /// <summary>
        /// Each getter unwraps two levels, the holder's Value and then that value's Value, to yield
        /// a plain int; this class offers no way to set these three values after construction.
        /// </summary>
        public int Device_MAX_VALUE { get { return _device_MAX_VALUE.Value.Value; } }
        private Secured<int, Value_int> _device_MAX_VALUE;

        public int Device_MIN_VALUE { get { return _device_MIN_VALUE.Value.Value; } }
        private Secured<int, Value_int> _device_MIN_VALUE;

        public int Step { get { return _step.Value.Value; } }
        private Secured<int, Value_int> _step;

        /// <summary>
        /// EAX style constructor.
        /// </summary>
        public SPowerPlayPropertyLevel_Control(
            string name_,
            Tracking hasChanges_,
            Tracking hasUpdated_,
            out Secured<int, Value_int> CurrentValue_,
            out Secured<int, Value_int> DefaultValue_,
            out Secured<int, Value_int> deviceMinValue_,
            out Secured<int, Value_int> deviceMaxValue_,
            out Secured<int, Value_int> step_)
            : base(name_, hasChanges_, hasUpdated_, out CurrentValue_, out DefaultValue_)
        {
            // Each range holder is created from hasChanges_ alone, not hasUpdated_, and is
            // assigned to both the field and the caller's out parameter in one expression. This
            // class never writes a value into these holders, so the range comes from whoever holds
            // the out parameters.
            _device_MAX_VALUE = deviceMaxValue_ = new Secured<int, Value_int>(hasChanges_);
            _device_MIN_VALUE = deviceMinValue_ = new Secured<int, Value_int>(hasChanges_);
            _step = step_ = new Secured<int, Value_int>(hasChanges_);
        }

        /// <summary>
        /// EBX style constructor.
        /// </summary>
        public SPowerPlayPropertyLevel_Control(
            SPowerPlayPropertyLevel_Control cousin_,
            out Secured<int, Value_int> CurrentValue_,
            out Secured<int, Value_int> DefaultValue_,
            out Secured<int, Value_int> deviceMinValue_,
            out Secured<int, Value_int> deviceMaxValue_,
            out Secured<int, Value_int> step_)
            : base(cousin_, out CurrentValue_, out DefaultValue_)
        {
            // Takes the cousin's own min, max and step holders instead of creating new ones,
            // assigning each to both the field and the out parameter, so this instance validates
            // against whatever range those holders carry.
            _device_MAX_VALUE = deviceMaxValue_ = cousin_._device_MAX_VALUE;
            _device_MIN_VALUE = deviceMinValue_ = cousin_._device_MIN_VALUE;
            _step = step_ = cousin_._step;
        }

        /// <summary>
        /// COPY constructor.
        /// </summary>
        public SPowerPlayPropertyLevel_Control(SPowerPlayPropertyLevel_Control old_)
            : base(old_)
        {
            // Builds new holders from old_'s through Secured's constructor instead of reusing
            // old_'s, unlike the EBX style path, which reuses the cousin's holders.
            _device_MAX_VALUE = new Secured<int, Value_int>(old_._device_MAX_VALUE);
            _device_MIN_VALUE = new Secured<int, Value_int>(old_._device_MIN_VALUE);
            _step = new Secured<int, Value_int>(old_._step);
        }

        /// <summary>
        /// Inclusive range check against the device bounds. With a minimum of 0 and a maximum of
        /// 100, both 0 and 100 pass while -1 and 101 fail. The step is not consulted, so 33 passes
        /// even when the step is 10, and if the minimum exceeds the maximum no value passes.
        /// </summary>
        protected override bool
        Validate(int Source_)
        {
            // make sure the source value is within the device range.
            return (Device_MIN_VALUE <= Source_ && Source_ <= Device_MAX_VALUE);
        }
    }
    #endregion

    // Feature made of five settings, each named by adding a suffix to the feature name. It is not
    // sealed, and SPowerPlayBatteryFeature extends it with battery settings.
    [Serializable]
    #region SPowerPlayFeature
    public class SPowerPlayFeature : Feature
    {
        /// <summary>
        /// Of these five settings, the constructors below place only PreferredSetting in
        /// Writeables; the other four are held only as public fields.
        /// </summary>
        public SPowerPlayPropertySetting_Int PreferredText;
        public SPowerPlayPropertySetting_Int PreferredSetting;
        public SPowerPlayPropertySetting_Bool ActivePowerSource;
        public SPowerPlayPropertySetting_Bool Enabled;
        public SPowerPlayPropertySetting_Int NumOfStatesEnabled;

        /// <summary>
        /// EAX style constructor.
        /// </summary>
        public SPowerPlayFeature(
            string name,
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<bool, Value_bool> enabled_Current,
            out Secured<bool, Value_bool> enabled_Default,
            out Secured<bool, Value_bool> activePowerSource_Current,
            out Secured<bool, Value_bool> activePowerSource_Default,
            out Secured<int, Value_int> numOfStatesEnabled_Current,
            out Secured<int, Value_int> numOfStatesEnabled_Default,
            out Secured<int, Value_int> preferredTextIndex_Current,
            out Secured<int, Value_int> preferredTextIndex_Default,
            out Secured<int, Value_int> preferredSliderPos_Current,
            out Secured<int, Value_int> preferredSliderPos_Default,
            out Secured<Usability, Value_Usability> usability)
            : base(name, hasChanges, hasUpdated, out usability)
        {
            // Each setting name is the feature name plus a fixed suffix, so a feature named "X"
            // yields "X Supported" here and "X Preferred Setting" below; the out arguments receive
            // the holders each new setting creates.
            Enabled = new SPowerPlayPropertySetting_Bool(name + " Supported",
                hasChanges, hasUpdated, out enabled_Current, out enabled_Default);

            ActivePowerSource = new SPowerPlayPropertySetting_Bool(name + " Active Power Source",
                hasChanges, hasUpdated, out activePowerSource_Current, out activePowerSource_Default);

            NumOfStatesEnabled = new SPowerPlayPropertySetting_Int(name + " Num of Power State Enabled",
                hasChanges, hasUpdated, out numOfStatesEnabled_Current, out numOfStatesEnabled_Default);

            // PreferredSetting receives the preferredSliderPos holders and PreferredText the
            // preferredTextIndex holders, so the out parameter names differ from the fields they
            // feed.
            PreferredSetting = new SPowerPlayPropertySetting_Int(name + " Preferred Setting",
                hasChanges, hasUpdated, out preferredSliderPos_Current, out preferredSliderPos_Default);

            PreferredText = new SPowerPlayPropertySetting_Int(name + " Preferred Text",
                hasChanges, hasUpdated, out preferredTextIndex_Current, out preferredTextIndex_Default);

            // Writeables is filled only after every setting exists, and it lists just
            // PreferredSetting.
            Writeables = new IWriteable[] { PreferredSetting };
        }

        /// <summary>
        /// EBX style constructor.
        /// </summary>
        public SPowerPlayFeature(
            out Secured<bool, Value_bool> enabled_Current,
            out Secured<bool, Value_bool> enabled_Default,
            out Secured<bool, Value_bool> activePowerSource_Current,
            out Secured<bool, Value_bool> activePowerSource_Default,
            out Secured<int, Value_int> numOfStatesEnabled_Current,
            out Secured<int, Value_int> numOfStatesEnabled_Default,
            out Secured<int, Value_int> preferredTextIndex_Current,
            out Secured<int, Value_int> preferredTextIndex_Default,
            out Secured<int, Value_int> preferredSliderPos_Current,
            out Secured<int, Value_int> preferredSliderPos_Default,
            out Secured<Usability, Value_Usability> usability,
            SPowerPlayFeature cousin)
            : base(cousin, out usability)
        {
            // Each setting is rebuilt through its EBX style constructor from the matching setting
            // of cousin, which also fills the out holders. A null cousin fails no later than the
            // read of cousin.Enabled; note that cousin comes last in this parameter list.
            Enabled = new SPowerPlayPropertySetting_Bool(cousin.Enabled,
                out enabled_Current, out enabled_Default);

            ActivePowerSource = new SPowerPlayPropertySetting_Bool(cousin.ActivePowerSource,
                out activePowerSource_Current, out activePowerSource_Default);

            NumOfStatesEnabled = new SPowerPlayPropertySetting_Int(cousin.NumOfStatesEnabled,
                out numOfStatesEnabled_Current, out numOfStatesEnabled_Default);

            PreferredSetting = new SPowerPlayPropertySetting_Int(cousin.PreferredSetting,
                out preferredSliderPos_Current, out preferredSliderPos_Default);

            PreferredText = new SPowerPlayPropertySetting_Int(cousin.PreferredText,
                out preferredTextIndex_Current, out preferredTextIndex_Default);

            Writeables = new IWriteable[] { PreferredSetting };
        }

        /// <summary>
        /// COPY constructor.
        /// </summary>
        public SPowerPlayFeature(SPowerPlayFeature old)
            : base(old)
        {
            // Each setting is rebuilt through its copy constructor from old's setting, so this
            // instance holds new setting objects rather than old's references.
            Enabled = new SPowerPlayPropertySetting_Bool(old.Enabled);
            ActivePowerSource = new SPowerPlayPropertySetting_Bool(old.ActivePowerSource);
            NumOfStatesEnabled = new SPowerPlayPropertySetting_Int(old.NumOfStatesEnabled);
            PreferredSetting = new SPowerPlayPropertySetting_Int(old.PreferredSetting);
            PreferredText = new SPowerPlayPropertySetting_Int(old.PreferredText);

            // Writeables is rebuilt rather than copied so that it refers to this instance's
            // PreferredSetting, not the one held by old.
            Writeables = new IWriteable[] { PreferredSetting };
        }
    }
    #endregion

    // Feature holding a single bool setting. Unlike the other features, it names that setting with
    // the feature name itself, adding no suffix.
    [Serializable]
    #region SPowerPlayEnableFeature
    public sealed class SPowerPlayEnableFeature : Feature
    {
        public SPowerPlayPropertySetting_Bool enabled;

        /// <summary>
        /// EAX style constructor.
        /// </summary>
        public SPowerPlayEnableFeature(
            string name,
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<bool, Value_bool> enabled_Current,
            out Secured<bool, Value_bool> enabled_Default,
            out Secured<Usability, Value_Usability> usability)
            : base(name, hasChanges, hasUpdated, out usability)
        {
            enabled = new SPowerPlayPropertySetting_Bool(name,
                hasChanges, hasUpdated, out enabled_Current, out enabled_Default);

            // The one setting is also the only writable entry.
            Writeables = new IWriteable[] { enabled };
        }

        /// <summary>
        /// EBX style constructor.
        /// </summary>
        public SPowerPlayEnableFeature(
            SPowerPlayEnableFeature cousin,
            out Secured<bool, Value_bool> enabled_Current,
            out Secured<bool, Value_bool> enabled_Default,
            out Secured<Usability, Value_Usability> usability)
            : base(cousin, out usability)
        {
            // Here cousin comes first in the parameter list, whereas SPowerPlayFeature's EBX style
            // constructor takes it last.
            enabled = new SPowerPlayPropertySetting_Bool(cousin.enabled,
                out enabled_Current, out enabled_Default);

            Writeables = new IWriteable[] { enabled };
        }

        /// <summary>
        /// COPY constructor.
        /// </summary>
        public SPowerPlayEnableFeature(SPowerPlayEnableFeature old)
            : base(old)
        {
            enabled = new SPowerPlayPropertySetting_Bool(old.enabled);

            // As in the other copy constructors, Writeables is rebuilt around the new setting so
            // it does not point at old's.
            Writeables = new IWriteable[] { enabled };
        }
    }
    #endregion

    // Feature holding one bool setting, with the same structure as SPowerPlayEnableFeature but
    // with a suffixed setting name.
    [Serializable]
    #region SPowerPlayOptionsFeature
    public sealed class SPowerPlayOptionsFeature : Feature
    {
        public SPowerPlayPropertySetting_Bool OptionEnabled;

        /// <summary>
        /// EAX style constructor.
        /// </summary>
        public SPowerPlayOptionsFeature(
            string name,
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<bool, Value_bool> optionEnabled_Current,
            out Secured<bool, Value_bool> optionEnabled_Default,
            out Secured<Usability, Value_Usability> usability)
            : base(name, hasChanges, hasUpdated, out usability)
        {
            // For a feature named "X", the setting is named "X Option Enabled".
            OptionEnabled = new SPowerPlayPropertySetting_Bool(name + " Option Enabled",
                hasChanges, hasUpdated, out optionEnabled_Current, out optionEnabled_Default);

            Writeables = new IWriteable[] { OptionEnabled };
        }

        /// <summary>
        /// EBX style constructor.
        /// </summary>
        public SPowerPlayOptionsFeature(
            SPowerPlayOptionsFeature cousin,
            out Secured<bool, Value_bool> optionEnabled_Current,
            out Secured<bool, Value_bool> optionEnabled_Default,
            out Secured<Usability, Value_Usability> usability)
            : base(cousin, out usability)
        {
            OptionEnabled = new SPowerPlayPropertySetting_Bool(cousin.OptionEnabled,
                out optionEnabled_Current, out optionEnabled_Default);

            Writeables = new IWriteable[] { OptionEnabled };
        }

        /// <summary>
        /// COPY constructor.
        /// </summary>
        public SPowerPlayOptionsFeature(SPowerPlayOptionsFeature old)
            : base(old)
        {
            OptionEnabled = new SPowerPlayPropertySetting_Bool(old.OptionEnabled);

            Writeables = new IWriteable[] { OptionEnabled };
        }
    }
    #endregion

    // Extends SPowerPlayFeature with two more int settings. The base constructor runs first,
    // filling the five inherited settings and its one-entry Writeables, which this class then
    // replaces.
    [Serializable]
    #region SPowerPlayBatteryFeature
    public sealed class SPowerPlayBatteryFeature : SPowerPlayFeature
    {
        /// <summary>
        /// BatteryLevel is created and exposed but left out of Writeables, while
        /// BatteryLevelThreshold is included; both carry the non-negative rule of
        /// SPowerPlayPropertySetting_Int.
        /// </summary>
        public SPowerPlayPropertySetting_Int BatteryLevel;
        public SPowerPlayPropertySetting_Int BatteryLevelThreshold;

        /// <summary>
        /// EAX style constructor.
        /// </summary>
        public SPowerPlayBatteryFeature(
            string name,
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<bool, Value_bool> enabled_Current,
            out Secured<bool, Value_bool> enabled_Default,
            out Secured<bool, Value_bool> activePowerSource_Current,
            out Secured<bool, Value_bool> activePowerSource_Default,
            out Secured<int, Value_int> numOfStatesEnabled_Current,
            out Secured<int, Value_int> numOfStatesEnabled_Default,
            out Secured<int, Value_int> preferredTextIndex_Current,
            out Secured<int, Value_int> preferredTextIndex_Default,
            out Secured<int, Value_int> preferredSliderPos_Current,
            out Secured<int, Value_int> preferredSliderPos_Default,
            out Secured<int, Value_int> batteryLevel_Current,
            out Secured<int, Value_int> batteryLevel_Default,
            out Secured<int, Value_int> batteryLevelThreshold_Current,
            out Secured<int, Value_int> batteryLevelThreshold_Default,
            out Secured<Usability, Value_Usability> usability)
            : base(name, hasChanges, hasUpdated, out enabled_Current, out enabled_Default,
                  out activePowerSource_Current, out activePowerSource_Default,
                  out numOfStatesEnabled_Current, out numOfStatesEnabled_Default,
                  out preferredTextIndex_Current, out preferredTextIndex_Default,
                  out preferredSliderPos_Current, out preferredSliderPos_Default, out usability)
        {
            // The base settings already exist at this point, so only the two battery settings are
            // named here, for example "X Battery Level" and "X Battery Level Threshold".
            BatteryLevel = new SPowerPlayPropertySetting_Int(name + " Battery Level",
                hasChanges, hasUpdated, out batteryLevel_Current, out batteryLevel_Default);

            BatteryLevelThreshold = new SPowerPlayPropertySetting_Int(name + " Battery Level Threshold",
                hasChanges, hasUpdated, out batteryLevelThreshold_Current, out batteryLevelThreshold_Default);

            // Overwrites the base's Writeables with a two-entry array, PreferredSetting then
            // BatteryLevelThreshold; because the base constructor has already run, this array is
            // what remains.
            Writeables = new IWriteable[] { PreferredSetting, BatteryLevelThreshold };
        }

        /// <summary>
        /// EBX style constructor.
        /// </summary>
        public SPowerPlayBatteryFeature(
            out Secured<bool, Value_bool> enabled_Current,
            out Secured<bool, Value_bool> enabled_Default,
            out Secured<bool, Value_bool> activePowerSource_Current,
            out Secured<bool, Value_bool> activePowerSource_Default,
            out Secured<int, Value_int> numOfStatesEnabled_Current,
            out Secured<int, Value_int> numOfStatesEnabled_Default,
            out Secured<int, Value_int> preferredTextIndex_Current,
            out Secured<int, Value_int> preferredTextIndex_Default,
            out Secured<int, Value_int> preferredSliderPos_Current,
            out Secured<int, Value_int> preferredSliderPos_Default,
            out Secured<int, Value_int> batteryLevel_Current,
            out Secured<int, Value_int> batteryLevel_Default,
            out Secured<int, Value_int> batteryLevelThreshold_Current,
            out Secured<int, Value_int> batteryLevelThreshold_Default,
            out Secured<Usability, Value_Usability> usability,
            SPowerPlayBatteryFeature cousin)
            : base(out enabled_Current, out enabled_Default,
                  out activePowerSource_Current, out activePowerSource_Default,
                  out numOfStatesEnabled_Current, out numOfStatesEnabled_Default,
                  out preferredTextIndex_Current, out preferredTextIndex_Default,
                  out preferredSliderPos_Current, out preferredSliderPos_Default, out usability, cousin)
        {
            // cousin is passed to the base EBX style constructor for the five inherited settings
            // and is used here only for the two battery settings.
            BatteryLevel = new SPowerPlayPropertySetting_Int(cousin.BatteryLevel,
                out batteryLevel_Current, out batteryLevel_Default);

            BatteryLevelThreshold = new SPowerPlayPropertySetting_Int(cousin.BatteryLevelThreshold,
                out batteryLevelThreshold_Current, out batteryLevelThreshold_Default);

            Writeables = new IWriteable[] { PreferredSetting, BatteryLevelThreshold };
        }

        /// <summary>
        /// COPY constructor.
        /// </summary>
        public SPowerPlayBatteryFeature(SPowerPlayBatteryFeature old)
            : base(old)
        {
            // The base copy constructor has already copied the five inherited settings and set a
            // one-entry Writeables; these lines add the battery settings and then widen Writeables
            // to the same two entries as the other constructors.
            BatteryLevel = new SPowerPlayPropertySetting_Int(old.BatteryLevel);

            BatteryLevelThreshold = new SPowerPlayPropertySetting_Int(old.BatteryLevelThreshold);

            Writeables = new IWriteable[] { PreferredSetting, BatteryLevelThreshold };
        }
	}
	#endregion
}
