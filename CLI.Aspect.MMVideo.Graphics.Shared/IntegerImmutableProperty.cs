using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// A class which defines an Integer value, which stores a Integer value, which can not be changed.
    /// </summary>
    [Serializable]
    public sealed class IntegerImmutableProperty : Immutable<Int32, Value_int>
    {
        #region Constructors
        /// <summary>
        /// The base constructor hands back currentValue, through which the owner sets this
        /// read-only integer.
        /// </summary>
        internal IntegerImmutableProperty(Tracking hasUpdated, out Secured<Int32, Value_int> currentValue, String myName)
            : base(myName, hasUpdated, out currentValue)
        { }

        /// <summary>
        /// Takes its settings from cousin and returns a new backing store for the caller to fill.
        /// </summary>
        internal IntegerImmutableProperty(IntegerImmutableProperty cousin, out Secured<Int32, Value_int> currentValue)
            : base(cousin, out currentValue)
        { }

        //Clone constructor          
        //value constructor: constructor for when around the updateAll operation.
        internal IntegerImmutableProperty(IntegerImmutableProperty old) : base(old) { }
        #endregion
    }//end class
}//end namespace
