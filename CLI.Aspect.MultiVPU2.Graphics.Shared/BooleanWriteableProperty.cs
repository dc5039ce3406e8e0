/*
 * Boolean property that plugs into the shared Writeable base, passing its tracking flags and out
 * handles straight through and validating each candidate value with Value_bool.TryValidate.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
    [Serializable]
    public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool>
    {
        internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated,
                 out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal BooleanWriteableProperty(BooleanWriteableProperty cousin,
                                          out Secured<bool, Value_bool> currentValue,
                                          out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal BooleanWriteableProperty(BooleanWriteableProperty old)
            : base(old)
        {
        }

        /// <summary>
        /// The base calls this when a value is set; the whole rule lives in Value_bool, so this
        /// class adds no check of its own.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }

        public static readonly string MyName = "BooleanWriteableProperty";
    }
}
