/*
 * Wraps one writeable Boolean property named Want as a feature. The first constructor builds Want
 * on the caller's change trackers and returns its current and default handles through out
 * parameters, and the copy constructor rebuilds Want from an existing feature.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    ///<summary> A feature holding a single writeable System.Boolean, such as whether A4 is on. </summary>
    //==========================================================================
    [Serializable] public sealed class BooleanWriteableFeature : Feature
    {
        public static readonly string PropertyName_Want = "Want";

        public readonly BooleanWriteableProperty Want;


        #region Construction

        internal BooleanWriteableFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, string myName)
            : base(myName, hasChanges, hasUpdated, out usability)
        {
            Want = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, PropertyName_Want);
            // Writeables holds only Want. The copy constructor rebuilds the same one-entry array.
            Writeables = new IWriteable[] { Want };
        }


        internal BooleanWriteableFeature(BooleanWriteableFeature old) : base(old)
        {
            // Builds a new Want from old.Want, so old and its Want must be non-null.
            Want = new BooleanWriteableProperty(old.Want);
            Writeables = new IWriteable[] { Want };
        }
        #endregion /////////////////////Construction
    }
}
