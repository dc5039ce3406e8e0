/*
 * Binds the generic Immutable base to bool values checked by Value_bool, naming each instance
 * BooleanImmutableProperty. Its three constructors only forward to the base: a fresh one and a
 * cousin-based one that return a Secured handle for the current value, and one that copies an old
 * instance.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    [Serializable]
    public sealed class BooleanImmutableProperty : Immutable< bool, Value_bool >
    {
        public static readonly string MyName = "BooleanImmutableProperty";

        internal BooleanImmutableProperty( Tracking hasUpdated, out Secured< bool, Value_bool > currentValue )
          : base( MyName, hasUpdated, out currentValue )
        { }

        internal BooleanImmutableProperty( BooleanImmutableProperty cousin, out Secured< bool, Value_bool > currentValue )
          : base( cousin, out currentValue )
        { }

        internal BooleanImmutableProperty( BooleanImmutableProperty old )
          : base( old )
        { }
    }
}
