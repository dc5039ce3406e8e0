/*
 * Writeable boolean property over Writeable<bool, Value_bool>. It adds a Validate override to the
 * three forwarding constructors. That override defers entirely to Value_bool's static check, so
 * the value type alone decides which booleans are accepted.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    #region Property - Boolean

    [Serializable]
    public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool>
    {
        public static readonly String MyName = "BooleanWriteableProperty";

        #region Constructors
  
        /// <summary>
        /// The current and default value handles are created by the base constructor and passed
        /// back through the out parameters to whoever owns this property.
        /// </summary>
        internal  BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue,
                                                                                      out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal BooleanWriteableProperty(BooleanWriteableProperty cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal BooleanWriteableProperty(BooleanWriteableProperty old)
            : base(old)
        { }
        #endregion

        /// <summary>
        /// The Writeable base calls this hook; the result of Value_bool.TryValidate is returned
        /// without change.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }


    #endregion

}
