/*
 * Wraps one read-only int property as a Feature registered under the name "NumberOfGPUs", with
 * that property as the only entry in Immutables. Like the boolean feature, it has a fresh, a
 * cousin-based and a copy constructor, and the first two return Secured handles for usability and
 * the current value. Each constructor sets ProfileControlling_ to None after the base constructor
 * has run, so this replaces whatever the base assigned.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    [Serializable]
    public sealed class IntegerImmutableFeature : Feature
    {
        public static readonly string MyName = "NumberOfGPUs";

        public readonly IntegerImmutableProperty Value;

        internal IntegerImmutableFeature( Tracking hasUpdated, out Secured< Usability, Value_Usability > usability, out Secured< int, Value_int > currentValue, string groupName, string persistenceName )
          : base( MyName, groupName, hasUpdated, out usability )
        {
            this.PersistentID = persistenceName;

            Value = new IntegerImmutableProperty( hasUpdated, out currentValue );
            Immutables = new IImmutable[ ] { Value };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        internal IntegerImmutableFeature( IntegerImmutableFeature cousin, out Secured< Usability, Value_Usability > usability, out Secured< int, Value_int > currentValue )
          : base( cousin, out usability )
        {
            Value = new IntegerImmutableProperty( cousin.Value, out currentValue );
            Immutables = new IImmutable[ ] { Value };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        internal IntegerImmutableFeature( IntegerImmutableFeature old )
          : base( old )
        {
            Value = new IntegerImmutableProperty( old.Value );
            Immutables = new IImmutable[ ] { Value };

            ProfileControlling_ = ProfileControllingOptions.None;
        }
    }
}
