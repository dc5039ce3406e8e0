using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// A class which defines an Integer value, which stores a Integer value, which can be changed.
    /// This kind of property is validated against a minimum and a maximum.
    /// </summary>
    [Serializable]
    public sealed class IntegerWriteableProperty : Writeable<Int32, Value_int>
    {
        #region Constructors

        private readonly IntegerImmutableProperty _Min;
        private readonly IntegerImmutableProperty _Max;

        internal IntegerWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<Int32, Value_int> currentValue
            , out Secured<Int32, Value_int> defaultValue
            , IntegerImmutableProperty min, IntegerImmutableProperty max, String myName)
            : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            _Min = min;
            _Max = max;
        }

        /// <summary>
        /// The min and max arguments are not used; the limits are always taken from cousin.
        /// </summary>
        internal IntegerWriteableProperty(IntegerWriteableProperty cousin , out Secured<Int32, Value_int> currentValue
            , out Secured<Int32, Value_int> defaultValue, IntegerImmutableProperty min, IntegerImmutableProperty max)
            : base(cousin, out currentValue, out defaultValue)
        {
            _Min = cousin._Min;
            _Max = cousin._Max; 
        }
        internal IntegerWriteableProperty(IntegerWriteableProperty cousin, out Secured<Int32, Value_int> currentValue,
            out Secured<Int32, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            _Min = cousin._Min;
            _Max = cousin._Max;      
        }

        //Clone constructor          
        //value constructor: constructor for when around the updateAll operation. 
        internal IntegerWriteableProperty(IntegerWriteableProperty old) : base(old)
        {
            _Min = old._Min;
            _Max = old._Max;
        }

        #endregion


        /// <summary>
        /// Both ends are inclusive: with Min 0 and Max 4, both 0 and 4 pass and 5 fails.
        /// </summary>
        protected override Boolean Validate(Int32 value)
        {
            return value >= _Min.Current && value <= _Max.Current;
        }

        public Int32 Min
        {
            get { return _Min.Current; }
        }
        public Int32 Max
        {
            get { return _Max.Current; }
        }

    }//end class
}//end namespace
