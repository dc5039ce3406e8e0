using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// A class which defines a Float point 32 value, which stores a value of float, which can be changed.
    /// This kind of property has a different validation scheme.
    /// </summary>
    [Serializable]
    public sealed class FloatStepsProperty : Writeable<Single, Value_float>
    {
        #region Constructors

        private readonly FloatImmutableProperty _Min;
        private readonly FloatImmutableProperty _Max;
        private readonly FloatImmutableProperty _Step;
        private readonly BooleanImmutableProperty _Adjustable;

        internal FloatStepsProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<Single, Value_float> currentValue, out Secured<Single, Value_float> defaultValue
            , FloatImmutableProperty min, FloatImmutableProperty max, FloatImmutableProperty step, BooleanImmutableProperty adjustable, String myName)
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
        internal FloatStepsProperty(FloatStepsProperty cousin, out Secured<Single, Value_float> currentValue, out Secured<Single, Value_float> defaultValue
            , FloatImmutableProperty min, FloatImmutableProperty max, FloatImmutableProperty step, BooleanImmutableProperty adjustable)
            : base(cousin, out currentValue, out defaultValue)
        {
            _Min = min;
            _Max = max;
            _Step = step;
            _Adjustable = adjustable;
        }
        internal FloatStepsProperty(FloatStepsProperty cousin, out Secured<Single, Value_float> currentValue, out Secured<Single, Value_float> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            _Min = cousin._Min;
            _Max = cousin._Max;
            _Step = cousin._Step;
            _Adjustable = cousin._Adjustable;
        }

        //Clone constructor          
        //value constructor: constructor for when around the updateAll operation. 
        internal FloatStepsProperty(FloatStepsProperty old
            , FloatImmutableProperty min, FloatImmutableProperty max, FloatImmutableProperty step, BooleanImmutableProperty adjustable)
            : base(old)
        {
            _Min = min;
            _Max = max;
            _Step = step;
            _Adjustable = adjustable;
        }

        #endregion


        /// <summary>
        /// Checks the inclusive range and that the step is positive; the value itself is not
        /// checked against step multiples.
        /// </summary>
        protected override Boolean Validate(Single value)
        {
            return (value >= _Min.Current) && (value <= _Max.Current)
                    && (0 < _Step.Current);
        }

        public Single Min
        {
            get { return _Min.Current; }
        }
        public Single Max
        {
            get { return _Max.Current; }
        }
        public Single Step
        {
            get { return _Step.Current; }
        }
        public Boolean Adjustable
        {
            get { return _Adjustable.Current; }
        }
    }//end class
}//end namespace
