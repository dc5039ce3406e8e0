/*
 * Binds the generic Immutable base to int values checked by Value_int, naming each instance
 * IntegerImmutableProperty. Its constructors only forward to the base: a fresh one and a
 * cousin-based one that return a Secured handle for the current value, and one that copies an old
 * instance.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    [Serializable]
    public sealed class IntegerImmutableProperty : Immutable< int, Value_int >
    {
        public static readonly string MyName = "IntegerImmutableProperty";

        internal IntegerImmutableProperty( Tracking hasUpdated, out Secured< int, Value_int > currentValue )
          : base( MyName, hasUpdated, out currentValue )
        { }

        internal IntegerImmutableProperty( IntegerImmutableProperty cousin, out Secured< int, Value_int > currentValue )
          : base( cousin, out currentValue )
        { }

        internal IntegerImmutableProperty( IntegerImmutableProperty old )
          : base( old )
        { }
    }
}
