/*
 * Binds the generic Immutable base to lists of int checked by Value_intList, naming each instance
 * IntegerListImmutableProperty. The constructors only forward to the base. The fresh and
 * cousin-based ones return a Secured handle for the current list, and the third copies an old
 * instance.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    [Serializable]
    public sealed class IntegerListImmutableProperty : Immutable< List< int >, Value_intList >
    {
        public static readonly string MyName = "IntegerListImmutableProperty";

        internal IntegerListImmutableProperty( Tracking hasUpdated, out Secured< List< int >, Value_intList > currentValue )
          : base( MyName, hasUpdated, out currentValue )
        { }

        internal IntegerListImmutableProperty( IntegerListImmutableProperty cousin, out Secured< List< int >, Value_intList > currentValue )
          : base( cousin, out currentValue )
        { }

        internal IntegerListImmutableProperty( IntegerListImmutableProperty old )
          : base( old )
        { }
    }
}
