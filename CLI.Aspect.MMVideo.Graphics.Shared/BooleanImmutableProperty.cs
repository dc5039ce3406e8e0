using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// A class which defines a Boolean vector, which stores Boolean values, which are all immutable (cannot be adjusted by user).
    /// Cannot be reference copied for safety purpose.
    /// </summary>
    [Serializable]
    public sealed class BooleanImmutableProperty : Immutable<Boolean, Value_bool>
    {
        #region Constructors
        /// <summary>
        /// The base constructor hands back the backing store through currentValue, so the owner
        /// sets the read-only value through that handle while users only read it.
        /// </summary>
        internal BooleanImmutableProperty(Tracking hasUpdated, out Secured<Boolean, Value_bool> currentValue, String myName)
            : base(myName, hasUpdated, out currentValue)
        { }

        /// <summary>
        /// Takes its settings from cousin and returns a new backing store for the caller to fill.
        /// </summary>
        internal BooleanImmutableProperty(BooleanImmutableProperty cousin, out Secured<Boolean, Value_bool> currentValue)
            : base(cousin, out currentValue)
        { }

        //Clone constructor          
        //value constructor: constructor for when around the updateAll operation.
        internal BooleanImmutableProperty(BooleanImmutableProperty old)
            : base(old)
        { }
        #endregion

    }
}
