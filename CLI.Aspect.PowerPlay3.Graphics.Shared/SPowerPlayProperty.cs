/*
 * Defines the power-play setting wrappers and the feature objects that group them. Two sealed
 * setting types extend the Writeable base for int and bool, and they differ only in the validation
 * rule each supplies. Four feature types build their settings in one of three constructor forms.
 * The first takes a name and shared Tracking objects. The second copies from a cousin and hands
 * fresh Secured holders back through out parameters. The third clones an existing instance. Every
 * constructor ends by filling the inherited Writeables array with a chosen subset of its settings.
 * SPowerPlayBatteryFeature adds two battery settings to SPowerPlayFeature and replaces the
 * Writeables array its base built.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared
{
    #region Property Setting

    /// <summary>
    /// Integer setting whose only addition to the Writeable base is the non-negative rule in
    /// Validate. Its three constructors forward their arguments unchanged to the matching base
    /// constructors, and the base fills the out parameters.
    /// </summary>
    [Serializable()]
    public sealed class SPowerPlayPropertySetting_Int : Writeable<int, Value_int>
    {
        // create a new one
        public SPowerPlayPropertySetting_Int(String name,
                                  Tracking hasChanges,
                                  Tracking hasUpdated,
                                  out Secured<int, Value_int> currentValue,
                                  out Secured<int, Value_int> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        // copy constructor
        public SPowerPlayPropertySetting_Int(SPowerPlayPropertySetting_Int cousin,
                                  out Secured<int, Value_int> currentValue,
                                  out Secured<int, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        // deep clone constructor
        public SPowerPlayPropertySetting_Int(SPowerPlayPropertySetting_Int old)
            : base(old)
        {
        }

        /// <summary>
        /// Ensure value is legal: negative values are rejected
        /// </summary>
        protected override bool Validate(int value)
        {
            // Zero is the smallest legal value, so 0 passes and -1 fails. There is no upper bound,
            // so int.MaxValue passes while int.MinValue fails.
            return value >= 0;
        }
    }

    /// <summary>
    /// Boolean counterpart of the integer setting, with the same three constructor forms. It
    /// delegates validation instead of applying a rule of its own.
    /// </summary>
    [Serializable()]
    public sealed class SPowerPlayPropertySetting_Bool : Writeable<bool, Value_bool>
    {
        // create a new one
        public SPowerPlayPropertySetting_Bool(String name,
                                        Tracking hasChanges,
                                        Tracking hasUpdated,
                                        out Secured<bool, Value_bool> currentValue,
                                        out Secured<bool, Value_bool> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        // copy constructor
        public SPowerPlayPropertySetting_Bool(SPowerPlayPropertySetting_Bool cousin,
                                        out Secured<bool, Value_bool> currentValue,
                                        out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        // deep clone constructor
        public SPowerPlayPropertySetting_Bool(SPowerPlayPropertySetting_Bool old_)
            : base(old_)
        {
        }

        /// <summary>
        /// value is validated by Value_bool
        /// </summary>
        protected override bool Validate(bool value)
        {
            // The outcome rests entirely on Value_bool.TryValidate, and this class adds no
            // condition for true or false.
            return Value_bool.TryValidate(value);
        }
    }
    #endregion Property Setting

    #region Feature Base Class

    /// <summary>
    /// SPowerPlayFeature which represent a single power play feature
    /// </summary>
    [Serializable()]
    public class SPowerPlayFeature : Feature
    {
        #region member

        /// <summary>
        /// PreferredSetting
        /// </summary>
        public SPowerPlayPropertySetting_Int PreferredSetting;
        /// <summary>
        /// ActiveSetting
        /// </summary>
        public SPowerPlayPropertySetting_Int ActiveSetting;
        /// <summary>
        /// ActivePowerSource
        /// </summary>
        public SPowerPlayPropertySetting_Bool ActivePowerSource;
        /// <summary>
        /// Enabled
        /// </summary>
        public SPowerPlayPropertySetting_Bool Enabled;
        /// <summary>
        /// NumOfStatesEnabled
        /// </summary>
        public SPowerPlayPropertySetting_Int NumOfStatesEnabled;
        #endregion member

        #region Constructors


        // default constructor
        public SPowerPlayFeature(String name,
                                    Tracking hasChanges,
                                    Tracking hasUpdated,

                                    out Secured<bool, Value_bool> enabled_C,
                                    out Secured<bool, Value_bool> enabled_D,

                                    out Secured<bool, Value_bool> activePowerSource_C,
                                    out Secured<bool, Value_bool> activePowerSource_D,

                                    out Secured<int, Value_int> numOfStatesEnabled_C,
                                    out Secured<int, Value_int> numOfStatesEnabled_D,

                                    out Secured<int, Value_int> preferredSliderPos_C,
                                    out Secured<int, Value_int> preferredSliderPos_D,

                                    out Secured<int, Value_int> activeSliderPos_C,
                                    out Secured<int, Value_int> activeSliderPos_D,

                                    out Secured<Usability, Value_Usability> usability)
            : base(name, hasChanges, hasUpdated, out usability)
        {
            // Each setting name is the feature name plus a fixed suffix, so a feature named "X"
            // gives "X Supported" here. The Enabled field therefore carries a name ending in
            // "Supported".
            Enabled = new SPowerPlayPropertySetting_Bool(name + " Supported", hasChanges, hasUpdated, out enabled_C, out enabled_D);
            // Every setting receives the same hasChanges and hasUpdated objects that were passed
            // to the base Feature constructor.
            ActivePowerSource = new SPowerPlayPropertySetting_Bool(name + " Active Power Source", hasChanges, hasUpdated, out activePowerSource_C, out activePowerSource_D);
            // Each out pair is handed straight to one setting constructor, so every out parameter
            // is assigned exactly once. C# requires this before the constructor can return.
            NumOfStatesEnabled = new SPowerPlayPropertySetting_Int(name + " Num of Power State Enabled", hasChanges, hasUpdated, out numOfStatesEnabled_C, out numOfStatesEnabled_D);

            // The preferredSliderPos and activeSliderPos pairs feed PreferredSetting and
            // ActiveSetting, so the parameter names do not match the field names. Callers must
            // keep the positional order the signature shows.
            PreferredSetting = new SPowerPlayPropertySetting_Int(name + " Preferred Setting", hasChanges, hasUpdated, out preferredSliderPos_C, out preferredSliderPos_D);
            // ActiveSetting is built like PreferredSetting, but it is not listed in Writeables
            // below.
            ActiveSetting = new SPowerPlayPropertySetting_Int(name + " Active Setting", hasChanges, hasUpdated, out activeSliderPos_C, out activeSliderPos_D);

            // Only PreferredSetting goes into Writeables, while Enabled, ActivePowerSource,
            // NumOfStatesEnabled and ActiveSetting are built but left out. A subclass that needs
            // more entries, such as the battery feature, must overwrite this array after this
            // constructor has run.
            Writeables = new IWriteable[] { PreferredSetting };
        }

        // copy constructor (deep copy)
        // must deep copy current value property and default value property
        public SPowerPlayFeature(SPowerPlayFeature cousin,
                                    out Secured<bool, Value_bool> enabled_C,
                                    out Secured<bool, Value_bool> enabled_D,

                                    out Secured<bool, Value_bool> activePowerSource_C,
                                    out Secured<bool, Value_bool> activePowerSource_D,

                                    out Secured<int, Value_int> numOfStatesEnabled_C,
                                    out Secured<int, Value_int> numOfStatesEnabled_D,

                                    out Secured<int, Value_int> preferredSliderPos_C,
                                    out Secured<int, Value_int> preferredSliderPos_D,

                                    out Secured<int, Value_int> activeSliderPos_C,
                                    out Secured<int, Value_int> activeSliderPos_D,

                                    out Secured<Usability, Value_Usability> usability)
            : base(cousin, out usability)
        {
            // Each setting is rebuilt from the cousin's matching setting through that setting's
            // copy constructor. The new instance's current and default holders come back through
            // the out pair, and no name or trackers are passed here.
            Enabled = new SPowerPlayPropertySetting_Bool(cousin.Enabled, out enabled_C, out enabled_D);
            // Same pattern for ActivePowerSource: the cousin's setting is the source, and the
            // fresh holder pair goes back to the caller.
            ActivePowerSource = new SPowerPlayPropertySetting_Bool(cousin.ActivePowerSource, out activePowerSource_C, out activePowerSource_D);
            // NumOfStatesEnabled is copied the same way, with the same non-negative rule as the
            // other int settings.
            NumOfStatesEnabled = new SPowerPlayPropertySetting_Int(cousin.NumOfStatesEnabled, out numOfStatesEnabled_C, out numOfStatesEnabled_D);

            // The preferredSliderPos pair receives the new PreferredSetting's holders, matching
            // the order used by the name-based constructor.
            PreferredSetting = new SPowerPlayPropertySetting_Int(cousin.PreferredSetting, out preferredSliderPos_C, out preferredSliderPos_D);
            // The activeSliderPos pair receives the new ActiveSetting's holders.
            ActiveSetting = new SPowerPlayPropertySetting_Int(cousin.ActiveSetting, out activeSliderPos_C, out activeSliderPos_D);

            // A new array is built so Writeables refers to this instance's PreferredSetting rather
            // than the cousin's.
            Writeables = new IWriteable[] { PreferredSetting };
        }

        // clone constructor
        public SPowerPlayFeature(SPowerPlayFeature old)
            : base(old)
        {
            // In the clone form, each setting is rebuilt through its single-argument constructor
            // and no Secured holders are handed back. Callers of this form get no direct handles
            // to the new values.
            Enabled = new SPowerPlayPropertySetting_Bool(old.Enabled);
            // ActivePowerSource is cloned from the old instance in the same way.
            ActivePowerSource = new SPowerPlayPropertySetting_Bool(old.ActivePowerSource);
            // NumOfStatesEnabled is cloned the same way.
            NumOfStatesEnabled = new SPowerPlayPropertySetting_Int(old.NumOfStatesEnabled);

            // PreferredSetting must be created before the Writeables assignment below, or the
            // array would hold null.
            PreferredSetting = new SPowerPlayPropertySetting_Int(old.PreferredSetting);
            // ActiveSetting is cloned last, and like the other two forms it stays out of
            // Writeables.
            ActiveSetting = new SPowerPlayPropertySetting_Int(old.ActiveSetting);

            // Same single-entry Writeables as the other two forms, pointing at the newly cloned
            // PreferredSetting.
            Writeables = new IWriteable[] { PreferredSetting };
        }


        #endregion Constructors
    }

    /// <summary>
    /// SPowerPlayEnableFeature which represent all power plays features enabled/disabled
    /// </summary>
    [Serializable()]
    public sealed class SPowerPlayEnableFeature : Feature
    {
        #region member

        /// <summary>
        /// The sole setting of this feature, named in lower case unlike the fields of the other
        /// feature types.
        /// </summary>
        public SPowerPlayPropertySetting_Bool enabled;

        #endregion member

        #region Constructors
        // default constructor
        public SPowerPlayEnableFeature(String name,
                                    Tracking hasChanges,
                                    Tracking hasUpdated,
                                    out Secured<bool, Value_bool> enabled_C,
                                    out Secured<bool, Value_bool> enabled_D,
                                    out Secured<Usability, Value_Usability> usability)


            : base(name, hasChanges, hasUpdated, out usability)
        {
            // Unlike the other features, this setting takes the feature name unchanged, with no
            // suffix appended. The feature and its setting therefore share one name.
            enabled = new SPowerPlayPropertySetting_Bool(name, hasChanges, hasUpdated, out enabled_C, out enabled_D);
            // The one setting is listed, so every setting this feature builds appears in
            // Writeables.
            Writeables = new IWriteable[] { enabled };
        }

        // copy constructor (deep copy)
        // must deep copy current value property and default value property
        public SPowerPlayEnableFeature(SPowerPlayEnableFeature cousin,
                                    out Secured<bool, Value_bool> enabled_C,
                                    out Secured<bool, Value_bool> enabled_D,
                                    out Secured<Usability, Value_Usability> usability)
            : base(cousin, out usability)
        {
            // The setting is rebuilt from the cousin's and its holders are returned through
            // enabled_C and enabled_D, which satisfies both out parameters.
            enabled = new SPowerPlayPropertySetting_Bool(cousin.enabled, out enabled_C, out enabled_D);
            // The array is rebuilt to hold this instance's setting, not the cousin's.
            Writeables = new IWriteable[] { enabled };
        }

        // clone constructor
        public SPowerPlayEnableFeature(SPowerPlayEnableFeature old)
            : base(old)
        {
            // The clone form returns no holders, matching the clone form of the other features.
            enabled = new SPowerPlayPropertySetting_Bool(old.enabled);
            // Writeables must be reassigned after the setting exists, or it would list null.
            Writeables = new IWriteable[] { enabled };

        }
        #endregion Constructors
    }

    /// <summary>
    /// SPowerPlayOptionsFeature which represent a single PowerPlay option that can be enabled or disabled
    /// </summary>
    [Serializable()]
    public sealed class SPowerPlayOptionsFeature : Feature
    {
        #region member

        /// <summary>
        /// OptionEnabled
        /// </summary>
        public SPowerPlayPropertySetting_Bool OptionEnabled;

        #endregion member

        #region Constructors

        // default constructor
        public SPowerPlayOptionsFeature(String name,
                                    Tracking hasChanges,
                                    Tracking hasUpdated,
                                    out Secured<bool, Value_bool> optionEnabled_C,
                                    out Secured<bool, Value_bool> optionEnabled_D,
                                    out Secured<Usability, Value_Usability> usability)
            : base(name, hasChanges, hasUpdated, out usability)
        {
            // The setting name is the feature name plus " Option Enabled", so a feature named "Y"
            // gives "Y Option Enabled".
            OptionEnabled = new SPowerPlayPropertySetting_Bool(name + " Option Enabled", hasChanges, hasUpdated, out optionEnabled_C, out optionEnabled_D);
            // The only setting is writeable, the same arrangement as SPowerPlayEnableFeature.
            Writeables = new IWriteable[] { OptionEnabled };
        }

        // copy constructor (deep copy)
        // must deep copy current value property and default value property
        public SPowerPlayOptionsFeature(SPowerPlayOptionsFeature cousin,
                                    out Secured<bool, Value_bool> optionEnabled_C,
                                    out Secured<bool, Value_bool> optionEnabled_D,
                                    out Secured<Usability, Value_Usability> usability)
            : base(cousin, out usability)
        {
            // The cousin's OptionEnabled is the source, and its fresh current and default holders
            // come back through the out pair.
            OptionEnabled = new SPowerPlayPropertySetting_Bool(cousin.OptionEnabled, out optionEnabled_C, out optionEnabled_D);
            // The new array points at this instance's OptionEnabled.
            Writeables = new IWriteable[] { OptionEnabled };
        }

        // clone constructor
        public SPowerPlayOptionsFeature(SPowerPlayOptionsFeature old)
            : base(old)
        {
            // The clone form hands no holders back to the caller.
            OptionEnabled = new SPowerPlayPropertySetting_Bool(old.OptionEnabled);
            // OptionEnabled is the single writeable entry, as in the other two forms.
            Writeables = new IWriteable[] { OptionEnabled };
        }
        #endregion Constructors
    }

    /// <summary>
    /// SPowerPlayBatteryFeature is a derived class of SPowerPlayFeature for Battery Power Threshold Capping feature
    /// </summary>
    [Serializable()]
    public sealed class SPowerPlayBatteryFeature : SPowerPlayFeature
    {
        #region member

        /// <summary>
        /// BatteryLevel
        /// </summary>
        public SPowerPlayPropertySetting_Int BatteryLevel;
        /// <summary>
        /// BatteryLevelThreshold
        /// </summary>
        public SPowerPlayPropertySetting_Int BatteryLevelThreshold;    

        #endregion member

        #region Constructors
        // default constructor
        public SPowerPlayBatteryFeature(String name,
                                    Tracking hasChanges,
                                    Tracking hasUpdated,

                                    out Secured<bool, Value_bool> enabled_C,
                                    out Secured<bool, Value_bool> enabled_D,

                                    out Secured<bool, Value_bool> activePowerSource_C,
                                    out Secured<bool, Value_bool> activePowerSource_D,

                                    out Secured<int, Value_int> numOfStatesEnabled_C,
                                    out Secured<int, Value_int> numOfStatesEnabled_D,

                                    out Secured<int, Value_int> preferredSliderPos_C,
                                    out Secured<int, Value_int> preferredSliderPos_D,

                                    out Secured<int, Value_int> activesliderPos_C,
                                    out Secured<int, Value_int> activesliderPos_D,

                                    out Secured<int, Value_int> BatteryLevel_C,
                                    out Secured<int, Value_int> BatteryLevel_D,

                                    out Secured<int, Value_int> BatteryLevelThreshold_C,
                                    out Secured<int, Value_int> BatteryLevelThreshold_D,

                                    out Secured<Usability, Value_Usability> usability)
            : base(name, hasChanges, hasUpdated, out enabled_C, out enabled_D, out activePowerSource_C, out activePowerSource_D, out numOfStatesEnabled_C, out numOfStatesEnabled_D, out preferredSliderPos_C, out preferredSliderPos_D, out activesliderPos_C, out activesliderPos_D, out usability)
        {

            // This runs after the full SPowerPlayFeature constructor has finished. By then the
            // five inherited settings exist, and the base has already set Writeables to hold only
            // PreferredSetting.
            BatteryLevel = new SPowerPlayPropertySetting_Int(name + " Battery Level", hasChanges, hasUpdated, out BatteryLevel_C, out BatteryLevel_D);
            // BatteryLevelThreshold shares the same trackers as the inherited settings and, as an
            // int setting, rejects negative values.
            BatteryLevelThreshold = new SPowerPlayPropertySetting_Int(name + " Battery Level Threshold", hasChanges, hasUpdated, out BatteryLevelThreshold_C, out BatteryLevelThreshold_D);

            // This replaces the base's one-entry array. PreferredSetting and BatteryLevelThreshold
            // are listed, while BatteryLevel is not. Without this line, BatteryLevelThreshold
            // would be missing, because the base array lists PreferredSetting alone.
            Writeables = new IWriteable[] { PreferredSetting, BatteryLevelThreshold };
        }

        // copy constructor (deep copy)
        // must deep copy current value property and default value property
        public SPowerPlayBatteryFeature(SPowerPlayBatteryFeature cousin,
                                    out Secured<bool, Value_bool> enabled_C,
                                    out Secured<bool, Value_bool> enabled_D,

                                    out Secured<bool, Value_bool> activePowerSource_C,
                                    out Secured<bool, Value_bool> activePowerSource_D,

                                    out Secured<int, Value_int> numOfStatesEnabled_C,
                                    out Secured<int, Value_int> numOfStatesEnabled_D,

                                    out Secured<int, Value_int> preferredSliderPos_C,
                                    out Secured<int, Value_int> preferredSliderPos_D,

                                    out Secured<int, Value_int> activeSliderPos_C,
                                    out Secured<int, Value_int> activeSliderPos_D,

                                    out Secured<int, Value_int> BatteryLevel_C,
                                    out Secured<int, Value_int> BatteryLevel_D,

                                    out Secured<int, Value_int> BatteryLevelThreshold_C,
                                    out Secured<int, Value_int> BatteryLevelThreshold_D,

                                    out Secured<Usability, Value_Usability> usability)

            : base(cousin, out enabled_C, out enabled_D, out activePowerSource_C, out activePowerSource_D, out numOfStatesEnabled_C, out numOfStatesEnabled_D, out preferredSliderPos_C, out preferredSliderPos_D, out activeSliderPos_C, out activeSliderPos_D, out usability)
        {
            // The base copy constructor has already filled the ten inherited out parameters and
            // usability. These two calls fill the remaining four.
            BatteryLevel = new SPowerPlayPropertySetting_Int(cousin.BatteryLevel, out BatteryLevel_C, out BatteryLevel_D);
            // BatteryLevelThreshold is copied from the cousin like every other setting.
            BatteryLevelThreshold = new SPowerPlayPropertySetting_Int(cousin.BatteryLevelThreshold, out BatteryLevelThreshold_C, out BatteryLevelThreshold_D);

            // The base's single-entry array is again replaced, so the copy lists the same two
            // settings as a newly built feature.
            Writeables = new IWriteable[] { PreferredSetting, BatteryLevelThreshold };
        }

        // clone constructor
        public SPowerPlayBatteryFeature(SPowerPlayBatteryFeature old)
            : base(old)
        {
            // The base clone constructor has already cloned the five inherited settings, and here
            // the two battery settings are cloned without returning holders.
            BatteryLevel = new SPowerPlayPropertySetting_Int(old.BatteryLevel);
            // This must run before the Writeables assignment below, which refers to
            // BatteryLevelThreshold.
            BatteryLevelThreshold = new SPowerPlayPropertySetting_Int(old.BatteryLevelThreshold);

            // This overrides the array the base clone constructor set, keeping the two-entry
            // layout consistent across all three forms.
            Writeables = new IWriteable[] { PreferredSetting, BatteryLevelThreshold };
        }


        #endregion Constructors
    }

    #endregion Feature Base Class
}
