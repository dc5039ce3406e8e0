using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// A class which defines an Integer value, which stores a Integer value, which can be changed. With an used mentioned step.
    /// This kind of property has a different validation scheme.
    /// </summary>
    [Serializable]
    public sealed class IntegerStepsProperty : Writeable<Int32, Value_int>
    {
        #region Constructors

        /// <summary>
        /// Limits are kept as read-only properties, so their current values are read at validation
        /// time, not when this object is built.
        /// </summary>
        private readonly IntegerImmutableProperty _Min;
        private readonly IntegerImmutableProperty _Max;
        private readonly IntegerImmutableProperty _Step;
        private readonly BooleanImmutableProperty _Adjustable;

        internal IntegerStepsProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<Int32, Value_int> currentValue, out Secured<Int32, Value_int> defaultValue
            , IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step, BooleanImmutableProperty adjustable, String myName)
            : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            _Min = min;
            _Max = max;
            _Step = step;
            _Adjustable = adjustable;
        }

        /// <summary>
        /// The limits are taken from the min, max, step and adjustable arguments
        /// rather than from cousin.
        /// </summary>
        internal IntegerStepsProperty(IntegerStepsProperty cousin, out Secured<Int32, Value_int> currentValue, out Secured<Int32, Value_int> defaultValue
            , IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step, BooleanImmutableProperty adjustable)
            : base(cousin, out currentValue, out defaultValue)
        {
            _Min = min;
            _Max = max;
            _Step = step;
            _Adjustable = adjustable;
        }
        internal IntegerStepsProperty(IntegerStepsProperty cousin, out Secured<Int32, Value_int> currentValue, out Secured<Int32, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            _Min = cousin._Min;
            _Max = cousin._Max;
            _Step = cousin._Step;
            _Adjustable = cousin._Adjustable;
        }

        //Clone constructor          
        //value constructor: constructor for when around the updateAll operation. 
        internal IntegerStepsProperty(IntegerStepsProperty old
            , IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step, BooleanImmutableProperty adjustable)
            : base(old)
        {
            _Min = min;
            _Max = max;
            _Step = step;
            _Adjustable = adjustable;
        }

        #endregion


        /// <summary>
        /// A step of zero accepts any value without checking the range.
        /// </summary>
        protected override Boolean Validate(Int32 value)
        {
            if (_Step.Current == 0)
            {
                return true;
            }
            // With a positive step the value must lie within the range and be a whole number of
            // steps above Min. Example: Min 0, Max 10, Step 2 accepts 4 and rejects 5.
            return (value >= _Min.Current) && 
                   (value <= _Max.Current)  && 
                   (0 < _Step.Current)  && 
                   ((value - Min) % _Step.Current == 0);
        }

        public Int32 Min
        {
            get { return _Min.Current; }
        }
        public Int32 Max
        {
            get { return _Max.Current; }
        }
        public Int32 Step
        {
            get { return _Step.Current; }
        }
        public Boolean Adjustable
        {
            get { return _Adjustable.Current; }
        }
    }//end class
}//end namespace
