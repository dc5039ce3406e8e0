/*
 * Packages one application-list property as a feature whose only writeable member is Control.
 * There are three ways to build it. The first constructor creates the property from the two
 * tracking objects and hands its current and default value handles back through out parameters.
 * The cousin constructor builds from another instance's Control and hands out its own handles. The
 * copy constructor duplicates an existing feature. Only the first constructor sets
 * ProfileControlling_ to DoNotSaveOrRestore; the other two leave that field as their base
 * constructor sets it.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    #region Feature - BrowsedApplicationList

    [Serializable]
    public sealed class PXBrowsedApplicationList_Feature : Feature
    {
        /// <summary>
        /// The property is built with the feature's own MyName, so the feature and its single
        /// control share one name.
        /// </summary>
        public PXApplicationList_Property Control;

        public static readonly String MyName = "BrowsedPXApplicationList";

        public PXBrowsedApplicationList_Feature(Tracking hasChanges, Tracking hasUpdated,
                                                   out Secured<Usability, Value_Usability> usability,
                                                   out Secured<PXApplicationList, Value_PXApplicationList> currentValue,
                                                   out Secured<PXApplicationList, Value_PXApplicationList> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new PXApplicationList_Property(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);

            // Each constructor builds a new Control, so each one must also rebuild Writeables;
            // otherwise the array would still point at the old property.
            this.Writeables = new IWriteable[] { Control };
            this.ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
        }

        public PXBrowsedApplicationList_Feature(PXBrowsedApplicationList_Feature cousin, out Secured<Usability, Value_Usability> usability,
                                               out Secured<PXApplicationList, Value_PXApplicationList> currentValue,
                                               out Secured<PXApplicationList, Value_PXApplicationList> defaultValue)
            : base(cousin, out usability)
        {
            // The new current and default value handles come from this call, so the out parameters
            // are assigned here and not in the base constructor.
            Control = new PXApplicationList_Property(cousin.Control, out currentValue, out defaultValue);
            this.Writeables = new IWriteable[] { Control };
        }

        public PXBrowsedApplicationList_Feature(PXBrowsedApplicationList_Feature old)
            : base(old)
        {
            Control = new PXApplicationList_Property(old.Control);
            this.Writeables = new IWriteable[] { Control };
        }

    }

    #endregion

}
