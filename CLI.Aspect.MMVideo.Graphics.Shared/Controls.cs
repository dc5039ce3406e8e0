/*
 * Defines sealed, serializable setting controls for video graphics options, each built on
 * Writeable over a float, bool or int value type. Every class has three constructors: a fresh one
 * that takes a name and two Tracking objects, a cousin one that takes another instance, and a copy
 * one that takes an old instance. The first two forward out parameters to the base constructor,
 * which fills in the current and default Secured holders for the caller. Each class overrides
 * Validate. OverlayControl checks a float against its own inclusive range, and the others defer to
 * Value_int.TryValidate or Value_bool.TryValidate. Three int controls also hold minimum, maximum
 * and step as Secured objects that they share with the caller.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// A float control that stores its own minimum, maximum, step and adjustable flag as plain
    /// fields, and accepts only values inside the stored range.
    /// </summary>
    [Serializable]
    public sealed class OverlayControl : Writeable<float, Value_float>
    {
        /// <summary>
        /// Lower bound used by Validate. It starts at 0 in the fresh constructor, so MinValue must
        /// be set before negative values can pass.
        /// </summary>
        private float min;
        public float MinValue
        {
            get { return min; }
            set { this.min = value; }
        }

        /// <summary>
        /// Upper bound used by Validate. It also starts at 0, so with the defaults only 0 passes
        /// until MaxValue is raised.
        /// </summary>
        private float max;
        public float MaxValue
        {
            get { return max; }
            set { this.max = value; }
        }

        /// <summary>
        /// Stored and copied with the other range fields. Validate does not read it.
        /// </summary>
        private float step;
        public float Step
        {
            get { return this.step; }
            set { this.step = value; }
        }

        /// <summary>
        /// Starts true in the fresh constructor and is copied by the other two. Nothing in this
        /// class reads it.
        /// </summary>
        private bool adjustable;
        public bool Adjustable
        {
            get { return adjustable; }
            set { adjustable = value; }
        }

        /// <summary>
        /// Besides the base holders, the caller gets the initial range and flag through out floats
        /// and bools. These are value copies, so later MinValue, MaxValue, Step or Adjustable
        /// setter calls do not reach the caller's variables.
        /// </summary>
        public OverlayControl(out Secured<float, Value_float> currentValue, out Secured<float, Value_float> defaultValue,
            out float minValue, out float maxValue, out float step, out bool adjustable,
            Tracking hasChanges, Tracking hasUpdated, string nameOverlay)
            : base(nameOverlay, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // Each chained assignment stores the literal in the field and also writes it to the
            // out parameter, so both sides start from the same 0, 0, 0, true.
            this.min = minValue = 0f;
            this.max = maxValue = 0f;
            this.step = step = 0f;
            this.adjustable = adjustable = true;
        }

        /// <summary>
        /// Takes its range from another OverlayControl instead of from literals. The base receives
        /// the cousin and still produces fresh out holders for this caller.
        /// </summary>
        public OverlayControl(out Secured<float, Value_float> currentValue, out Secured<float, Value_float> defaultValue,
            out float minValue, out float maxValue, out float step, out bool adjustable,
            OverlayControl cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Copies the cousin's values at this moment. Because float and bool are value types,
            // later edits to either instance's range stay independent.
            this.min = minValue = cousin.min;
            this.max = maxValue = cousin.max;
            this.step = step = cousin.step;
            this.adjustable = adjustable = cousin.adjustable;
        }
        /// <summary>
        /// Copy constructor with no out parameters. It duplicates the four range fields, and the
        /// base handles the rest of the state.
        /// </summary>
        public OverlayControl(OverlayControl old)
            : base(old)
        {
            this.min = old.min;
            this.max = old.max;
            this.step = old.step;
            this.adjustable = old.adjustable;
        }

        /// <summary>
        /// The range is inclusive at both ends. With min 0 and max 10, 0 and 10 pass, 10.5 fails
        /// and -0.1 fails. NaN fails both comparisons and is rejected. The check uses only min and
        /// max.
        /// </summary>
        protected override bool Validate(float Source)
        {
            return (Source >= this.min && Source <= this.max);
        }
    }

    /// <summary>
    /// A bool control with no fields of its own. Its state lives entirely in the base and in the
    /// Secured holders the constructors hand out.
    /// </summary>
    [Serializable]
    public sealed class SApplicationDecide_Control : Writeable<bool, Value_bool>
    {
        /// <summary>
        /// The fresh constructor passes the name and both trackers to the base. The current and
        /// default holders come back through the out parameters.
        /// </summary>
        public SApplicationDecide_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue,
              Tracking hasChanges, Tracking hasUpdated, string nameControl) 
         : base(nameControl, hasChanges, hasUpdated, 
                out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Builds from an existing instance. The base receives the cousin and supplies new out
        /// holders for the caller.
        /// </summary>
        public SApplicationDecide_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, SApplicationDecide_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        public SApplicationDecide_Control(SApplicationDecide_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// Acceptance is left to Value_bool.TryValidate. No class-specific rule is added.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }

    /// <summary>
    /// Same shape as the other bool controls: its three constructors only forward to the base, and
    /// validation is the bool type's own check.
    /// </summary>
    [Serializable]
    public sealed class SWMVideoAcceleration_Control : Writeable<bool, Value_bool>
    {
        public SWMVideoAcceleration_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue,
            Tracking hasChanges, Tracking hasUpdated, string nameControl)
            : base(nameControl, hasChanges, hasUpdated,
                   out currentValue, out defaultValue)
        {
        }

        public SWMVideoAcceleration_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, SWMVideoAcceleration_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        /// <summary>
        /// The copy constructor has no out parameters, so the caller gets no handles to the
        /// holders.
        /// </summary>
        public SWMVideoAcceleration_Control(SWMVideoAcceleration_Control old)
            : base(old)
        {
        }

        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }

    /// <summary>
    /// Another bool control with no extra state. It differs from its siblings only in type name.
    /// </summary>
    [Serializable]
    public sealed class SPulldown_Control : Writeable<bool, Value_bool>
    {
        public SPulldown_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue,
            Tracking hasChanges, Tracking hasUpdated, string nameControl)
            : base(nameControl, hasChanges, hasUpdated,
                   out currentValue, out defaultValue)
        {
        }

        public SPulldown_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, SPulldown_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        public SPulldown_Control(SPulldown_Control old)
            : base(old)
        {
        }

        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }
    /// <summary>
    /// An int control without bounds of its own. Any value that Value_int.TryValidate accepts is
    /// allowed.
    /// </summary>
    [Serializable]
    public sealed class SDisplayMode_Control : Writeable<int, Value_int>
    {
        public SDisplayMode_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            Tracking hasChanges, Tracking hasUpdated, string nameControl)
            : base(nameControl, hasChanges, hasUpdated,
                   out currentValue, out defaultValue)
        {
        }

        public SDisplayMode_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, SDisplayMode_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        public SDisplayMode_Control(SDisplayMode_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// No range is checked here. Bounds, if any, come only from Value_int.TryValidate.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Value_int.TryValidate(value);
        }
    }
    /// <summary>
    /// An int control shaped like SDisplayMode_Control: no extra fields, and the same fresh, cousin
    /// and copy constructors.
    /// </summary>
    [Serializable]
    public sealed class STheaterSettings_Control : Writeable<int, Value_int>
    {
        public STheaterSettings_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            Tracking hasChanges, Tracking hasUpdated, string nameControl)
            : base(nameControl, hasChanges, hasUpdated,
                   out currentValue, out defaultValue)
        {
        }

        public STheaterSettings_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, STheaterSettings_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        public STheaterSettings_Control(STheaterSettings_Control old)
            : base(old)
        {
        }

        protected override bool Validate(int value)
        {
            return Value_int.TryValidate(value);
        }
    }
    /// <summary>
    /// An int control with the same plain layout. It is distinct from the bool
    /// SEnableDeinterlacing_Control that follows.
    /// </summary>
    [Serializable]
    public sealed class SDeinterlacing_Control : Writeable<int, Value_int>
    {
        public SDeinterlacing_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            Tracking hasChanges, Tracking hasUpdated, string nameControl)
            : base(nameControl, hasChanges, hasUpdated,
                   out currentValue, out defaultValue)
        {
        }

        public SDeinterlacing_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, SDeinterlacing_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        public SDeinterlacing_Control(SDeinterlacing_Control old)
            : base(old)
        {
        }

        protected override bool Validate(int value)
        {
            return Value_int.TryValidate(value);
        }
    }
    /// <summary>
    /// The bool control that pairs with the int SDeinterlacing_Control above. Each has its own
    /// holders and validation.
    /// </summary>
    [Serializable]
    public sealed class SEnableDeinterlacing_Control : Writeable<bool, Value_bool>
    {
        public SEnableDeinterlacing_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue,
            Tracking hasChanges, Tracking hasUpdated, string nameControl)
            : base(nameControl, hasChanges, hasUpdated,
                   out currentValue, out defaultValue)
        {
        }

        public SEnableDeinterlacing_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, SEnableDeinterlacing_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        public SEnableDeinterlacing_Control(SEnableDeinterlacing_Control old)
            : base(old)
        {
        }

        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }
    /// <summary>
    /// An int control that, unlike the plain int controls, also keeps minimum, maximum and step as
    /// Secured objects. The fresh constructor creates them and hands them to the caller, and the
    /// other constructors share them.
    /// </summary>
    [Serializable]
    public sealed class SEdgeEnhance_Control : Writeable<int, Value_int>
    {
        /// <summary>
        /// Starting values written into the three holders by the fresh constructor only: min 1, max
        /// 100, step 1.
        /// </summary>
        private const int EDGEENHANCE_MIN = 1;
        private const int EDGEENHANCE_MAX = 100;
        private const int EDGEENHANCE_STEP = 1;

        /// <summary>
        /// Null until a constructor runs. Every constructor assigns it, either to a new object or
        /// to the source instance's object.
        /// </summary>
        private Secured<int, Value_int> _EdgeEnhanceMAX = null;
        public Int32 EdgeEnhanceMAX
        {
            get
            {
                // Unwraps two levels of Value to reach the int. The result reflects the holder at
                // read time, including writes made through the caller's out reference.
                return _EdgeEnhanceMAX.Value.Value;
            }
        }
        private Secured<int, Value_int> _EdgeEnhanceMIN = null;
        public Int32 EdgeEnhanceMIN
        {
            get
            {
                return _EdgeEnhanceMIN.Value.Value;
            }
        }
        private Secured<int, Value_int> _EdgeEnhanceSTEP = null;
        public Int32 EdgeEnhanceSTEP
        {
            get
            {
                return _EdgeEnhanceSTEP.Value.Value;
            }
        }
        public SEdgeEnhance_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
                                   out Secured<int, Value_int> diEdgeMinValue, out Secured<int, Value_int> diEdgeMaxValue, out Secured<int, Value_int> diEdgeStep,
                                   Tracking hasChanges, Tracking hasUpdated, string nameControl)
            : base(nameControl, hasChanges, hasUpdated,
            out currentValue, out defaultValue)
        {
            // The same object goes into the field and the out parameter, and it is built with
            // hasChanges, the same tracker the base received. Any later SetValue through the
            // caller's reference is therefore what EdgeEnhanceMIN returns.
            _EdgeEnhanceMIN = diEdgeMinValue = new Secured<int, Value_int>(hasChanges);
            _EdgeEnhanceMIN.SetValue(EDGEENHANCE_MIN);
            // The holder is created before SetValue, and the out parameter already points at it,
            // so the caller sees 100 once this line pair finishes.
            _EdgeEnhanceMAX = diEdgeMaxValue = new Secured<int, Value_int>(hasChanges);
            _EdgeEnhanceMAX.SetValue(EDGEENHANCE_MAX);
            _EdgeEnhanceSTEP = diEdgeStep = new Secured<int, Value_int>(hasChanges);
            _EdgeEnhanceSTEP.SetValue(EDGEENHANCE_STEP);
        }
        /// <summary>
        /// Unlike OverlayControl's cousin constructor, this one shares the bound holders by
        /// reference rather than copying numbers.
        /// </summary>
        public SEdgeEnhance_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            out Secured<int, Value_int> diEdgeMinValue, out Secured<int, Value_int> diEdgeMaxValue, out Secured<int, Value_int> diEdgeStep,
            SEdgeEnhance_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Secured is a reference type here, since its fields start as null. The new control,
            // the cousin and the caller's out variables all point at one set of min, max and step
            // objects, so a change made through any of them shows in all.
            _EdgeEnhanceMIN = diEdgeMinValue = cousin._EdgeEnhanceMIN;
            _EdgeEnhanceMAX = diEdgeMaxValue = cousin._EdgeEnhanceMAX;
            _EdgeEnhanceSTEP = diEdgeStep = cousin._EdgeEnhanceSTEP;
        }
        /// <summary>
        /// Also shares the old instance's holders. Bounds set on one control remain visible on the
        /// copy.
        /// </summary>
        public SEdgeEnhance_Control(SEdgeEnhance_Control old)
            : base(old)
        {
            _EdgeEnhanceMIN = old._EdgeEnhanceMIN;
            _EdgeEnhanceMAX = old._EdgeEnhanceMAX;
            _EdgeEnhanceSTEP = old._EdgeEnhanceSTEP;
        }

        /// <summary>
        /// Acceptance rests on Value_int.TryValidate alone. The min, max and step holders are
        /// exposed to callers but not consulted here, so 0 or 150 pass if the type check allows
        /// them.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Value_int.TryValidate(value);
        }
    }
    /// <summary>
    /// The bool switch matching SEdgeEnhance_Control. It holds no bounds.
    /// </summary>
    [Serializable]
    public sealed class SEnableEdgeEnhance_Control : Writeable<bool, Value_bool>
    {
        public SEnableEdgeEnhance_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue,
            Tracking hasChanges, Tracking hasUpdated, string nameControl)
            : base(nameControl, hasChanges, hasUpdated,
                   out currentValue, out defaultValue)
        {
        }

        public SEnableEdgeEnhance_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, SEnableEdgeEnhance_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        public SEnableEdgeEnhance_Control(SEnableEdgeEnhance_Control old)
            : base(old)
        {
        }

        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }
    /// <summary>
    /// Same layout as SEdgeEnhance_Control, with its own constants and holders. Its fresh
    /// constructor creates three new Secured objects tied to hasChanges.
    /// </summary>
    [Serializable]
    public sealed class SDenoise_Control : Writeable<int, Value_int>
    {
        /// <summary>
        /// Written into the holders only on fresh construction: 1, 100 and 1. The cousin and copy
        /// constructors inherit whatever the source holders contain at that time.
        /// </summary>
        private const int DENOISE_MIN = 1;
        private const int DENOISE_MAX = 100;
        private const int DENOISE_STEP = 1;

        private Secured<int, Value_int> _DenoiseMAX = null;
        public Int32 DenoiseMAX
        {
            get
            {
                // Reads the shared holder. The value can differ from DENOISE_MAX after any caller
                // writes through the out reference.
                return _DenoiseMAX.Value.Value;
            }
        }
        private Secured<int, Value_int> _DenoiseMIN = null;
        public Int32 DenoiseMIN
        {
            get
            {
                return _DenoiseMIN.Value.Value;
            }
        }
        private Secured<int, Value_int> _DenoiseSTEP = null;
        public Int32 DenoiseSTEP
        {
            get
            {
                return _DenoiseSTEP.Value.Value;
            }
        }
        public SDenoise_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
                                   out Secured<int, Value_int> diDenoiseMinValue, out Secured<int, Value_int> diDenoiseMaxValue, out Secured<int, Value_int> diDenoiseStep,
                                   Tracking hasChanges, Tracking hasUpdated, string nameControl)
            : base(nameControl, hasChanges, hasUpdated,
            out currentValue, out defaultValue)
        {
            // Each holder is created, published to the caller through the out parameter, then set.
            // The field and the caller hold the same object.
            _DenoiseMIN = diDenoiseMinValue = new Secured<int, Value_int>(hasChanges);
            _DenoiseMIN.SetValue(DENOISE_MIN);
            _DenoiseMAX = diDenoiseMaxValue = new Secured<int, Value_int>(hasChanges);
            _DenoiseMAX.SetValue(DENOISE_MAX);
            _DenoiseSTEP = diDenoiseStep = new Secured<int, Value_int>(hasChanges);
            _DenoiseSTEP.SetValue(DENOISE_STEP);
        }
        public SDenoise_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            out Secured<int, Value_int> diDenoiseMinValue, out Secured<int, Value_int> diDenoiseMaxValue, out Secured<int, Value_int> diDenoiseStep,
            SDenoise_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Shares the cousin's three holders. No new Secured objects are made, so this
            // control's bounds cannot be changed independently.
            _DenoiseMIN = diDenoiseMinValue = cousin._DenoiseMIN;
            _DenoiseMAX = diDenoiseMaxValue = cousin._DenoiseMAX;
            _DenoiseSTEP = diDenoiseStep = cousin._DenoiseSTEP;
        }
        public SDenoise_Control(SDenoise_Control old)
            : base(old)
        {
            _DenoiseMIN = old._DenoiseMIN;
            _DenoiseMAX = old._DenoiseMAX;
            _DenoiseSTEP = old._DenoiseSTEP;
        }

        /// <summary>
        /// Only the int type check applies. DenoiseMIN and DenoiseMAX do not limit what passes.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Value_int.TryValidate(value);
        }
    }
    /// <summary>
    /// The bool switch matching SDenoise_Control, with no state beyond the base.
    /// </summary>
    [Serializable]
    public sealed class SEnableDenoise_Control : Writeable<bool, Value_bool>
    {
        public SEnableDenoise_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue,
            Tracking hasChanges, Tracking hasUpdated, string nameControl)
            : base(nameControl, hasChanges, hasUpdated,
                   out currentValue, out defaultValue)
        {
        }

        public SEnableDenoise_Control(out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, SEnableDenoise_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        public SEnableDenoise_Control(SEnableDenoise_Control old)
            : base(old)
        {
        }

        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }

    /// <summary>
    /// A third bounded int control, using generic val names. It follows the same create, share and
    /// copy rules as the edge enhance and denoise controls.
    /// </summary>
    [Serializable]
    public sealed class STrueWhite_Control : Writeable<int, Value_int>
    {
        private const int VAL_MIN = 1;
        private const int VAL_MAX = 100;
        private const int VAL_STEP = 1;

        /// <summary>
        /// A shared holder for the upper bound, set to VAL_MAX on fresh construction. The valMAX
        /// getter unwraps it.
        /// </summary>
        private Secured<int, Value_int> _valueMAX = null;
        public Int32 valMAX
        {
            get
            {
                return _valueMAX.Value.Value;
            }
        }
        private Secured<int, Value_int> _valueMIN = null;
        public Int32 valMIN
        {
            get
            {
                return _valueMIN.Value.Value;
            }
        }
        private Secured<int, Value_int> _valueSTEP = null;
        public Int32 valSTEP
        {
            get
            {
                return _valueSTEP.Value.Value;
            }
        }
        public STrueWhite_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
                                   out Secured<int, Value_int> trueWhiteMinValue,
                                   out Secured<int, Value_int> trueWhiteMaxValue,
                                   out Secured<int, Value_int> trueWhiteStep,
                                   Tracking hasChanges, Tracking hasUpdated, string nameControl)
            : base(nameControl, hasChanges, hasUpdated,
            out currentValue, out defaultValue)
        {
            // The three holders get the same tracker as the base, and their initial values are 1,
            // 100 and 1.
            _valueMIN = trueWhiteMinValue = new Secured<int, Value_int>(hasChanges);
            _valueMIN.SetValue(VAL_MIN);
            _valueMAX = trueWhiteMaxValue = new Secured<int, Value_int>(hasChanges);
            _valueMAX.SetValue(VAL_MAX);
            _valueSTEP = trueWhiteStep = new Secured<int, Value_int>(hasChanges);
            _valueSTEP.SetValue(VAL_STEP);
        }
        public STrueWhite_Control(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            out Secured<int, Value_int> trueWhiteMinValue,
            out Secured<int, Value_int> trueWhiteMaxValue,
            out Secured<int, Value_int> trueWhiteStep,
            STrueWhite_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Reference sharing again: updating trueWhiteMaxValue through the caller's out
            // variable changes valMAX on both this control and its cousin.
            _valueMIN = trueWhiteMinValue = cousin._valueMIN;
            _valueMAX = trueWhiteMaxValue = cousin._valueMAX;
            _valueSTEP = trueWhiteStep = cousin._valueSTEP;
        }
        public STrueWhite_Control(STrueWhite_Control old)
            : base(old)
        {
            // The copy keeps the old instance's holder objects rather than cloning them.
            _valueMIN = old._valueMIN;
            _valueMAX = old._valueMAX;
            _valueSTEP = old._valueSTEP;
        }

        /// <summary>
        /// Delegates to Value_int.TryValidate. The stored min and max are not applied here.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Value_int.TryValidate(value);
        }
    }
}
