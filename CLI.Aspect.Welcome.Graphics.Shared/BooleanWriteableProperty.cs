using System;
namespace VELVIVEX.CLI.Aspect.Welcome.Graphics.Shared
{
    using Foundation;

    /// <summary>
    /// A settable boolean with both a current and a default value, validated through Value_bool.
    /// </summary>
    [Serializable]
    public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool>
    {
        /// <summary>
        ///     static member 
        ///     that holds the name of this type
        /// </summary>
        public static readonly string MyName = "BooleanWriteableProperty";
        /// <summary>
        /// The current and default holders are created by the base class and handed back through
        /// out parameters, so the owner keeps direct access to them while changes are reported
        /// through the shared Tracking objects.
        /// </summary>
        internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(BooleanWriteableProperty.MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }
        /// <summary>
        /// Builds a fresh property from cousin and hands back new current and default holders for
        /// the copy.
        /// </summary>
        internal BooleanWriteableProperty(BooleanWriteableProperty cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        /// <summary>
        /// Copies from old without exposing any holders.
        /// </summary>
        internal BooleanWriteableProperty(BooleanWriteableProperty old)
            : base(old)
        {
        }
        #region Validate() : bool

        /// <summary>
        /// Validating Function for the boolean value
        /// </summary>
        /// <param name="value"></param>
        /// <returns>true if Validated; false if not</returns>
        protected override bool Validate(bool value) { return Value_bool.TryValidate(value); }
        #endregion
    }
}
