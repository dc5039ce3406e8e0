/*
 * Defines an int writeable for image-quality settings. Besides current and default, it carries
 * four Secured holders for maximum, minimum, step and an adjustable flag. Fresh construction
 * starts these at 100, -100, 1 and false and hands them to the caller. The cousin constructor
 * takes the cousin's holders, and the copy constructor builds new holders from the old control's.
 * Validate accepts only values inside the inclusive minimum–maximum range.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
    /// <summary>
    /// Represents a writeable region meant for Type==int.
    /// Values must lie between the minimum and maximum value.
    /// </summary>
    [Serializable]
    public sealed class TVImageQuality_Control : Writeable<int, Value_int>
    {
        //Default Max Value, Min Value and Step level
        private Secured<int, Value_int> _TVMaxValue;
        private Secured<int, Value_int> _TVMinValue;

        private Secured<int, Value_int> _Step;

        // Determine whether a control is adjustable.
        private Secured<bool, Value_bool> _Adjustable;

        public int MaxValue { get { return _TVMaxValue.Value.Value; } }
        public int MinValue { get { return _TVMinValue.Value.Value; } }
        public int StepValue { get { return _Step.Value.Value; } }
        public bool Adjustable { get { return _Adjustable.Value.Value; } }

        public TVImageQuality_Control(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            out Secured<int, Value_int> maxValue, out Secured<int, Value_int> minValue,
            out Secured<int, Value_int> step, out Secured<bool, Value_bool> adjustable)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {

            // Each holder is created with the hasChanges tracker, stored, returned through its out
            // parameter and then given its starting value.
            _TVMaxValue = maxValue = new Secured<int, Value_int>(hasChanges);
            _TVMaxValue.SetValue(100);
            _TVMinValue = minValue = new Secured<int, Value_int>(hasChanges);
            _TVMinValue.SetValue(-100);
            _Step = step = new Secured<int, Value_int>(hasChanges);
            _Step.SetValue(1);
            _Adjustable = adjustable = new Secured<bool, Value_bool>(hasChanges);
            _Adjustable.SetValue(false);
        }

        public TVImageQuality_Control(TVImageQuality_Control cousin,
            out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            out Secured<int, Value_int> maxValue, out Secured<int, Value_int> minValue,
            out Secured<int, Value_int> step, out Secured<bool, Value_bool> adjustable)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Takes the cousin's four holders rather than creating new ones.
            _TVMaxValue = maxValue = cousin._TVMaxValue;
            _TVMinValue = minValue = cousin._TVMinValue;
            _Step = step = cousin._Step;
            _Adjustable = adjustable = cousin._Adjustable;
        }

        public TVImageQuality_Control(TVImageQuality_Control old)
            : base(old)
        {
            // Builds new holders from the old control's holders, unlike the cousin constructor.
            _TVMaxValue = new Secured<int, Value_int>(old._TVMaxValue);
            _TVMinValue = new Secured<int, Value_int>(old._TVMinValue);
            _Step = new Secured<int, Value_int>(old._Step);
            _Adjustable = new Secured<bool, Value_bool>(old._Adjustable);
        }

        protected override bool Validate(int Source)
        {
            // Both ends are inclusive, and step and the adjustable flag take no part in the check.
            // With the defaults, -100 and 100 pass, while -101 and 101 are rejected.
            return (_TVMinValue.Value.Value <= Source) && (Source <= _TVMaxValue.Value.Value); 
        }
    }
}
