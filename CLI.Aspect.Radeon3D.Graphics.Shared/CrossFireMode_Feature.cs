/*
 * Groups three CrossFire mode settings into one feature: a writable predefined-mode control, a
 * writable string control for the as-other-app choice, and an immutable set of predefined modes.
 * Each constructor builds all three properties the same way it is built itself, either from names
 * and trackers, from the matching members of a cousin, or by copying the matching members of an
 * old feature, and then lists the two writables and the one immutable. The first two constructors
 * pass every Secured handle back through out parameters: a current and a default for each
 * writable, one value for the mode set, plus Usability from the base.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [Serializable]
    public sealed class CrossFireMode_Feature : Feature
    {
        public CrossFireMode_AsOtherApp_Property CrossFireMode_AsOtherAppControl;

        public CrossFireMode_PredefinedModes_Property CrossFireMode_PredefinedModesSet;

        /// <summary>
        /// Writeables keeps the instance assigned in the constructor, so assigning a new object to
        /// this public field later does not change what Writeables contains; the same holds for the
        /// other two fields and their arrays.
        /// </summary>
        public CrossFireMode_Property CrossFireMode_Control;

        // -- Constructors
        internal CrossFireMode_Feature (out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> crossfireModeControl_Current_,
                                        out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> crossfireModeControl_Default_,
                                        out Secured<string, Value_string>                                   crossfireModeAsOtherAppControl_Current_,
                                        out Secured<string, Value_string>                                   crossfireModeAsOtherAppControl_Default_,
                                        out Secured<CrossFireModeSet, Value_CrossFireModeSet>                    crossfireModePredefinedModesSet_,
                                        out Secured<Usability, Value_Usability> usability_,
                                        Tracking hasChanges, Tracking hasUpdated,
                                        string crossfireModeControlName, string crossfireModeAsOtherAppName, string crossfireModePredefinedModesName, string featureName) : base(featureName, hasChanges, hasUpdated, out usability_)
        {
            // Each constructor sets this to None itself; the other two constructors do not
            // pass it on from the cousin or old feature.
            ProfileControlling_ = ProfileControllingOptions.None;

            // Both writable controls get the same hasChanges and hasUpdated instances as the
            // feature base, so the feature and its controls share one pair of trackers.
            CrossFireMode_Control = new CrossFireMode_Property(out crossfireModeControl_Current_,
                                                                 out crossfireModeControl_Default_,
                                                                 hasChanges,
                                                                 hasUpdated,
                                                                 crossfireModeControlName);

            CrossFireMode_AsOtherAppControl = new CrossFireMode_AsOtherApp_Property(out crossfireModeAsOtherAppControl_Current_,
                                                                 out crossfireModeAsOtherAppControl_Default_,
                                                                 hasChanges,
                                                                 hasUpdated,
                                                                 crossfireModeAsOtherAppName);

            // The mode set takes only hasUpdated and yields a single Secured value with no
            // default, in line with its Immutable role.
            CrossFireMode_PredefinedModesSet = new CrossFireMode_PredefinedModes_Property(out crossfireModePredefinedModesSet_,
                                                               hasUpdated,
                                                               crossfireModePredefinedModesName);

            // The predefined-mode control comes first and the as-other-app control second; all
            // three constructors keep this order, so any code reading Writeables by index sees the
            // same layout for every instance.
            Writeables = new IWriteable[2]
                         {
                           CrossFireMode_Control,
                           CrossFireMode_AsOtherAppControl,
                         };

            Immutables = new IImmutable[1]
                         {
                           CrossFireMode_PredefinedModesSet
                         };

          }

        /// <summary>
        /// Cousin form: the out parameters deliver new Secured handles for all three properties,
        /// while their setup is taken from cousin_.
        /// </summary>
        internal CrossFireMode_Feature (out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> crossfireModeControl_Current_,
                                        out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> crossfireModeControl_Default_,
                                        out Secured<string, Value_string>                                   crossfireModeAsOtherAppControl_Current_,
                                        out Secured<string, Value_string>                                   crossfireModeAsOtherAppControl_Default_,
                                        out Secured<CrossFireModeSet, Value_CrossFireModeSet>               crossfireModePredefinedModesSet_,
                                        out Secured<Usability, Value_Usability> usability_,
                                        CrossFireMode_Feature cousin_) : base(cousin_, out usability_)
        {
            ProfileControlling_ = ProfileControllingOptions.None;

            // Each property is modelled on the member of cousin_ with the same role; cousin_ must
            // not be null, since its members are dereferenced here.
            CrossFireMode_Control = new CrossFireMode_Property(out crossfireModeControl_Current_,
                                                                 out crossfireModeControl_Default_,
                                                                 cousin_.CrossFireMode_Control);

            CrossFireMode_AsOtherAppControl = new CrossFireMode_AsOtherApp_Property(out crossfireModeAsOtherAppControl_Current_,
                                                                 out crossfireModeAsOtherAppControl_Default_,
                                                                 cousin_.CrossFireMode_AsOtherAppControl);

            CrossFireMode_PredefinedModesSet = new CrossFireMode_PredefinedModes_Property(out crossfireModePredefinedModesSet_,
                                                    cousin_.CrossFireMode_PredefinedModesSet);

            Writeables = new IWriteable[2]
                         {
                           CrossFireMode_Control,
                           CrossFireMode_AsOtherAppControl,
                         };

            Immutables = new IImmutable[1]
                         {
                           CrossFireMode_PredefinedModesSet
                         };
        }

        /// <summary>
        /// Copy form: it has no out parameters, so none of the new properties' Secured handles are
        /// returned to the caller.
        /// </summary>
        internal CrossFireMode_Feature (CrossFireMode_Feature old_) : base(old_)
        {
            ProfileControlling_ = ProfileControllingOptions.None;

            // Each property is copied from its counterpart in old_ with that property's
            // single-argument constructor.
            CrossFireMode_Control = new CrossFireMode_Property(old_.CrossFireMode_Control);
            CrossFireMode_AsOtherAppControl = new CrossFireMode_AsOtherApp_Property(old_.CrossFireMode_AsOtherAppControl);
            CrossFireMode_PredefinedModesSet = new CrossFireMode_PredefinedModes_Property(old_.CrossFireMode_PredefinedModesSet);

            // The arrays are rebuilt in the same order as in the other constructors rather than
            // taken from old_, so they point at the new copies and not at old_'s properties.
            Writeables = new IWriteable[2]
                         {
                           CrossFireMode_Control,
                           CrossFireMode_AsOtherAppControl,
                         };

            Immutables = new IImmutable[1]
                         {
                           CrossFireMode_PredefinedModesSet
                         };
        }
    }
}
