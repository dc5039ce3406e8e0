/*
 * Feature holding one writable boolean, CFModeNonAppProfileState, and no immutable properties.
 * Each constructor builds its own BooleanWriteableProperty and then publishes it through
 * base.Writeables, with an empty Immutables array, so code that walks the base lists sees exactly
 * this one property. The first constructor creates fresh state from the shared tracking objects
 * and hands back the usability, current and default handles through out parameters. The cousin
 * constructor does the same while deriving from an existing feature, and the third copies an old
 * instance.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
	/// <summary>
    ///MultiVPU2AppProfileInfoFeature, CFMode - For App Settings Support
	/// </summary>
	[Serializable]
	public sealed class MultiVPU2AppProfileFeature : Feature
    {
        public readonly BooleanWriteableProperty CFModeNonAppProfileState;

        internal MultiVPU2AppProfileFeature(Tracking hasChanges, Tracking hasUpdated,
                                        out Secured<Usability, Value_Usability> usability,
                                        out Secured<bool, Value_bool> currentCFModeNonAppProfileState,
                                        out Secured<bool, Value_bool> defaultCFModeNonAppProfileState)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            this.CFModeNonAppProfileState = new BooleanWriteableProperty(hasChanges, hasUpdated,
                                                            out currentCFModeNonAppProfileState,
                                                            out defaultCFModeNonAppProfileState);
            // Set after the property exists so the array holds this instance's property, not the
            // source's; each constructor repeats this ordering.
            base.Writeables = new IWriteable[] { CFModeNonAppProfileState };
            base.Immutables = new IImmutable[0];
        }

        internal MultiVPU2AppProfileFeature(MultiVPU2AppProfileFeature cousin,
                             out Secured<Usability, Value_Usability> usability,
                             out Secured<bool, Value_bool> currentCFModeNonAppProfileState,
                             out Secured<bool, Value_bool> defaultCFModeNonAppProfileState)
            : base(cousin, out usability)
        {
            this.CFModeNonAppProfileState = new BooleanWriteableProperty(cousin.CFModeNonAppProfileState,
                                                            out currentCFModeNonAppProfileState, out defaultCFModeNonAppProfileState);
            base.Writeables = new IWriteable[] { CFModeNonAppProfileState };
            base.Immutables = new IImmutable[0];
        }

        internal MultiVPU2AppProfileFeature(MultiVPU2AppProfileFeature old)
            : base(old)
        {
            this.CFModeNonAppProfileState = new BooleanWriteableProperty(old.CFModeNonAppProfileState);
            base.Writeables = new IWriteable[] { CFModeNonAppProfileState };
            base.Immutables = new IImmutable[0];
        }

        public static readonly string MyName = "MultiVPU2AppProfileFeature";
    }
}
