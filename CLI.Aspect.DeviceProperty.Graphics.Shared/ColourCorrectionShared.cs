/*
 * Defines the colour-correction feature of a graphics device property: five integer controls (hue,
 * saturation, brightness, contrast, temperature) and one enumerated temperature-mode control.
 * Value_ColourTemperature wraps the ColourTemperature enum with parsing, validation and equality,
 * and TemperatureState_Control reuses its validation rule. Each control derives from Writeable and
 * receives the shared hasChanges and hasUpdated Tracking objects. The limit and capability holders
 * a control creates are handed back through out parameters so the caller can fill them in.
 * ColourCorrection_Feature builds all six controls and then lists them in Writeables, and its
 * three constructors mirror the controls' fresh, cousin and copy constructors.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    /// <summary>
    /// Value wrapper for ColourTemperature; a default instance holds the enum member whose
    /// underlying number is 0, which is also one of the two values validation accepts.
    /// </summary>
    [Serializable]
    public struct Value_ColourTemperature : IValue<ColourTemperature>, IEquatable<ColourTemperature>
    {
        /// <summary>
        /// Written only by the constructor and the Value setter, and the setter stores a value only
        /// after it passes TryValidate.
        /// </summary>
        private ColourTemperature Value_;

        /// <summary>
        /// Returns the enum member's name, e.g. "User".
        /// </summary>
        public override String ToString()
        {
            return (Value_.ToString());
        }

        /// <summary>
        /// Value_ is assigned first because a struct constructor must set every field before it can
        /// call the Value setter; if value then fails validation, the wrapper keeps EDID.
        /// </summary>
        public Value_ColourTemperature(ColourTemperature value)
        {
            Value_ = ColourTemperature.EDID;
            Value = value;
        }

        /// <summary>
        /// The setter drops invalid input silently: a value other than User or the underlying-0
        /// member leaves the old value in place and raises no error.
        /// </summary>
        public ColourTemperature Value
        {
            get
            {
                return (Value_);
            }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        /// <summary>
        /// Accepts either a bare name or a key=value pair, cut at the first '='. For example,
        /// "mode=user" becomes "user", which matches User.ToString() ignoring case, so result is
        /// User and the method returns true. "a=b=User" leaves "b=User" and fails. A null s throws
        /// inside the try, is caught, and gives false with result EDID.
        /// </summary>
        static public bool TryParse(
            String s,
            out ColourTemperature result)
        {
            // result must be assigned on every path because it is an out parameter; EDID is what
            // callers see on failure.
            result = ColourTemperature.EDID;

            try
            {
                Boolean didParse = false;
                ColourTemperature valueParsed = ColourTemperature.EDID;
                int initialEquals = s.IndexOf('=');

                s = (initialEquals < 0) ? s : s.Substring(initialEquals + 1);
                // The two checks are separate ifs, but the names differ, so at most one can match.
                if (String.Compare(ColourTemperature.EDID.ToString(), s, true) == 0)
                {
                    didParse = true;
                    valueParsed = ColourTemperature.EDID;
                }

                if (String.Compare(ColourTemperature.User.ToString(), s, true) == 0)
                {
                    didParse = true;
                    valueParsed = ColourTemperature.User;
                }

                if (didParse)
                {
                    result = valueParsed;
                    return (true);
                }
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// Instance wrapper over the static TryParse; it ignores this instance's own value.
        /// </summary>
        public bool TryParsing(
            String s,
            out ColourTemperature result)
        {
            return (TryParse(s, out result));
        }

        /// <summary>
        /// Compares the stored enum with a raw ColourTemperature, not with another wrapper.
        /// </summary>
        public bool Equals(ColourTemperature other)
        {
            return (Value_ == other);
        }

        /// <summary>
        /// Only another boxed Value_ColourTemperature can compare equal; a boxed ColourTemperature
        /// has a different runtime type and gives false even when the values match.
        /// </summary>
        public override bool Equals(object obj)
        {
            Boolean result = false;
            if (obj != null)
            {
                if (this.GetType() == obj.GetType())
                {
                    Value_ColourTemperature objColourTemperature = (Value_ColourTemperature)obj;
                    result = Equals(objColourTemperature.Value);
                }
            }
            return (result);
        }

        /// <summary>
        /// Uses the enum's underlying number, so wrappers that are equal under Equals(object) share
        /// a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return ((int)Value_);
        }

        /// <summary>
        /// Accepts the member whose underlying number is 0, and User; any other number cast to
        /// ColourTemperature is rejected. Both the Value setter and
        /// TemperatureState_Control.Validate rely on this rule.
        /// </summary>
        static public bool TryValidate(ColourTemperature value)
        {
            return (((int)value == 0) || (value == ColourTemperature.User));
        }

        public bool TryValidating(ColourTemperature value)
        {
            return (TryValidate(value));
        }

        /// <summary>
        /// Enums are value types, so returning the argument already gives an independent copy.
        /// </summary>
        public ColourTemperature GetClone(ColourTemperature value)
        {
            return (value);
        }
    }

    /// <summary>
    /// Control for the temperature mode. Besides the current and default values handled by
    /// Writeable, it holds three capability flags that start false and are exposed read-only; the
    /// owner changes them through the holders returned by the constructors.
    /// </summary>
    [Serializable]
    public sealed class TemperatureState_Control : Writeable<ColourTemperature, Value_ColourTemperature>
    {
        private Secured<bool, Value_bool> _TemperatureSupported;
        public bool TemperatureSupported
        {
            get
            {
                return (_TemperatureSupported.Value.Value);
            }
        }

        private Secured<bool, Value_bool> _EDIDSupported;
        public bool EDIDSupported
        {
            get
            {
                return (_EDIDSupported.Value.Value);
            }
        }

        private Secured<bool, Value_bool> _UserSupported;
        public bool UserSupported
        {
            get
            {
                return (_UserSupported.Value.Value);
            }
        }

        /// <summary>
        /// Always None here, whereas Device2ColourCorrection_Control takes this option as a
        /// constructor argument.
        /// </summary>
        public override ProfileControllingOptions ProfileControlling
        {
            get
            {
                return ProfileControllingOptions.None;
            }
        }

        /// <summary>
        /// Each flag holder is created with hasChanges, the same Tracking given to the base. It is
        /// assigned to both the private field and the out parameter, which is how the caller
        /// receives it, and all three start false.
        /// </summary>
        public TemperatureState_Control(
            String name,
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<ColourTemperature, Value_ColourTemperature> CurrentValue,
            out Secured<ColourTemperature, Value_ColourTemperature> DefaultValue,
            out Secured<bool, Value_bool> temperatureSupported,
            out Secured<bool, Value_bool> edidSupported,
            out Secured<bool, Value_bool> userSupported
            )
            : base(name, hasChanges, hasUpdated, out CurrentValue, out DefaultValue)
        {
            _TemperatureSupported = temperatureSupported = new Secured<bool, Value_bool>(hasChanges);
            _TemperatureSupported.SetValue(false);

            _EDIDSupported = edidSupported = new Secured<bool, Value_bool>(hasChanges);
            _EDIDSupported.SetValue(false);

            _UserSupported = userSupported = new Secured<bool, Value_bool>(hasChanges);
            _UserSupported.SetValue(false);
        }

        /// <summary>
        /// Takes the cousin's flag holders as they are instead of creating new ones, and returns
        /// them through the out parameters alongside the current and default holders that come from
        /// the base.
        /// </summary>
        public TemperatureState_Control(
            TemperatureState_Control cousin,
            out Secured<ColourTemperature, Value_ColourTemperature> CurrentValue,
            out Secured<ColourTemperature, Value_ColourTemperature> DefaultValue,
            out Secured<bool, Value_bool> temperatureSupported,
            out Secured<bool, Value_bool> edidSupported,
            out Secured<bool, Value_bool> userSupported
            )
            : base(cousin, out CurrentValue, out DefaultValue)
        {
            _TemperatureSupported = temperatureSupported = cousin._TemperatureSupported;
            _EDIDSupported = edidSupported = cousin._EDIDSupported;
            _UserSupported = userSupported = cousin._UserSupported;
        }

        /// <summary>
        /// Takes old's flag holders by plain assignment, without building new Secured instances
        /// from them.
        /// </summary>
        public TemperatureState_Control(
            TemperatureState_Control old
            )
            : base(old)
        {
            _TemperatureSupported = old._TemperatureSupported;
            _EDIDSupported = old._EDIDSupported;
            _UserSupported = old._UserSupported;
        }

        protected override bool Validate(ColourTemperature value)
        {
            return (Value_ColourTemperature.TryValidate(value));
        }
    }

    /// <summary>
    /// Integer control with a range, a step and an adjustable flag. Its limits start at -100 and
    /// 100, with step 1 and adjustable false; the caller sets real device limits through the
    /// returned holders, and Validate reads them each time it runs.
    /// </summary>
    [Serializable]
    public sealed class Device2ColourCorrection_Control : Writeable<int, Value_int>
    {
        private Secured<int, Value_int> _device2_MAX_VALUE;
        public int Device2_MAX_VALUE
        {
            get
            {
                return (_device2_MAX_VALUE.Value.Value);
            }
        }

        private Secured<int, Value_int> _device2_MIN_VALUE;
        public int Device2_MIN_VALUE
        {
            get
            {
                return (_device2_MIN_VALUE.Value.Value);
            }
        }

        private Secured<int, Value_int> _step;
        public int Step
        {
            get
            {
                return (_step.Value.Value);
            }
        }

        private Secured<bool, Value_bool> _adjustable;
        public bool Adjustable
        {
            get
            {
                return (_adjustable.Value.Value);
            }
        }

        /// <summary>
        /// Set by each constructor and returned by the ProfileControlling override.
        /// </summary>
        private ProfileControllingOptions ProfileControlling_;
        public override ProfileControllingOptions ProfileControlling
        {
            get
            {
                return ProfileControlling_;
            }
        }

        /// <summary>
        /// All four extra holders are created with hasChanges and assigned both to a field and to
        /// an out parameter for the caller; profileControlling is the only setting taken directly
        /// from the caller.
        /// </summary>
        public Device2ColourCorrection_Control(
            String name,
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<int, Value_int> CurrentValue,
            out Secured<int, Value_int> DefaultValue,
            out Secured<int, Value_int> device2MaxValue,
            out Secured<int, Value_int> device2MinValue,
            out Secured<int, Value_int> step,
            out Secured<bool, Value_bool> adjustable,
            ProfileControllingOptions profileControlling
            )
            : base(name, hasChanges, hasUpdated, out CurrentValue, out DefaultValue)
        {
            _device2_MAX_VALUE = device2MaxValue = new Secured<int, Value_int>(hasChanges);
            _device2_MAX_VALUE.SetValue(100);

            _device2_MIN_VALUE = device2MinValue = new Secured<int, Value_int>(hasChanges);
            _device2_MIN_VALUE.SetValue(-100);

            _step = step = new Secured<int, Value_int>(hasChanges);
            _step.SetValue(1);

            _adjustable = adjustable = new Secured<bool, Value_bool>(hasChanges);
            _adjustable.SetValue(false);

            ProfileControlling_ = profileControlling;
        }

        /// <summary>
        /// Reuses the cousin's limit, step and adjustable holders and its profile option, and
        /// passes them back out; current and default come from the base.
        /// </summary>
        public Device2ColourCorrection_Control(
            Device2ColourCorrection_Control cousin,
            out Secured<int, Value_int> CurrentValue,
            out Secured<int, Value_int> DefaultValue,
            out Secured<int, Value_int> device2MaxValue,
            out Secured<int, Value_int> device2MinValue,
            out Secured<int, Value_int> step,
            out Secured<bool, Value_bool> adjustable
            )
            : base(cousin, out CurrentValue, out DefaultValue)
        {
            _device2_MAX_VALUE = device2MaxValue = cousin._device2_MAX_VALUE;
            _device2_MIN_VALUE = device2MinValue = cousin._device2_MIN_VALUE;
            _step = step = cousin._step;
            _adjustable = adjustable = cousin._adjustable;
            ProfileControlling_ = cousin.ProfileControlling_;
        }

        /// <summary>
        /// Unlike the cousin constructor, this builds a new Secured from each of old's limit, step
        /// and adjustable holders, and copies the profile option.
        /// </summary>
        public Device2ColourCorrection_Control(
            Device2ColourCorrection_Control old
            )
            : base(old)
        {
            _device2_MAX_VALUE = new Secured<int, Value_int>(old._device2_MAX_VALUE);
            _device2_MIN_VALUE = new Secured<int, Value_int>(old._device2_MIN_VALUE);
            _step = new Secured<int, Value_int>(old._step);
            _adjustable = new Secured<bool, Value_bool>(old._adjustable);
            ProfileControlling_ = old.ProfileControlling_;
        }

        /// <summary>
        /// Inclusive range check against the current limits. With the initial -100..100, both -100
        /// and 100 pass and 101 fails. Step plays no part in the check.
        /// </summary>
        protected override bool Validate(int Source)
        {
            return ((Device2_MIN_VALUE <= Source) && (Source <= Device2_MAX_VALUE));
        }
    }

    /// <summary>
    /// Groups the six colour-correction controls under one Feature whose name is prefixed by the
    /// aspect name; each constructor sets the readonly control fields and then lists them in
    /// Writeables.
    /// </summary>
    [Serializable]
    public sealed class ColourCorrection_Feature : Feature
    {
        /// <summary>
        /// Appended to AspectName to form the feature name, e.g. "Display" gives
        /// "DisplayColourCorrection".
        /// </summary>
        public static readonly String MyName = "ColourCorrection";
        public static readonly String ColorName = "Color";
        public static readonly String AdjustmentsName = "Adjustments";

        public readonly Device2ColourCorrection_Control HueControl;
        public readonly Device2ColourCorrection_Control TemperatureControl;
        public readonly TemperatureState_Control TemperatureStateControl;
        public readonly Device2ColourCorrection_Control SaturationControl;
        public readonly Device2ColourCorrection_Control BrightnessControl;
        public readonly Device2ColourCorrection_Control ContrastControl;

        /// <summary>
        /// Each control gets its own name, but all of them share the hasChanges and hasUpdated
        /// Tracking objects also given to the base. Every holder a control creates flows out
        /// through the matching out parameter, six per integer control and five for the temperature
        /// state. All five integer controls get ProfileControllingOptions.None.
        /// </summary>
        public ColourCorrection_Feature(

            String AspectName,
            out Secured<int, Value_int> hue_CurrentValue,
            out Secured<int, Value_int> hue_DefaultValue,
            out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue,
            out Secured<int, Value_int> hue_Step,
            out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_CurrentValue,
            out Secured<int, Value_int> saturation_DefaultValue,
            out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue,
            out Secured<int, Value_int> saturation_Step,
            out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> brightness_CurrentValue,
            out Secured<int, Value_int> brightness_DefaultValue,
            out Secured<int, Value_int> brightness_MaxValue,
            out Secured<int, Value_int> brightness_MinValue,
            out Secured<int, Value_int> brightness_Step,
            out Secured<bool, Value_bool> brightness_Adjustable,
            out Secured<int, Value_int> contrast_CurrentValue,
            out Secured<int, Value_int> contrast_DefaultValue,
            out Secured<int, Value_int> contrast_MaxValue,
            out Secured<int, Value_int> contrast_MinValue,
            out Secured<int, Value_int> contrast_Step,
            out Secured<bool, Value_bool> contrast_Adjustable,
            out Secured<int, Value_int> temperature_CurrentValue,
            out Secured<int, Value_int> temperature_DefaultValue,
            out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue,
            out Secured<int, Value_int> temperature_Step,
            out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<ColourTemperature, Value_ColourTemperature> temperatureState_CurrentValue,
            out Secured<ColourTemperature, Value_ColourTemperature> temperatureState_DefaultValue,
            out Secured<bool, Value_bool> temperatureSupported,
            out Secured<bool, Value_bool> edidSupported,
            out Secured<bool, Value_bool> userSupported,
            out Secured<Usability, Value_Usability> usability,
            Tracking hasChanges,
            Tracking hasUpdated
            )
            : base(AspectName + MyName, hasChanges, hasUpdated, out usability)
        {
            HueControl = new Device2ColourCorrection_Control(
                "HueControl",
                hasChanges,
                hasUpdated,
                out hue_CurrentValue,
                out hue_DefaultValue,
                out hue_MaxValue,
                out hue_MinValue,
                out hue_Step,
                out hue_Adjustable,
                ProfileControllingOptions.None);

            SaturationControl = new Device2ColourCorrection_Control(
                "SaturationControl",
                hasChanges,
                hasUpdated,
                out saturation_CurrentValue,
                out saturation_DefaultValue,
                out saturation_MaxValue,
                out saturation_MinValue,
                out saturation_Step,
                out saturation_Adjustable,
                ProfileControllingOptions.None);

            BrightnessControl = new Device2ColourCorrection_Control(
                "BrightnessControl",
                hasChanges,
                hasUpdated,
                out brightness_CurrentValue,
                out brightness_DefaultValue,
                out brightness_MaxValue,
                out brightness_MinValue,
                out brightness_Step,
                out brightness_Adjustable,
                ProfileControllingOptions.None);

            ContrastControl = new Device2ColourCorrection_Control(
                "ContrastControl",
                hasChanges,
                hasUpdated,
                out contrast_CurrentValue,
                out contrast_DefaultValue,
                out contrast_MaxValue,
                out contrast_MinValue,
                out contrast_Step,
                out contrast_Adjustable,
                ProfileControllingOptions.None);

            TemperatureControl = new Device2ColourCorrection_Control(
                "TemperatureControl",
                hasChanges,
                hasUpdated,
                out temperature_CurrentValue,
                out temperature_DefaultValue,
                out temperature_MaxValue,
                out temperature_MinValue,
                out temperature_Step,
                out temperature_Adjustable,
                ProfileControllingOptions.None);

            TemperatureStateControl = new TemperatureState_Control(
                "TemperatureStateControl",
                hasChanges,
                hasUpdated,
                out temperatureState_CurrentValue,
                out temperatureState_DefaultValue,
                out temperatureSupported,
                out edidSupported,
                out userSupported
                );

            // Writeables is ordered Hue, Temperature, TemperatureState, Saturation, Brightness,
            // Contrast, which is not the construction order. Code that walks or indexes Writeables
            // sees this order, and the other two constructors repeat it.
            Writeables = new IWriteable[] { HueControl, TemperatureControl, TemperatureStateControl, SaturationControl, BrightnessControl, ContrastControl };
        }
        //--------------------------------------------------------------------------------------------------------
        public ColourCorrection_Feature(
             out Secured<int, Value_int> hue_CurrentValue,
             out Secured<int, Value_int> hue_DefaultValue,
             out Secured<int, Value_int> hue_MaxValue,
             out Secured<int, Value_int> hue_MinValue,
             out Secured<int, Value_int> hue_Step,
             out Secured<bool, Value_bool> hue_Adjustable,
             out Secured<int, Value_int> saturation_CurrentValue,
             out Secured<int, Value_int> saturation_DefaultValue,
             out Secured<int, Value_int> saturation_MaxValue,
             out Secured<int, Value_int> saturation_MinValue,
             out Secured<int, Value_int> saturation_Step,
             out Secured<bool, Value_bool> saturation_Adjustable,
             out Secured<int, Value_int> brightness_CurrentValue,
             out Secured<int, Value_int> brightness_DefaultValue,
             out Secured<int, Value_int> brightness_MaxValue,
             out Secured<int, Value_int> brightness_MinValue,
             out Secured<int, Value_int> brightness_Step,
             out Secured<bool, Value_bool> brightness_Adjustable,
             out Secured<int, Value_int> contrast_CurrentValue,
             out Secured<int, Value_int> contrast_DefaultValue,
             out Secured<int, Value_int> contrast_MaxValue,
             out Secured<int, Value_int> contrast_MinValue,
             out Secured<int, Value_int> contrast_Step,
             out Secured<bool, Value_bool> contrast_Adjustable,
             out Secured<int, Value_int> temperature_CurrentValue,
             out Secured<int, Value_int> temperature_DefaultValue,
             out Secured<int, Value_int> temperature_MaxValue,
             out Secured<int, Value_int> temperature_MinValue,
             out Secured<int, Value_int> temperature_Step,
             out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<ColourTemperature, Value_ColourTemperature> temperatureState_CurrentValue,
            out Secured<ColourTemperature, Value_ColourTemperature> temperatureState_DefaultValue,
            out Secured<bool, Value_bool> temperatureSupported,
            out Secured<bool, Value_bool> edidSupported,
            out Secured<bool, Value_bool> userSupported,
             out Secured<Usability, Value_Usability> usability,
             ColourCorrection_Feature cousin
            )
            : base(cousin, out usability)
        {
            HueControl = new Device2ColourCorrection_Control(cousin.HueControl,
                out hue_CurrentValue,
                out hue_DefaultValue,
                out hue_MaxValue,
                out hue_MinValue,
                out hue_Step,
                out hue_Adjustable);

            SaturationControl = new Device2ColourCorrection_Control(cousin.SaturationControl,
                out saturation_CurrentValue,
                out saturation_DefaultValue,
                out saturation_MaxValue,
                out saturation_MinValue,
                out saturation_Step,
                out saturation_Adjustable);

            BrightnessControl = new Device2ColourCorrection_Control(cousin.BrightnessControl,
                out brightness_CurrentValue,
                out brightness_DefaultValue,
                out brightness_MaxValue,
                out brightness_MinValue,
                out brightness_Step,
                out brightness_Adjustable
                );

            ContrastControl = new Device2ColourCorrection_Control(cousin.ContrastControl,
                out contrast_CurrentValue,
                out contrast_DefaultValue,
                out contrast_MaxValue,
                out contrast_MinValue,
                out contrast_Step,
                out contrast_Adjustable
                );

            TemperatureControl = new Device2ColourCorrection_Control(cousin.TemperatureControl,
                out temperature_CurrentValue,
                out temperature_DefaultValue,
                out temperature_MaxValue,
                out temperature_MinValue,
                out temperature_Step,
                out temperature_Adjustable
                );

            TemperatureStateControl = new TemperatureState_Control(
                 cousin.TemperatureStateControl,
            out temperatureState_CurrentValue,
            out temperatureState_DefaultValue,
            out temperatureSupported,
            out edidSupported,
            out userSupported
            );

            Writeables = new IWriteable[] { HueControl, TemperatureControl, TemperatureStateControl, SaturationControl, BrightnessControl, ContrastControl };
        }
        //--------------------------------------------------------------------------------------------------------
        public ColourCorrection_Feature(
            ColourCorrection_Feature old
            )
            : base(old)
        {
            // Each control is copied with its own copy constructor, so no out holders are produced
            // here.
            HueControl = new Device2ColourCorrection_Control(old.HueControl);
            TemperatureControl = new Device2ColourCorrection_Control(old.TemperatureControl);
            SaturationControl = new Device2ColourCorrection_Control(old.SaturationControl);
            BrightnessControl = new Device2ColourCorrection_Control(old.BrightnessControl);
            ContrastControl = new Device2ColourCorrection_Control(old.ContrastControl);
            TemperatureStateControl = new TemperatureState_Control(old.TemperatureStateControl);

            // Same Writeables order as the other two constructors.
            Writeables = new IWriteable[] { HueControl, TemperatureControl, TemperatureStateControl, SaturationControl, BrightnessControl, ContrastControl };
        }
    }
}
