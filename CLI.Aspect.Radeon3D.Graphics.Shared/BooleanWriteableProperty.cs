/*
 * Declares a serializable, sealed bool property built on Writeable<bool, Value_bool>. Every
 * constructor forwards to the base, and the only logic it adds is validation through Value_bool.
 */
#region Using Directives

using System;

using VELVIVEX.CLI.Foundation;

#endregion

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    #region Definition
    [Serializable]
    public sealed class BooleanWriteableProperty : Writeable<
      bool,
      Value_bool>
    {
        #region Construction

        /// <summary>
        /// Passes MyName as the property name. The out parameters are handed straight to the base
        /// constructor, so callers get back the Secured values the base assigns.
        /// </summary>
        internal BooleanWriteableProperty(
          Tracking hasChanges,
          Tracking hasUpdated,
          out Secured<bool, Value_bool> currentValue,
          out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal BooleanWriteableProperty(
          BooleanWriteableProperty cousin,
          out Secured<bool, Value_bool> currentValue,
          out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal BooleanWriteableProperty(BooleanWriteableProperty old)
            : base(old)
        { }

        #endregion
        #region My name

        public readonly static string MyName = "BooleanWriteableProperty";

        #endregion
        #region Validate

        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }

        #endregion
    }
    #endregion
}
