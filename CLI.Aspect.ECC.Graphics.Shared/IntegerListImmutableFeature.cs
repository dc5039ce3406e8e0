/*
 * Wraps one read-only List<int> property as a Feature, listed as the single entry in Immutables.
 * Unlike the other features here, its constructors are public, the fresh one takes no group or
 * persistence name, and Value is a writable field rather than readonly.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    [Serializable]
    public sealed class IntegerListImmutableFeature : Feature
    {
        public static readonly string MyName = "IntegerListImmutableFeature";

        public IntegerListImmutableProperty Value;

        public IntegerListImmutableFeature( Tracking hasUpdated, out Secured< Usability, Value_Usability > usability, out Secured< List< int >, Value_intList > currentValue )
          : base( MyName, hasUpdated, out usability )
        {
            Value = new IntegerListImmutableProperty( hasUpdated, out currentValue );
            Immutables = new IImmutable[ ] { Value };

            // Only the fresh constructor sets ProfileControlling_ to None, while the cousin and
            // copy constructors keep whatever value the base constructor left.
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public IntegerListImmutableFeature( IntegerListImmutableFeature cousin, out Secured< Usability, Value_Usability > usability, out Secured< List< int >, Value_intList > currentValue )
          : base( cousin, out usability )
        {
            Value = new IntegerListImmutableProperty( cousin.Value, out currentValue );
            Immutables = new IImmutable[ ] { Value };
        }

        public IntegerListImmutableFeature( IntegerListImmutableFeature old )
          : base( old )
        {
            Value = new IntegerListImmutableProperty( old.Value );
            Immutables = new IImmutable[ ] { Value };
        }
    }
}
