/*
 * Wraps the A4 preset as a feature with one writeable property, Want. The main constructor creates
 * that property on the shared change trackers and hands its current and default handles out to the
 * caller. The copy constructor builds an independent property from the old one.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    ///<summary> A feature holding the writeable A4 preset (power saving, balanced or responsive). </summary>
    //==========================================================================
    [Serializable] public sealed class A4PresetFeature : Feature
    {
        public static readonly string PropertyName_Want = "Want";

        public readonly A4PresetProperty Want;


        #region Construction

        internal A4PresetFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<A4Preset, Value_A4Preset> currentValue, out Secured<A4Preset, Value_A4Preset> defaultValue, string myName)
            : base(myName, hasChanges, hasUpdated, out usability)
        {
            // The current and default handles go out through the constructor, and the aspect that
            // owns the state sets them.
            Want = new A4PresetProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, PropertyName_Want);
            // Want is the only writeable, so it is all the feature can have changed.
            Writeables = new IWriteable[] { Want };
        }


        internal A4PresetFeature(A4PresetFeature old) : base(old)
        {
            // The copy gets its own property built from the old one.
            Want = new A4PresetProperty(old.Want);
            Writeables = new IWriteable[] { Want };
        }
        #endregion /////////////////////Construction
    }
}
