using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// A class which defines a Boolean value, which stores a Boolean value, which's value can change.
    /// </summary>
    [Serializable]
    public sealed class BooleanWriteableProperty : Writeable<Boolean, Value_bool>
    {
        #region Constructors  
        /// <summary>
        /// The base constructor hands back the current and default stores, so the owner can set
        /// both.
        /// </summary>
        internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated,
            out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue, String myName)
            : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// Takes its settings from cousin and returns new current and default stores.
        /// </summary>
        internal BooleanWriteableProperty(BooleanWriteableProperty cousin,
            out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal BooleanWriteableProperty(BooleanWriteableProperty old) : base(old) { }
        #endregion

        /// <summary>
        /// A Boolean passes only if Value_bool.TryValidate accepts it.
        /// </summary>
        protected override Boolean Validate(Boolean value)
        {
            return Value_bool.TryValidate(value);
        }

    }//end class
}//end namespace
