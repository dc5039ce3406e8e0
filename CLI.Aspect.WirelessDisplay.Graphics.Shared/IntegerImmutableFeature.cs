/*
 * Wraps one immutable integer, Value, in a Feature registered under SWirelessDisplay.AspectName,
 * with a persistence identifier kept apart from the display name. The tracking constructor sets
 * PersistentID from persistenceName and returns usability and current-value handles. The cousin
 * constructor derives Value from another instance and returns fresh handles. The third constructor
 * derives Value from an old instance. Value is the only immutable, and profile control is off in
 * all three constructors.
 */
#region Using Directives
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG;
using System;


#endregion

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public sealed class IntegerImmutableFeature : Feature
    {
        #region Public Properties

        public readonly IntegerImmutableProperty Value;

        #endregion

        #region Constructors

        internal IntegerImmutableFeature(Tracking hasUpdated, 
            out Secured<Usability, Value_Usability> usability,
            out Secured<Int32, Value_int> currentValue, 
            String myName, 
            String persistenceName)
            : base(myName, SWirelessDisplay.AspectName, hasUpdated, out usability)
        {
            // Only this constructor assigns PersistentID; the other two leave it to their base
            // constructors.
            this.PersistentID = persistenceName;
            Value = new IntegerImmutableProperty(hasUpdated, out currentValue, myName);
            // Value must exist before this line, because the array stores the field's value at
            // this moment.
            base.Immutables = new IImmutable[] { Value };

            this.ProfileControlling_ = ProfileControllingOptions.None;
        }

        internal IntegerImmutableFeature(IntegerImmutableFeature cousin, 
            out Secured<Usability, Value_Usability> usability,
            out Secured<Int32, Value_int> currentValue) : base(cousin, out usability)
        {
            // The new current-value handle comes back through currentValue, paired with the
            // property derived from the cousin.
            Value = new IntegerImmutableProperty(cousin.Value, out currentValue);
            base.Immutables = new IImmutable[] { Value };

            this.ProfileControlling_ = ProfileControllingOptions.None;
        }

        internal IntegerImmutableFeature(IntegerImmutableFeature old) : base(old)
        {
            Value = new IntegerImmutableProperty(old.Value);
            base.Immutables = new IImmutable[] { Value };

            this.ProfileControlling_ = ProfileControllingOptions.None;
        }

        #endregion
    }

}
