/*
 * Binds the generic Writeable base to bool values, with separate change and update trackers and
 * Secured handles for both the current and the default value. The constructors only forward to the
 * base, and Validate overrides the base check by deferring to Value_bool.TryValidate.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    [Serializable]
    public sealed class BooleanWriteableProperty : Writeable< bool, Value_bool >
    {
        public static readonly string MyName = "BooleanWriteableProperty";

        internal BooleanWriteableProperty( Tracking hasChanges, Tracking hasUpdated, out Secured< bool, Value_bool > currentValue, out Secured< bool, Value_bool > defaultValue )
          : base( MyName, hasChanges, hasUpdated, out currentValue, out defaultValue )
        { }

        internal BooleanWriteableProperty( BooleanWriteableProperty cousin, out Secured< bool, Value_bool > currentValue, out Secured< bool, Value_bool > defaultValue )
          : base( cousin, out currentValue, out defaultValue )
        { }

        internal BooleanWriteableProperty( BooleanWriteableProperty old )
          : base( old )
        { }

        protected override bool Validate( bool value )
        {
            return Value_bool.TryValidate( value );
        }
    }
}
