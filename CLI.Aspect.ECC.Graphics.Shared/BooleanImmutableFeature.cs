/*
 * Wraps one read-only boolean property as a Feature whose Immutables array holds only that
 * property. The first constructor builds it from a Tracking instance plus a group and persistence
 * name. The cousin constructor builds one paired with an existing instance, and the copy
 * constructor duplicates an old one. The first two return Secured handles for usability and the
 * current value through out parameters.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    [Serializable]
    public sealed class BooleanImmutableFeature : Feature
    {
        public static readonly string MyName = "BooleanImmutableFeature";

        public readonly BooleanImmutableProperty Value;

        internal BooleanImmutableFeature( Tracking hasUpdated, out Secured< Usability, Value_Usability > usability, out Secured< bool, Value_bool > currentValue, string groupName, string persistenceName )
          : base( MyName, groupName, hasUpdated, out usability )
        {
            this.PersistentID = persistenceName;

            // The same Tracking instance given to the base constructor is passed to the property,
            // so feature and property share one tracker.
            Value = new BooleanImmutableProperty( hasUpdated, out currentValue );
            Immutables = new IImmutable[ ] { Value };
        }

        internal BooleanImmutableFeature( BooleanImmutableFeature cousin, out Secured< Usability, Value_Usability > usability, out Secured< bool, Value_bool > currentValue )
          : base( cousin, out usability )
        {
            Value = new BooleanImmutableProperty( cousin.Value, out currentValue );
            Immutables = new IImmutable[ ] { Value };
        }

        internal BooleanImmutableFeature( BooleanImmutableFeature old )
          : base( old )
        {
            Value = new BooleanImmutableProperty( old.Value );
            Immutables = new IImmutable[ ] { Value };
        }
    }
}
