/*
 * Exposes a read-only Application3DList value as a feature: Application3DList_Property derives
 * from Immutable, and Application3DList_Feature owns one such property as the only entry in
 * Immutables. Unlike the writable features, these constructors take only hasUpdated, with no
 * change tracker and no default value. The fresh and cousin constructors return the property's
 * Secured current value and the feature's Usability handle through out parameters; the copy
 * constructor returns neither.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [Serializable]
    public sealed class Application3DList_Property : Immutable<Application3DList,Value_Application3DList>
    {
        // -- Constructors
        internal Application3DList_Property (out Secured<Application3DList, Value_Application3DList> currentValue,
                                             Tracking hasUpdated, string name) : base(name, hasUpdated, out currentValue) { }
        internal Application3DList_Property (out Secured<Application3DList, Value_Application3DList> currentValue,
                                             Application3DList_Property cousin) : base(cousin, out currentValue) { }
        internal Application3DList_Property (Application3DList_Property old) : base(old) { }
    }

    [Serializable]
    public sealed class Application3DList_Feature : Feature
    {
        /// <summary>
        /// Readonly, so it can only be set inside these constructors; each constructor assigns it
        /// once before building Immutables.
        /// </summary>
        public readonly Application3DList_Property AppList;

        // -- Constructors
        internal Application3DList_Feature (out Secured<Application3DList, Value_Application3DList> currentValue,
                                            Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
                                            string application3DListName, string featureName) : base(featureName, hasUpdated, out usability)
        {
            // Set to None in every constructor and not carried over from cousin or old.
            ProfileControlling_ = ProfileControllingOptions.None;

            // The property gets its own name, application3DListName, which is kept apart from the
            // featureName given to the base.
            AppList = new Application3DList_Property(out currentValue, hasUpdated, application3DListName);

            Immutables = new IImmutable[1] { AppList };
        }
        internal Application3DList_Feature (out Secured<Application3DList, Value_Application3DList> currentValue,
                                            out Secured<Usability, Value_Usability> usability, Application3DList_Feature cousin) : base(cousin, out usability)
        {
          ProfileControlling_ = ProfileControllingOptions.None;

            // The cousin's AppList, not the cousin feature itself, is the model for the new
            // property; cousin must not be null because its member is dereferenced here.
            AppList = new Application3DList_Property(out currentValue, cousin.AppList);

            Immutables = new IImmutable[1] { AppList };
        }
        internal Application3DList_Feature (Application3DList_Feature old) : base(old)
        {
          ProfileControlling_ = ProfileControllingOptions.None;

            // Copies old.AppList with the single-argument constructor, so no Secured handle is
            // produced for the caller.
            AppList = new Application3DList_Property(old.AppList);

            Immutables = new IImmutable[1] { AppList };
        }
    }
}
