using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// A property type of value Float point32 which stores a value that can not be changed.
    /// </summary>
    [Serializable]
    public sealed class FloatImmutableProperty : Immutable<Single, Value_float>
    {
        #region Constructors
        /// <summary>
        /// The base constructor hands back currentValue, through which the owner sets this
        /// read-only float.
        /// </summary>
        internal FloatImmutableProperty(Tracking hasUpdated, out Secured<Single, Value_float> currentValue, String myName)
            : base(myName, hasUpdated, out currentValue)
        { }

        /// <summary>
        /// Takes its settings from cousin and returns a new backing store for the caller to fill.
        /// </summary>
        internal FloatImmutableProperty(FloatImmutableProperty cousin, out Secured<Single, Value_float> currentValue)
            : base(cousin, out currentValue)
        { }

        //Clone constructor          
        //value constructor: constructor for when around the updateAll operation.
        internal FloatImmutableProperty(FloatImmutableProperty old)
            : base(old)
        { }
        #endregion
    }//end class
}//end namespace
